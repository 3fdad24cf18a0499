/*
 * Keeps the chosen level in a static, which a scene load leaves intact, then loads scene 3.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public static int level_select = 1;

	public void selectLevel(int level) {
		level_select = level;
		Application.LoadLevel(3);
	}
}
