// Plays Unity's part for the scripts in src/: lays out the game scene as the editor would, runs frames, holds
// keys, delivers bumps and button clicks typed one command a line, and prints what the scene shows after each.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the objects that commands and Show read; Load replaces every one of them, so a reference
/// taken before a reload still points at the old scene.
/// </summary>
public class Host {
	public GameObject dog, cart;
	public GameManager game;
	public LevelComplete complete;
	List<GameObject> scene;
	/// <summary>
	/// Its object is not added to scene, so it survives Load and never gets Update.
	/// </summary>
	LevelSelection levels = new GameObject().AddComponent<LevelSelection>();

	static void Main() {
		Host host = new Host();
		host.Load();
		// Show runs after each command, not before the first one.
		for (string line; (line = Console.ReadLine()) != null; host.Show()) host.Do(line);
	}

	/// <summary>
	/// Only objects made here join scene, the list that Run updates and that Load's last loop
	/// starts.
	/// </summary>
	GameObject Add(GameObject parent = null) {
		GameObject go = new GameObject();
		if (parent != null) go.transform.SetParent(parent.transform);
		scene.Add(go);
		return go;
	}

	public void Load() {
		scene = new List<GameObject>();
		dog = Add();
		dog.AddComponent<Rigidbody>();
		// Level timers of 10, 20 and 30 s; DogController1 indexes them by level_select - 1, so
		// select 1 uses 10.
		dog.AddComponent<DogController1>().levels = new[] { 10, 20, 30 }.Select(t => new LevelManager { timer = t }).ToArray();
		DogController drive = dog.AddComponent<DogController>();
		drive.dogs = new[] { Add(dog), Add(dog) };
		foreach (GameObject d in drive.dogs) {
			d.AddComponent<Animator>();
			d.AddComponent<DogAnimaterController>();
		}
		cart = Add(dog);
		cart.AddComponent<Rigidbody>();
		cart.AddComponent<CartCollider>();
		game = Add().AddComponent<GameManager>();
		game.objective_text = Add().AddComponent<Text>();
		game.objective_string = new[] { "Reach the farm", "Reach the market", "Reach home" };
		game.panels = Enumerable.Range(0, 8).Select(a => Add()).ToArray();
		// Panel 1 carries LevelComplete; Show prints panels by index 0 to 7.
		complete = game.panels[1].AddComponent<LevelComplete>();
		complete.star_objects = new[] { Add(), Add(), Add() };
		complete.timer_text = Add().AddComponent<Text>();
		// These were never active, so their Start waits until the game first shows them.
		foreach (GameObject go in game.panels.Concat(complete.star_objects)) go.SetActive(false);
		// Index 0 of each pair is the off sprite and 1 is the on one.
		game.tilt = Sprites("tilt");
		game.button = Sprites("button");
		game.tilt_image = Add().AddComponent<Image>();
		game.button_image = Add().AddComponent<Image>();
		game.sound_audio_source = game.gameObject.AddComponent<AudioSource>();
		game.button_sound = new AudioClip { name = "button" };
		game.level_complete_sound = new AudioClip { name = "level complete" };
		game.waypoint_container = Add();
		// Waypoints sit at local (0, 0, 0), (20, 0, 50) and (40, 0, 100).
		for (int a = 0; a < 3; a++) Add(game.waypoint_container).transform.localPosition = new Vector3(a * 20, 0, a * 50);
		game.player = dog;
		// Starts each still-active object in scene order, only after every field above is wired,
		// so no Start sees a missing reference; inactive panels and stars are skipped.
		foreach (GameObject go in scene.Where(g => g.activeSelf)) go.SetActive(true);
	}

	static Sprite[] Sprites(string name) => new[] { new Sprite { name = name + " off" }, new Sprite { name = name + " on" } };

	public void Do(string line) {
		string[] w = line.Split(' ');
		int n = 0;
		bool number = w.Length > 1 && int.TryParse(w[1], out n);
		// Cleared for each command, so the reload check at the end fires only when this command
		// loaded scene 3.
		Application.loadedLevel = 0;
		// select and run need a number as second word, and run needs every later word to be a
		// KeyCode name, or the line is reported as unknown; click 1 still reaches the click
		// branch.
		if (number && w[0] == "select") levels.selectLevel(n);
		else if (w[0] == "click" && w.Length == 2) game.btnEvents(w[1]);
		else if (number && w[0] == "run" && w.Skip(2).All(k => Enum.TryParse<KeyCode>(k, out _))) Run(n, w.Skip(2).Select(Enum.Parse<KeyCode>).ToList());
		else if (line == "hit") {
			Rigidbody rb = cart.GetComponent<Rigidbody>();
			// The chained assignment puts (1, 0, -2) in position, velocity and angular velocity,
			// so the cart is off its hitch and moving when the three collision messages arrive.
			rb.angularVelocity = rb.velocity = cart.transform.localPosition = new Vector3(1, 0, -2);
			foreach (string m in new[] { "OnCollisionEnter", "OnCollisionStay", "OnCollisionExit" }) cart.SendMessage(m, new Collision());
		}
		else if (line == "reset") game.Reset();
		else Console.WriteLine("unknown command: " + line);
		// Scene 3 is the level: rebuilding resets every object, while statics such as
		// level_select, Time.timeScale and PlayerPrefs carry over.
		if (Application.loadedLevel == 3) Load();
	}

	void Run(int frames, List<KeyCode> keys) {
		// A key held last run but missing now counts as released for the first frame only; with
		// zero frames the list is not cleared, and the next run overwrites it.
		Input.released = Input.held.Except(keys).ToList();
		Input.held = keys;
		for (int f = 0; f < frames; f++) {
			// Recomputed each frame from the time scale: at 1, 50 frames give 1 s; at 0, frames
			// add no time.
			Time.deltaTime = 0.02f * Time.timeScale;
			foreach (GameObject go in scene.Where(g => g.activeSelf)) go.SendMessage("Update");
			Input.released.Clear();
		}
	}

	void Show() {
		Rigidbody rb = cart.GetComponent<Rigidbody>();
		Console.WriteLine("time {0}, panels {1}, {2}, {3}, {4}\ndog {5} heading {6:F1}, speed {7}, cart {8} velocity {9} asleep {10}",
			Time.timeScale, string.Join(" ", Enumerable.Range(0, 8).Where(a => game.panels[a].activeSelf)), game.objective_text.text,
			game.tilt_image.sprite.name, game.button_image.sprite.name, dog.transform.position, dog.transform.eulerAngles.y,
			string.Join(" ", dog.GetComponent<DogController>().dogs.Select(d => d.GetComponent<Animator>().GetFloat("speed"))),
			cart.transform.localPosition, rb.velocity, rb.IsSleeping());
		if (game.panels[1].activeSelf)
			Console.WriteLine("star {0} shown, time {1}", Array.FindIndex(complete.star_objects, o => o.activeSelf) + 1, complete.timer_text.text);
	}
}
