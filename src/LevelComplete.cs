/*
 * Shows the star object for DogController1's rating and writes its minutes and seconds as the
 * time.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelComplete : MonoBehaviour {

    public GameObject [] star_objects;
    public Text timer_text;
   

	// Use this for initialization
    void Start()
    {
        // star_checker counts from 1, so a value of 3 turns on element 2.
        star_objects[DogController1.star_checker-1].SetActive(true);
        timer_text.text = "" + DogController1.minutes + ":" + DogController1.seconds;

        
    }
}
