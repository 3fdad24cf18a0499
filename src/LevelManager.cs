/*
 * Holds one level's setup, its points, loaded objects, timer and cart, as a serializable inspector
 * field.
 */
using UnityEngine;
[System.Serializable]
public class LevelManager
{
    public GameObject already_loaded;
    public GameObject[] destination_points;
    public GameObject[] pickUp_points;
    public GameObject[] loaded_objects;
    public GameObject[] another_loaded_objects;
    public int timer;
    public GameObject cart;
}
