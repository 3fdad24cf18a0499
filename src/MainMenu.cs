/*
 * Opens a fixed store page URL from a static method that needs no instance.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public static void RateUS() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.dog");
	}
}
