/*
 * The host's part, which the engine and the editor's scene files do in the game: builds the scenes
 * Welcome, Menu and Main in code with plain objects, runs the loop and feeds in touches and contacts
 * read from standard input, one command a line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public static class Program {
	/// <summary>
	/// Set by Application.quitting so the Main loop stops after a quit command; Open clears it
	/// again.
	/// </summary>
	static bool quitted;

	/// <summary>
	/// Registers each scene's builder by name; Host.Load runs it after making a fresh scene root,
	/// so every object a builder creates lands in that scene.
	/// </summary>
	static Program () {
		Host.scenes["Welcome"] = () => Obj ("splash").AddComponent<welcome> ();
		Host.scenes["Menu"] = Menu;
		Host.scenes["Main"] = Game;
		Application.quitting += () => quitted = true;
	}

	public static void Main () {
		Open ("Welcome");
		string line;
		// Stops at the end of input or once the game has quit; each command's reply is printed on
		// its own line.
		while (!quitted && (line = Console.ReadLine ()) != null)
			Console.WriteLine (Command (line));
	}

	// A fresh start: cleared prefs, a seeded Random, the scene loaded.
	public static void Open (string scene) {
		// Clearing prefs first keeps values such as difficulty from an earlier run out of the new
		// one, and the fixed seed makes every run draw the same random numbers.
		PlayerPrefs.DeleteAll ();
		Random.InitState (7);
		quitted = false;
		Host.Load (scene);
	}

	// Runs one command and tells the loaded scene, what "show" asked for, and each active Text.
	public static string Command (string line) {
		string[] w = line.Split (' ');
		string shown = string.Empty;
		switch (w[0]) {
		case "wait":
			// Seconds become fixed steps, rounded so float error does not lose one: 0.1 / 0.02
			// gives 5 steps, 4.98 / 0.02 gives 249; zero or negative waits run no step.
			for (int i = (int)Math.Round (float.Parse (w[1], CultureInfo.InvariantCulture) / Time.fixedDeltaTime); i > 0; i--)
				Host.Step ();
			break;
		case "press":
			// The first component implementing the handler gets an empty event; an object without
			// one throws.
			Find (w[1]).GetComponent<IPointerDownHandler> ().OnPointerDown (new PointerEventData ());
			break;
		case "release":
			Find (w[1]).GetComponent<IPointerUpHandler> ().OnPointerUp (new PointerEventData ());
			break;
		case "send":
			Find (w[1]).SendMessage (w[2]);
			break;
		case "touch":
			// Imitates a trigger contact: each side gets OnTriggerEnter with the other's collider,
			// and nothing is sent unless both have an enabled collider on an active object.
			GameObject a = Find (w[1]), b = Find (w[2]);
			Collider ca = Body (a), cb = Body (b);
			if (ca != null && cb != null) {
				a.SendMessage ("OnTriggerEnter", cb);
				b.SendMessage ("OnTriggerEnter", ca);
			}
			break;
		case "show":
			GameObject g = Find (w[1]);
			shown = string.Format (" | {0} active={1} pos={2} renderer={3} collider={4} children={5}", g.name, g.activeSelf,
				g.transform.position, g.GetComponent<Renderer> ()?.enabled, g.GetComponent<Collider> ()?.enabled, g.transform.childCount);
			break;
		}
		// The reply starts with the root's name, which Host.Load sets to the scene name, then each
		// active Text in depth-first order, e.g. "Main | rounds=20 | score=0"; newlines become ";
		// " so the reply stays one line.
		return Host.root.name + shown + string.Concat (All (Host.root.transform).Where (o => o.activeInHierarchy && o.GetComponent<Text> () != null)
			.Select (o => " | " + o.name + "=" + o.GetComponent<Text> ().text.Replace ("\n", "; ")));
	}

	// The first active object of that name, else the first inactive one.
	public static GameObject Find (string name) {
		// OrderBy on a bool puts false first, so active objects lead, and it is stable, so tree
		// order holds within each group; First throws when no object has the name.
		return All (Host.root.transform).OrderBy (o => !o.activeInHierarchy).First (o => o.name == name);
	}

	// An active object's collider: its own, else a child's, as a rigidbody gathers them.
	static Collider Body (GameObject o) {
		// Prepend lets the object's own collider win over its descendants'; the result is null
		// when none is enabled on an active object.
		return All (o.transform).Prepend (o).Where (c => c.activeInHierarchy).Select (c => c.GetComponent<Collider> ())
			.FirstOrDefault (c => c != null && c.enabled);
	}

	static IEnumerable<GameObject> All (Transform t) {
		for (int i = 0; i < t.childCount; i++) {
			yield return t.GetChild (i).gameObject;
			foreach (GameObject o in All (t.GetChild (i)))
				yield return o;
		}
	}

	/// <summary>
	/// The GameObject constructor already puts the object under the current scene root, so parent
	/// only moves it; false keeps its zero local position under the new parent.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, string tag = "Untagged", bool active = true) {
		GameObject o = new GameObject (name) { tag = tag };
		o.SetActive (active);
		if (parent != null)
			o.transform.SetParent (parent.transform, false);
		return o;
	}

	/// <summary>
	/// The collider is a cube of side size around the object's position, which is what
	/// OverlapSphere measures against.
	/// </summary>
	static GameObject Solid (string name, GameObject parent = null, string tag = "Untagged", bool active = true, float size = 1) {
		GameObject o = Obj (name, parent, tag, active);
		o.AddComponent<Collider> ().size = Vector3.one * size;
		o.AddComponent<Renderer> ();
		return o;
	}

	// A prefab: an asset outside the scene.
	static GameObject Asset (GameObject o) {
		// With no parent the object leaves the scene tree, so Find, the host's loop and the
		// commands never reach it, yet Instantiate can still copy it.
		o.transform.SetParent (null, false);
		return o;
	}

	static Text Label (string name, GameObject parent) {
		return Obj (name, parent).AddComponent<Text> ();
	}

	/// <summary>
	/// The loading screen starts inactive; the play button is handed it and the Slider on it.
	/// </summary>
	static void Menu () {
		GameObject loading = Obj ("loading", null, "Untagged", false);
		loadLevel play = Obj ("play").AddComponent<loadLevel> ();
		play.loadingScreen = loading;
		play.slider = loading.AddComponent<Slider> ();
		Obj ("quit").AddComponent<quit> ();
	}

	static void Game () {
		GameObject canvas = Obj ("Canvas"), controls = Obj ("controls", canvas), cannon = Obj ("cannon", canvas);
		canvas.AddComponent<Animation> ();
		GameObject ship = Solid ("ship", null, "ship");
		ship.transform.position = new Vector3 (1, 16, -230);
		foreach (string part in new[] { "engine", "cockpit", "bearing", "wings", "trail" })
			Obj (part, ship);
		Obj ("up", controls).AddComponent<shipUp> ().ship = ship;
		Obj ("down", controls).AddComponent<shipDown> ().ship = ship;
		Obj ("left", controls).AddComponent<shipLeft> ().ship = ship;
		Obj ("right", controls).AddComponent<shipRight> ().ship = ship;

		GameObject round = Asset (Solid ("round", null, "round"));
		round.AddComponent<moveWall> ();
		GameObject canon = Obj ("singleCanon", cannon);
		roundsInst gun = canon.AddComponent<roundsInst> ();
		// A single Text label serves both the gun and the round counter.
		gun.roundText = canon.AddComponent<addRounds> ().roundText = Label ("rounds", cannon);
		gun.audio = canon.AddComponent<AudioSource> ();
		gun.rounds = round;
		// Index 2 is bearing, by the order of the part list above; GameScript also relies on
		// engine at 0 and trail at 4.
		gun.bearing = ship.transform.GetChild (2).gameObject;
		gun.roundHolder = Obj ("roundHolder").transform;

		// Stone and box prefabs start inactive, and their copies keep that state.
		GameObject hex = Asset (Solid ("hexStone", null, "hexStone", false));
		hex.AddComponent<AudioSource> ().enabled = false;
		hex.AddComponent<moveStone> ();
		hex.AddComponent<roundIn> ();
		Obj ("explosion", hex, "Untagged", false);
		GameObject poly = Asset (Obj ("polyStone", null, "polyStone", false));
		poly.AddComponent<Collider> ();
		poly.AddComponent<AudioSource> ().enabled = false;
		poly.AddComponent<movePoly> ();
		poly.AddComponent<roundIn> ();
		Obj ("core", poly);
		Solid ("polygonStone", poly, "polyStone");
		Obj ("explosion", poly, "Untagged", false);
		GameObject box = Asset (Solid ("box", null, "box", false));
		box.AddComponent<AudioSource> ().enabled = false;
		box.AddComponent<moveWall> ();
		box.AddComponent<roundIn> ();
		Solid ("blastSphere", box, "Untagged", false, 20);
		Obj ("explosion", box, "Untagged", false);

		GameObject manager = Obj ("_GameManager");
		GameScript game = manager.AddComponent<GameScript> ();
		manager.AddComponent<addScore> ().scoreText = Label ("score", canvas);
		createStone stones = manager.AddComponent<createStone> ();
		stones.hexStone = hex;
		stones.stoneHolder = Obj ("stoneHolder").transform;
		instPolyStone polys = manager.AddComponent<instPolyStone> ();
		polys.polyStone = poly;
		polys.polyHolder = Obj ("polyHolder").transform;
		instBox boxes = manager.AddComponent<instBox> ();
		boxes.box = box;
		boxes.boxHolder = Obj ("boxHolder").transform;
		game.ship = ship;
		game.hearts = Obj ("hearts", canvas).AddComponent<instHeart> ();
		game.hearts.disGSpan = Asset (Obj ("heart"));
		game.gameOver = Obj ("gameOver", canvas, "Untagged", false);
		game.scoreList = Label ("scores", game.gameOver);
		toMain back = game.gameOver.AddComponent<toMain> ();
		// The game-over panel's loading screen starts hidden under the canvas.
		back.loadingScreen = Obj ("loading", canvas, "Untagged", false);
		back.slider = back.loadingScreen.AddComponent<Slider> ();

		foreach (string name in new[] { "tunnel", "wall" }) {
			GameObject wall = Solid (name, null, "wallA");
			wall.transform.position = new Vector3 (1, 16, -260);
			wall.AddComponent<moveWall> ();
		}
		GameObject end = Solid ("end", null, "Untagged", true, 50);
		end.transform.position = new Vector3 (1, 16, -150);
		end.AddComponent<triggerTest> ();
		end.AddComponent<roundsIndi> ();

		wallCol crash = Obj ("crash").AddComponent<wallCol> ();
		crash.ships = new[] { ship };
		crash.crush = Obj ("crush", null, "Untagged", false);
		crash.canvas = canvas;
		crash.panels = new[] { controls, cannon };
		crash.firstAudio = crash.gameObject.AddComponent<AudioSource> ();
		crash.secondAudio = crash.gameObject.AddComponent<AudioSource> ();
		ship.AddComponent<shipCol> ().crash = crash;
		stoneCollision guard = Solid ("stoneTrigger").AddComponent<stoneCollision> ();
		guard.ship = ship;
		guard.blast = Obj ("blast", null, "Untagged", false);
	}
}
