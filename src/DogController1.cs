using UnityEngine;

/// <summary>
/// The level's clock: counts the time played in scaled time, so a paused level doesn't count, and rates
/// it 3 stars within the level's timer, 2 within twice that, else 1.
/// </summary>
public class DogController1 : MonoBehaviour {

	public static int star_checker, minutes, seconds;
	public LevelManager[] levels;
	float time_played;

	// Use this for initialization
	void Start () {
		time_played = 0f;
		minutes = 0;
		seconds = 0;
		star_checker = 3;
	}

	// Update is called once per frame
	void Update () {
		time_played += Time.deltaTime;
		minutes = (int)time_played / 60;
		seconds = (int)time_played % 60;
		int timer = levels[LevelSelection.level_select - 1].timer;
		star_checker = time_played <= timer ? 3 : time_played <= 2 * timer ? 2 : 1;
	}
}
