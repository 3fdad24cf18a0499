/*
 * Drives the host with the console's own text commands and checks the results through host fields,
 * engine statics and captured console output. A new Host has no scene until a command loads scene
 * 3, so the constructor's select 1 both picks level 1 and builds it, before Console is redirected,
 * so output holds only what each test's commands print. Menu, Dog and Open flatten state into
 * strings compared whole or by prefix and suffix.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class: Unity's statics are shared, and xunit runs one class's tests one after another.
public class JobTests {
	Host host = new Host();
	StringWriter output = new StringWriter();

	public JobTests() {
		host.Do("select 1");
		Console.SetOut(output);
	}

	void Do(params string[] lines) { foreach (string line in lines) host.Do(line); }

	/// <summary>
	/// Indices of active objects, e.g. panels 0 and 3 active give "0 3".
	/// </summary>
	static string Open(GameObject[] objects) => string.Join(" ", Enumerable.Range(0, objects.Length).Where(a => objects[a].activeSelf));

	/// <summary>
	/// Time scale, open panels, the saved tilt and button flags run together, then both sprite
	/// names; "0 7 10 tilt on, button off" is paused with panel 7 open and only tilt saved.
	/// </summary>
	string Menu() => $"{Time.timeScale} {Open(host.game.panels)} {PlayerPrefs.GetInt("tilt")}{PlayerPrefs.GetInt("button")} {host.game.tilt_image.sprite.name}, {host.game.button_image.sprite.name}";

	string Dog() => host.dog.transform.position + " " + host.dog.transform.eulerAngles.y + " " + string.Join(" ", host.dog.GetComponent<DogController>().dogs.Select(d => d.GetComponent<Animator>().GetFloat("speed")));

	[Fact]
	public void SelectLoadsTheLevel() {
		Do("select 2");
		Assert.Equal(2, LevelSelection.level_select);
		Assert.Equal("Reach the market", host.game.objective_text.text);
	}

	[Fact]
	public void LevelStartsPausedOnTheObjectiveWithTheSavedControls() {
		PlayerPrefs.SetInt("tilt", 1);
		PlayerPrefs.SetInt("button", 0);
		Do("select 1");
		Assert.Equal("0 7 10 tilt on, button off", Menu());
	}

	[Fact]
	public void UpDrivesAlongTheHeadingAndRunsTheTeam() {
		// Fifty frames at scale 1 are 1 s of scaled time, over which the test expects 12 units of
		// travel along z.
		Do("click ok", "run 50 UpArrow");
		Assert.Equal("(0.0, 0.0, 12.0) 0 1 1", Dog());
		Do("run 90 RightArrow", "run 50 UpArrow");
		Assert.Equal("(12.0, 0.0, 12.0) 90 1 1", Dog());
	}

	[Fact]
	public void PauseStopsDrivingButNotTurning() {
		// Still paused, so deltaTime is 0 and the dog stays put, yet a heading of 350 is expected;
		// the stub's Rotate wraps -10 to 350.
		Do("run 10 UpArrow LeftArrow");
		Assert.Equal("(0.0, 0.0, 0.0) 350 1 1", Dog());
	}

	[Fact]
	public void DownOrReleasingUpStopsTheTeam() {
		// run 0 releases UpArrow but runs no frame and the next run overwrites the released list,
		// so here DownArrow must stop the team; the next pair checks releasing UpArrow.
		Do("click ok", "run 5 UpArrow", "run 0", "run 1 DownArrow");
		Assert.EndsWith(" 0 0", Dog());
		Do("run 5 UpArrow", "run 1");
		Assert.EndsWith(" 0 0", Dog());
	}

	[Fact]
	public void BumpSnapsTheCartBackToItsHitch() {
		// hit leaves the cart at (1, 0, -2) and moving, so these checks rest on the collision
		// messages.
		Do("hit");
		Rigidbody rb = host.cart.GetComponent<Rigidbody>();
		Assert.Equal(new[] { Vector3.zero, Vector3.zero, Vector3.zero }, new[] { host.cart.transform.localPosition, rb.velocity, rb.angularVelocity });
		Assert.True(rb.IsSleeping());
	}

	[Fact]
	public void MenuButtonsDoTheirWork() {
		PlayerPrefs.SetInt("tilt", 0);
		Do("click ok", "click pause");
		Assert.StartsWith("0 3 ", Menu());
		Do("click resume", "click tilt");
		Assert.Equal("1 0 10 tilt on, button off", Menu());
		Do("click button");
		Assert.Equal("1 0 01 tilt off, button on", Menu());
		Do("click like", "click 1", "click 2", "click 3", "click next", "click home", "click restart");
		Assert.Equal(1, PlayerPrefs.GetInt("rateUs"));
		string said = output.ToString().ReplaceLineEndings(" ");
		// Split gives one more piece than matches: 13 pieces mean a button sound for each of the
		// 12 clicks.
		Assert.Equal(13, said.Split("play button").Length);
		Assert.Matches("id=com.example.game.dog .*game.parking .*game.crane .*game.traffic .*scene 2 .*scene 1 .*scene 3 ", said);
	}

	[Fact]
	public void UnknownButtonOnlyPlaysTheSound() {
		string menu = Menu();
		Do("click foo");
		Assert.Equal("play button", output.ToString().Trim());
		Assert.Equal(menu, Menu());
	}

	[Fact]
	public void ResetPutsThePlayerOnTheNearestWaypoint() {
		// Turned 180 degrees, the waypoints lie at world (0, 0, 0), (-20, 0, -50) and (-40, 0,
		// -100), behind a dog driving toward +z, so the origin is nearest.
		host.game.waypoint_container.transform.Rotate(0, 180, 0);
		Do("click ok", "run 200 UpArrow", "reset");
		Assert.Equal(Vector3.zero, host.dog.transform.position);
	}

	[Theory]
	[InlineData(260, "2", "0:5")]
	[InlineData(760, "1", "0:15")]
	[InlineData(3060, "0", "1:1")]
	public void DismissShowsTheStarsAndTimePlayed(int frames, string star, string time) {
		// The 500 paused frames add no time; 260 later frames are 5.2 s, within level 1's 10 s, so
		// star index 2 shows; 15.2 s is within 20 for index 1; 61.2 s gives index 0.
		Do("run 500", "click ok", "run " + frames, "click dismiss");
		Assert.Contains("play level complete", output.ToString());
		Assert.Equal("1 " + star + " " + time, Open(host.game.panels) + " " + Open(host.complete.star_objects) + " " + host.complete.timer_text.text);
	}
}
