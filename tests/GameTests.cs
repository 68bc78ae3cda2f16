/*
 * xUnit tests that play the game through Program's command interface, the same one the console
 * host reads, and check scene changes, positions, counts of active pooled copies, prefs and label
 * text. Each test opens a scene with Program.Open, which clears prefs and reseeds Random, and
 * advances time only through "wait" in 0.02-second steps. Prefs, the loaded scene and Random are
 * static, hence no parallel runs; GameScript's score list is static too and is never cleared
 * between tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Random = UnityEngine.Random;

// The scripts share the prefs and the loaded scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// ToList runs every command in order before the last reply is taken.
	/// </summary>
	static string Do (params string[] commands) { return commands.Select (Program.Command).ToList ().Last (); }
	static GameObject Get (string name) { return Program.Find (name); }
	static Vector3 Pos (string name) { return Get (name).transform.position; }
	static float Distance (Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)System.Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z); }
	/// <summary>
	/// Only direct children that are themselves active count, so pooled copies put away again do
	/// not.
	/// </summary>
	static int ActiveIn (string holder) {
		Transform t = Get (holder).transform;
		return Enumerable.Range (0, t.childCount).Count (i => t.GetChild (i).gameObject.activeSelf);
	}
	// Waits, then counts the active copies in the holder.
	static void Counts (string holder, params (string wait, int count)[] steps) {
		foreach (var (wait, count) in steps) {
			Do ("wait " + wait);
			Assert.Equal (count, ActiveIn (holder));
		}
	}
	/// <summary>
	/// One step runs each behaviour's Start before the test goes on.
	/// </summary>
	static void Begin (string scene = "Main") { Program.Open (scene); Do ("wait 0.02"); }
	static string Crash (string with = "wall") { return Do ("touch ship " + with, "send crash CrossFades", "send crash fadeOut"); }
	// The next Random.Range (0, 5) gives this value.
	static void Next (int value) { Random.InitState (Enumerable.Range (0, 99).First (s => new System.Random (s).Next (0, 5) == value)); }

	[Fact]
	public void Welcome_opens_Menu_after_five_seconds_and_not_before () {
		Program.Open ("Welcome");
		// 4.98 s is 249 steps, one short of the 250 that make five seconds.
		Assert.Equal ("Welcome", Do ("wait 4.98"));
		Assert.Equal ("Menu", Do ("wait 0.02"));
	}

	[Fact]
	public void Play_shows_loading_fills_the_slider_and_opens_Main () {
		Begin ("Menu");
		Slider slider = Get ("loading").GetComponent<Slider> ();
		// Five steps are too early: the host's async load takes ten steps to reach 0.9 and one
		// more to finish when activation is allowed.
		Assert.Equal ("Menu", Do ("send play startGame", "wait 0.1"));
		Assert.True (Get ("loading").activeSelf);
		Assert.StartsWith ("Main", Do ("wait 0.2"));
		Assert.Equal (1f, slider.value);
	}

	[Fact]
	public void Quit_quits_the_application () {
		bool quitted = false;
		Application.quitting += () => quitted = true;
		Begin ("Menu");
		Do ("send quit OnQuit");
		Assert.True (quitted);
	}

	[Fact]
	public void Game_over_panel_goes_back_to_Menu () {
		Begin ();
		Assert.Equal ("Menu", Do ("send gameOver startGame", "wait 0.3"));
	}

	[Fact]
	public void Buttons_steer_faster_the_longer_held_and_stop_on_release () {
		Begin ();
		foreach (var (button, direction) in new[] { ("up", Vector3.forward), ("down", Vector3.forward * -1), ("left", Vector3.left), ("right", Vector3.right) }) {
			Vector3 start = Pos ("ship");
			Do ("press " + button, "wait 0.2");
			Vector3 first = Pos ("ship");
			Do ("wait 0.2", "release " + button);
			Vector3 second = Pos ("ship");
			Assert.Equal (0, Distance (start + direction * 0.44f, first), 3);
			Assert.True (Distance (first, second) > Distance (start, first));
			Do ("wait 0.2");
			Assert.Equal (second, Pos ("ship"));
		}
	}

	[Fact]
	public void Cannon_spends_a_round_and_fires_from_the_bearing_until_none_are_left () {
		Begin ();
		// rounds comes before score in the reply because its label sits under cannon, which
		// precedes the score label among the canvas children.
		Assert.EndsWith ("rounds=19 | score=0", Do ("press singleCanon"));
		Assert.True (Get ("singleCanon").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (Pos ("bearing"), Pos ("round(Clone)"));
		// With no rounds left a press changes nothing: the label stays at 19 and, once the end
		// trigger has put the first round away, the holder has no active round.
		PlayerPrefs.SetInt ("rounds", 0);
		Do ("wait 2", "touch end round(Clone)");
		Assert.EndsWith ("rounds=19 | score=0", Do ("press singleCanon"));
		Assert.Equal (0, ActiveIn ("roundHolder"));
	}

	[Fact]
	public void Hex_stones_come_at_one_of_four_spots_at_the_level_interval () {
		Begin ();
		// Times add up from Begin's 0.02: none by 2.92 s, one by 3.04, still one at 4.5 and a
		// second by 4.56.
		Counts ("stoneHolder", ("2.9", 0), ("0.12", 1));
		Assert.Equal (-272.8f, Pos ("hexStone(Clone)").z, 3);
		Counts ("stoneHolder", ("1.46", 1), ("0.06", 2));
	}

	[Fact]
	public void Poly_stones_come_at_the_interval_the_level_gives () {
		Begin ();
		Counts ("polyHolder", ("3.44", 0), ("0.12", 1), ("1.94", 1), ("0.06", 2));
		PlayerPrefs.SetFloat ("score", 30);
		Counts ("polyHolder", ("5.36", 3), ("0.1", 4));
	}

	[Fact]
	public void Boxes_come_every_15_seconds_or_25_at_difficulty_1 () {
		Begin ();
		Counts ("boxHolder", ("14.9", 0), ("0.2", 1));
		Program.Open ("Main");
		// Open does not step, so the difficulty pref is in place before any Start runs.
		PlayerPrefs.SetInt ("difficulty", 1);
		Counts ("boxHolder", ("24.9", 0), ("0.2", 1));
	}

	[Fact]
	public void Movers_go_at_their_speeds_and_stones_draw_again_when_the_level_changes () {
		Begin ();
		float z = Pos ("tunnel").z;
		Do ("wait 1");
		Assert.Equal (z + 6, Pos ("tunnel").z, 3);
		Do ("wait 2.6");
		GameObject stone = Get ("hexStone(Clone)"), poly = Get ("polyStone(Clone)");
		float[] Steps () {
			Vector3 s = stone.transform.position, p = poly.transform.position;
			Do ("wait 0.02");
			return new[] { Distance (s, stone.transform.position), Distance (p, poly.transform.position) };
		}
		float[] before = Steps ();
		// Per-step distances over 0.02 s: 15 to 45 units a second for the hex stone and 8 to 30
		// for the poly stone.
		Assert.InRange (before[0], 15 * 0.02f, 45 * 0.02f);
		Assert.InRange (before[1], 8 * 0.02f, 30 * 0.02f);
		PlayerPrefs.SetFloat ("score", 30);
		Do ("wait 0.04");
		float[] after = Steps ();
		Assert.NotEqual (before[0], after[0], 4);
		Assert.NotEqual (before[1], after[1], 4);
	}

	[Fact]
	public void A_round_scores_3_on_a_hex_stone_and_5_on_a_poly_stone_which_go_back_to_their_pool () {
		Begin ();
		Do ("wait 3.6", "press singleCanon");
		GameObject stone = Get ("hexStone(Clone)");
		Assert.EndsWith ("score=3", Do ("touch round(Clone) hexStone(Clone)"));
		Assert.False (Get ("round(Clone)").activeSelf);
		Assert.False (stone.GetComponent<Renderer> ().enabled);
		Assert.True (stone.transform.GetChild (0).gameObject.activeSelf);
		// A second round on the stone already hit leaves the score at 3; the poly stone then adds
		// 5 to make 8.
		Assert.EndsWith ("score=3", Do ("press singleCanon", "touch round(Clone) " + stone.name));
		Assert.EndsWith ("score=8", Do ("touch round(Clone) polyStone(Clone)"));
		// Five seconds later the hit stone is back in its pool: inactive, with renderer and
		// collider on again for reuse.
		Do ("wait 5");
		Assert.False (stone.activeSelf);
		Assert.True (stone.GetComponent<Renderer> ().enabled && stone.GetComponent<Collider> ().enabled);
	}

	[Fact]
	public void A_round_on_a_box_gives_rounds_score_a_blast_or_nothing () {
		// Each shot starts a fresh Main, waits past the 15-second box spawn, fires, and picks the
		// box outcome through Next.
		int[] Shoot (int bonus) {
			Begin ();
			Do ("wait 15.1", "press singleCanon");
			Next (bonus);
			Do ("touch round(Clone) box(Clone)");
			return new[] { PlayerPrefs.GetInt ("rounds"), (int)PlayerPrefs.GetFloat ("score") };
		}
		// Value 0 adds rounds to the 19 left after the shot, value 1 adds score, value 3 gives
		// neither.
		Assert.InRange (Shoot (0)[0], 24, 34);
		Assert.Equal ("" + PlayerPrefs.GetInt ("rounds"), Get ("rounds").GetComponent<Text> ().text);
		Assert.InRange (Shoot (1)[1], 1, 10);
		Assert.Equal (new[] { 19, 0 }, Shoot (3));
		Begin ();
		Do ("wait 15.1", "press singleCanon");
		GameObject stone = Get ("hexStone(Clone)");
		// Value 2 sets off the blast, which hits a hex stone moved onto the box, and that stone
		// goes back to its pool five seconds later.
		stone.transform.position = Pos ("box(Clone)");
		Next (2);
		Do ("touch round(Clone) box(Clone)");
		Assert.False (stone.GetComponent<Renderer> ().enabled);
		Do ("wait 5");
		Assert.False (stone.activeSelf);
		Assert.True (stone.GetComponent<Renderer> ().enabled);
	}

	[Fact]
	public void End_trigger_sends_walls_back_and_puts_obstacles_and_rounds_away () {
		Begin ();
		Do ("wait 3.1", "press singleCanon", "touch end tunnel", "touch end wall", "touch end hexStone(Clone)", "touch end round(Clone)");
		Assert.Equal (new Vector3 (8.6f, 4.4f, -240.8f), Pos ("tunnel"));
		Assert.Equal (new Vector3 (11.6f, 9.1272f, -189), Pos ("wall"));
		Assert.Equal (0, ActiveIn ("stoneHolder"));
		Assert.Equal (0, ActiveIn ("roundHolder"));
	}

	[Fact]
	public void A_crash_stops_and_hides_the_ship_and_the_clips_close_and_reopen_the_canvas () {
		Begin ();
		wallCol crash = Get ("crash").GetComponent<wallCol> ();
		// A roundbox-tagged contact returns true and leaves controlSpeed at 0.4.
		Assert.True (crash.OnCollision (new GameObject ("bonus") { tag = "roundbox" }.AddComponent<Collider> ()));
		Assert.Equal (0.4f, PlayerPrefs.GetFloat ("controlSpeed"));
		Do ("touch ship wall");
		Assert.Equal (0f, PlayerPrefs.GetFloat ("controlSpeed"));
		Assert.False (Get ("ship").GetComponent<Renderer> ().enabled);
		Assert.True (Get ("crush").activeSelf && crash.firstAudio.isPlaying && crash.secondAudio.isPlaying);
		Vector3 at = Pos ("ship");
		Do ("press up", "wait 0.2", "release up");
		Assert.Equal (at, Pos ("ship"));
		// The reply lacks rounds because the crash has left the rounds label inactive in the
		// hierarchy; fadeOut brings it back.
		Assert.Equal ("Main | score=0", Do ("send crash CrossFades"));
		Assert.Equal ("closeCanvas", Get ("Canvas").GetComponent<Animation> ().playing);
		Assert.Equal (10000, Pos ("ship").x);
		Assert.Equal ("Main | rounds=20 | score=0", Do ("send crash fadeOut"));
		Assert.Equal ("openCanvas", Get ("Canvas").GetComponent<Animation> ().playing);
		Assert.False (Get ("crush").activeSelf || crash.secondAudio.isPlaying);
	}

	[Fact]
	public void Each_crash_takes_a_life_until_the_game_is_over () {
		Begin ();
		Vector3 start = Pos ("ship");
		Assert.Equal (3, Get ("hearts").transform.childCount);
		Crash ();
		Assert.Equal (2, Get ("hearts").transform.childCount);
		Assert.Equal (start, Pos ("ship"));
		Assert.True (Get ("ship").GetComponent<Renderer> ().enabled && Get ("ship").GetComponent<Collider> ().enabled && Get ("trail").activeSelf);
		Do ("press up", "wait 0.1", "release up");
		Assert.NotEqual (start, Pos ("ship"));
		Do ("wait 3.1");
		GameObject stone = Get ("hexStone(Clone)");
		Crash (stone.name);
		Assert.False (stone.activeSelf);
		// The third crash ends the game, so the scores label under the now active game-over panel
		// joins the reply.
		Assert.Contains ("score=0 | scores=", Crash ());
		Assert.False (Get ("ship").activeSelf || Get ("controls").activeSelf);
		Assert.True (Get ("gameOver").activeSelf);
	}

	[Fact]
	public void The_level_rises_every_30_points () {
		Begin ();
		foreach (var (score, level) in new[] { (29f, 1), (30f, 2), (65f, 3) }) {
			PlayerPrefs.SetFloat ("score", score);
			Do ("wait 0.02");
			Assert.Equal (level, Get ("_GameManager").GetComponent<GameScript> ().level);
			Assert.Equal (5 + level, PlayerPrefs.GetInt ("speed"));
		}
	}

	[Fact]
	public void Game_over_lists_the_kept_scores_best_first () {
		// Two full games in a row; the static score list keeps both, and 4321 must come before
		// 1234.
		foreach (float score in new[] { 1234f, 4321f }) {
			Begin ();
			PlayerPrefs.SetFloat ("score", score);
			Crash ();
			Crash ();
			Crash ();
		}
		string scores = Get ("scores").GetComponent<Text> ().text;
		Assert.True (scores.IndexOf ("  4321") < scores.IndexOf ("  1234"));
	}

	[Fact]
	public void Stone_trigger_hides_the_ship_and_shows_the_blast () {
		Begin ();
		Do ("wait 3.1", "touch stoneTrigger hexStone(Clone)");
		Assert.False (Get ("ship").GetComponent<Renderer> ().enabled);
		Assert.True (Get ("blast").activeSelf);
	}
}
