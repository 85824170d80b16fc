// Example host: plays Unity's part on the engine stand-in. It makes each scene's objects in code
// (art is a blank placeholder), runs the frames and takes a player's commands from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main () {
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) Run (line);
		// Reached when the game quits or input ends; prefs reach the file only through Save or
		// Application.Quit, so an input end would otherwise lose them.
		PlayerPrefs.Save ();
	}

	/// <summary>Sets up the build list and loads scene 0.</summary>
	public static void Start () {
		// Build list by index: 0 is the loading scene, 1 to 10 are Level1 to Level10, each lambda
		// building its stage through MakeStage with its own n, and 11 is Home;
		// Application.LoadLevel indices in the scripts refer to these positions.
		Engine.scenes = Enumerable.Range (1, 10).Select (n => ("Level" + n, (Action) (() => MakeStage (n)))).Prepend (("loading", MakeLoading)).Append (("Home", MakeHome)).ToList ();
		// Engine.Start loads scene 0 in a frame of zero length, so the loading scene's Awake and
		// Start have run when this returns.
		Engine.Start ();
	}

	public static void Run (string line) {
		// Splits at the first space only, so "click level3" gives command "click" and name
		// "level3", while a name may itself hold spaces; with no argument the name is empty.
		var words = line.Split (' ', 2);
		var name = words.Length > 1 ? words[1] : "";
		// Find sees only active objects, so hidden buttons and stage parts count as not on screen.
		var target = GameObject.Find (name);
		var truck = GameObject.Find ("truck");
		switch (words[0]) {
		// The guarded cases must stay above the bare "click" and "enter" labels below, which catch
		// whatever these guards reject.
		case "click" when target?.GetComponent<Button> ()?.interactable == true:
			target.GetComponent<Button> ().onClick ();
			// One 0.1 s frame follows, so a scene load the click asked for, which waits for the
			// next frame, takes place and the new scene's Start methods run.
			Engine.Frame (0.1f);
			break;
		case "enter" when target != null && truck != null:
			// The truck is placed on the target before the message, so scripts reacting to the
			// trigger see it there; the message reaches every script on the target, with the
			// truck's collider as argument.
			truck.transform.position = target.transform.position;
			target.SendMessage ("OnTriggerEnter", truck.GetComponent<Collider> ());
			Engine.Frame (0.1f);
			break;
		case "click":
		case "enter":
			Console.WriteLine (line + ": not on screen, or locked");
			break;
		case "wait" when float.TryParse (name, CultureInfo.InvariantCulture, out var seconds):
			// One 0.1 s frame per tenth of a second, rounded: "wait 5.9" runs 59 frames, "wait
			// 0.25" runs 2 because Math.Round rounds halves to even; a number that fails to parse
			// falls to the default case.
			for (int i = 0; i < Math.Round (seconds * 10) && !Engine.quit; i++) Engine.Frame (0.1f);
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("not a known command: " + line + " (click NAME, enter NAME, wait SECONDS, show)");
			break;
		}
	}

	static void Show () {
		Console.WriteLine ("scene " + Engine.scenes[Application.loadedLevel].name);
		Console.WriteLine ("on screen: " + string.Join (" ", Engine.objects.Where (o => o.activeSelf).Select (o => o.name + (o.GetComponent<Button> ()?.interactable == false ? " (locked)" : ""))));
		var canvas = GameObject.Find ("canvas")?.GetComponent<Animator> ();
		if (canvas != null) Console.WriteLine ($"home_screen {canvas.GetBool ("home_screen")}, level_screen {canvas.GetBool ("level_screen")}");
		Console.WriteLine ($"time scale {Time.timeScale}, volume {AudioListener.volume}");
		var sound = GameObject.Find ("sound")?.GetComponent<Image> ();
		if (sound != null) Console.WriteLine ("sound sprite " + sound.sprite?.name);
		// Truck and army are taken from the full object list rather than through Find because the
		// army starts hidden; MakeStage always creates both together.
		var truck = Engine.objects.Find (o => o.name == "truck")?.GetComponent<RCCCarControllerV2> ();
		if (truck != null) Console.WriteLine ($"truck controller enabled {truck.enabled}, maxspeed {truck.maxspeed}, truck at {truck.transform.position}, army at {Engine.objects.Find (o => o.name == "army").transform.position}");
		Console.WriteLine ($"saved Level {PlayerPrefs.GetInt ("Level")}, sounds_enabled {PlayerPrefs.GetInt ("sounds_enabled")}");
	}

	/// <summary>
	/// The constructor registers the object; when active is false, scripts added afterwards get
	/// Awake only once the object is shown.
	/// </summary>
	static GameObject Make (string name, float z = 0, bool active = true) {
		var o = new GameObject (name);
		o.transform.position = new Vector3 (0, 0, z);
		o.SetActive (active);
		return o;
	}

	static GameObject MakeButton (string name, Action press, bool active = true) {
		var o = Make (name, 0, active);
		o.AddComponent<Button> ().onClick = press;
		return o;
	}

	static void MakeLoading () {
		Make ("ads").AddComponent<AdsManager> ();
		Make ("loading").AddComponent<loading> ();
	}

	static void MakeHome () {
		Home home = null;
		// The closure reads home when a button is pressed, after it is assigned below; the method
		// is found by name through reflection, so it must be public and take no parameters.
		Func<string, Action> call = method => () => typeof (Home).GetMethod (method).Invoke (home, null);
		var levels = Enumerable.Range (1, 10).Select (n => MakeButton ("level" + n, call ("LoadLevel" + n))).ToList ();
		// player2's Awake runs inside AddComponent, before its level1_button to level10_button
		// fields receive the matching buttons' transforms just below; only its Start, run in the
		// next frame, sees them.
		var player = Make ("player").AddComponent<player2> ();
		for (int n = 1; n <= 10; n++) typeof (player2).GetField ($"level{n}_button").SetValue (player, levels[n - 1].transform);
		var canvas = Make ("canvas").AddComponent<Animator> ();
		var sound = MakeButton ("sound", call ("sound_Toggle"));
		sound.AddComponent<Image> ();
		// The quit confirmation starts hidden, so it can't be clicked until a Home script shows
		// it.
		var quit = MakeButton ("yes_quit", call ("btn_yes_quit"), false);
		foreach (var (name, method) in new[] { ("start", "home_start"), ("levels", "home_levels"), ("back", "Back"), ("quit", "home_quit"), ("rate", "home_RateUs"), ("more", "more"), ("reset", "ResetAll") })
			MakeButton (name, call (method));
		// Home's references are set after its Awake has run; Start and the button methods see
		// them.
		home = Make ("home").AddComponent<Home> ();
		home.canvas_cam = canvas;
		home.quit_screen = quit;
		home.sound_btn = sound.GetComponent<Button> ();
		// Plain named sprites, so Show and the tests can tell which one the sound button holds.
		home.sound_on = new Sprite { name = "sound_on" };
		home.sound_off = new Sprite { name = "sound_off" };
	}

	static void MakeStage (int n) {
		// Stages 2 to 10 get their level script, found by name in the game's assembly; stage 1 has
		// none.
		if (n > 1) Make ("level_control").AddComponent (typeof (Home).Assembly.GetType ("level_control" + n));
		// Positions along z: truck 0, water 50, destination 100, aim and army 120, army target
		// 140.
		var truck = Make ("truck");
		var controller = truck.AddComponent<RCCCarControllerV2> ();
		controller.maxspeed = 100;
		truck.AddComponent<Collider> ();
		var destination = Make ("destination", 100).AddComponent<Destination> ();
		destination.gameObject.AddComponent<Collider> ();
		destination.c = destination.rcc_obj = controller;
		destination.truck = truck;
		destination.aim = Make ("aim", 120);
		destination.camera_Orignal = Make ("camera1");
		destination.camera_Orignal2 = Make ("camera2");
		destination.camera_Orignal3 = Make ("camera3");
		destination.camera_Orignal4 = Make ("camera4");
		destination.camera_Orignal5 = Make ("camera5");
		destination.view = Make ("view");
		// Starts hidden, as do the army, the next button and the failure screen; their scripts
		// wake only when shown.
		destination.camera_destination = Make ("camera_destination", 0, false);
		destination.army2 = Make ("army", 120, false);
		var army = destination.army2.AddComponent<ArmyRunlast> ();
		army.target = Make ("army_target", 140).transform;
		army.cc = controller;
		// The player is looked up at click time because stages create none; it has to be the one
		// carried over from Home.
		army.levelcomp = MakeButton ("next", () => GameObject.Find ("player").GetComponent<player2> ().SetLevel (), false);
		var water = Make ("water", 50).AddComponent<WaterDeath> ();
		water.gameObject.AddComponent<Collider> ();
		water.level_failed = Make ("level_failed", 0, false);
		water.armytruck = controller;
	}
}
