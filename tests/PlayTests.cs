/*
 * Plays the game end to end through Program.Run, checking scene indices, saved PlayerPrefs, button
 * states and the ad lines printed. All tests share the static Engine state, the prefs file in the
 * working folder and Console output, which is why parallel runs are turned off. The constructor
 * wipes saved prefs before each test, StartAtHome restarts the engine and waits past the splash,
 * and Play captures what the commands print. Game time advances only through wait commands and the
 * single frame that follows each accepted click or enter.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the game through the host's commands, from clean PlayerPrefs.
public class PlayTests {
	/// <summary>
	/// xUnit builds a new instance per test, so this runs before each one; the empty prefs are
	/// written out because Engine.Start reads prefs back from the file.
	/// </summary>
	public PlayTests () {
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.Save ();
	}

	static string Play (params string[] lines) {
		var output = new StringWriter ();
		// Replaces Console output, so the returned text holds only what these commands printed.
		Console.SetOut (output);
		foreach (var line in lines) Program.Run (line);
		return output.ToString ();
	}

	static void StartAtHome (int savedLevel = 0) {
		// The level is written to the file, not only set, because Program.Start drops cached prefs
		// and reads the file again.
		if (savedLevel > 0) {
			PlayerPrefs.SetInt ("Level", savedLevel);
			PlayerPrefs.Save ();
		}
		Program.Start ();
		// Seven seconds of frames carry the game past the six-second splash into Home.
		Play ("wait 7");
	}

	static bool Shown (string name) => GameObject.Find (name) != null;
	static Button ButtonOf (string name) => GameObject.Find (name).GetComponent<Button> ();
	static (int, float, string) Sound => (PlayerPrefs.GetInt ("sounds_enabled"), AudioListener.volume, GameObject.Find ("sound").GetComponent<Image> ().sprite.name);
	static RCCCarControllerV2 Truck => GameObject.Find ("truck").GetComponent<RCCCarControllerV2> ();

	static void ReachDestination (string stage) {
		// Clicks the given stage button, drives the truck into the destination and gives the
		// arrival five seconds to play out.
		Play ("click " + stage, "enter destination", "wait 5");
	}

	[Fact]
	public void SplashGoesHomeAfterSixSecondsAndNotBefore () {
		Program.Start ();
		// 5.9 s is 59 frames, still on the splash; 0.2 s more makes 6.1 s, past the switch.
		Play ("wait 5.9");
		Assert.Equal (0, Application.loadedLevel);
		Play ("wait 0.2");
		Assert.Equal ("Home", Engine.scenes[Application.loadedLevel].name);
	}

	[Fact]
	public void FirstRunSeedsProgressAndSound () {
		StartAtHome ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		Assert.Equal ((1, 1f, "sound_on"), Sound);
		Assert.True (ButtonOf ("level1").interactable);
		Assert.All (Enumerable.Range (2, 9), n => Assert.False (ButtonOf ("level" + n).interactable));
	}

	[Fact]
	public void SavedLevelOpensButtonsUpToItAndSurvivesARestart () {
		StartAtHome ();
		ReachDestination ("start");
		// The wait lets the army finish and the next button appear; next saves Level 2 before the
		// restart.
		Play ("wait 3", "click next");
		StartAtHome ();
		Assert.True (ButtonOf ("level2").interactable);
		Assert.False (ButtonOf ("level3").interactable);
		// Run rejects a locked button, so the game stays on Home, index 11.
		Assert.Contains ("locked", Play ("click level3"));
		Assert.Equal (11, Application.loadedLevel);
	}

	[Fact]
	public void SoundToggleIsSavedAndRestoredAtHomeStart () {
		StartAtHome ();
		Play ("click sound");
		// Restarting with Level 10 checks that the off state comes back from the saved flag, not
		// from memory.
		StartAtHome (10);
		Assert.Equal ((0, 0f, "sound_off"), Sound);
		ReachDestination ("level10");
		// After stage 10, next goes to scene 0 and the wait brings Home again, which must restore
		// sound off a second time.
		Play ("wait 3", "click next", "wait 7");
		Assert.Equal ((0, 0f, "sound_off"), Sound);
		Play ("click sound");
		Assert.Equal ((1, 1f, "sound_on"), Sound);
	}

	[Fact]
	public void LevelScreenOpensWithAnAdAndCloses () {
		StartAtHome ();
		var canvas = GameObject.Find ("canvas").GetComponent<Animator> ();
		Assert.Contains ("Ad shown: Heyzap", Play ("click levels"));
		Assert.True (canvas.GetBool ("level_screen") && !canvas.GetBool ("home_screen"));
		Play ("click back");
		Assert.True (canvas.GetBool ("home_screen") && !canvas.GetBool ("level_screen"));
	}

	[Fact]
	public void StartAndOpenLevelButtonsPlayTheirStage () {
		StartAtHome ();
		Play ("click start");
		Assert.Equal (1, Application.loadedLevel);
		StartAtHome (5);
		// Opening an earlier stage must not lower the saved Level of 5.
		Play ("click level3");
		Assert.Equal ((3, 5), (Application.loadedLevel, PlayerPrefs.GetInt ("Level")));
	}

	[Fact]
	public void EachStageRaisesSavedLevelToItsNumberAndNeverLowersIt () {
		StartAtHome ();
		for (int n = 2; n <= 10; n++) {
			// Setting without saving is enough here since no engine restart re-reads the file; one
			// 0.1 s frame loads stage n and runs its Start.
			PlayerPrefs.SetInt ("Level", n - 1);
			Application.LoadLevel (n);
			Play ("wait 0.1");
			Assert.Equal (n, PlayerPrefs.GetInt ("Level"));
		}
		// Replaying stage 9 with Level 10 saved must leave 10.
		Application.LoadLevel (9);
		Play ("wait 0.1");
		Assert.Equal (10, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void DestinationStopsTheTruckAndBringsOnTheArmy () {
		StartAtHome ();
		ReachDestination ("start");
		Assert.All (new[] { "camera1", "camera2", "camera3", "camera4", "camera5", "view" }, name => Assert.False (Shown (name)));
		Assert.True (Shown ("camera_destination") && Shown ("army"));
		Assert.False (Truck.enabled);
		// The truck must have moved beyond z 110, past the destination at 100.
		Assert.True (Truck.transform.position.z > 110);
	}

	[Fact]
	public void ArmyMarchesThenLevelCompleteAndAnAd () {
		StartAtHome ();
		ReachDestination ("start");
		var army = GameObject.Find ("army").transform.position.z;
		// Exactly one Heyzap line is printed within the three seconds.
		Assert.Single (Play ("wait 3").Split ('\n'), line => line.StartsWith ("Ad shown: Heyzap"));
		Assert.True (GameObject.Find ("army").transform.position.z > army);
		Assert.Equal (0, Truck.maxspeed);
		Assert.True (Shown ("next"));
	}

	[Fact]
	public void WaterDeathFailsTheStageAndFreezesTimeAfterAnAd () {
		StartAtHome ();
		Play ("click start");
		// No ad at the moment of failure, only within the next second.
		Assert.DoesNotContain ("Ad shown", Play ("enter water"));
		Assert.True (Shown ("level_failed"));
		Assert.Contains ("Ad shown: Unity Ads", Play ("wait 1"));
		Assert.False (Truck.enabled);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void NextRaisesLevelAndLoadsItsStageUntilTenThenSceneZero () {
		StartAtHome (3);
		ReachDestination ("level3");
		Play ("wait 3", "click next");
		Assert.Equal ((4, 4), (Application.loadedLevel, PlayerPrefs.GetInt ("Level")));
		StartAtHome (10);
		ReachDestination ("level10");
		Play ("wait 3", "click next");
		Assert.Equal ((0, 10), (Application.loadedLevel, PlayerPrefs.GetInt ("Level")));
		Play ("wait 7");
		// Returning to scene 0 and Home must not duplicate the objects kept across loads.
		Assert.All (new[] { "ads", "player" }, name => Assert.Single (Engine.objects, o => o.name == name));
		ReachDestination ("level2");
		Play ("wait 3", "click next");
		// Finishing stage 2 loads stage 3 but leaves the saved Level at 10.
		Assert.Equal ((3, 10), (Application.loadedLevel, PlayerPrefs.GetInt ("Level")));
	}

	[Fact]
	public void ResetDeletesProgressAndReseedsHome () {
		StartAtHome (5);
		Play ("click reset");
		Assert.Equal ((11, 1), (Application.loadedLevel, PlayerPrefs.GetInt ("Level")));
		Assert.False (ButtonOf ("level2").interactable);
	}

	[Fact]
	public void QuitAsksFirstThenShowsAnAdAndEnds () {
		StartAtHome ();
		Assert.Contains ("locked", Play ("click yes_quit"));
		Play ("click quit");
		// The first click only asks; the game keeps running.
		Assert.False (Engine.quit);
		Assert.Contains ("Ad shown: Heyzap", Play ("click yes_quit"));
		Assert.True (Engine.quit);
	}

	[Fact]
	public void StoreLinksOpenTheAppAndDeveloperPages () {
		StartAtHome ();
		var output = Play ("click rate", "click more");
		// OpenURL prints each URL on its own line, so the trailing newline makes these match the
		// end of the URL.
		Assert.Contains ("store/apps/details?id=com.example.offroadjeep\n", output);
		Assert.Contains ("store/apps/developer?id=Example+Studio\n", output);
	}
}
