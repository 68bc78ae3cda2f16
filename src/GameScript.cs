/*
 * Runs one game's state. Start writes the starting prefs the other scripts read, fills the score
 * and round labels, shows one heart per life and remembers where the ship starts. Update keeps the
 * level at one plus one per 30 points and the speed pref at five above it, so a score of 65 gives
 * level 3 and speed 8. checkLives takes a life and its last heart, then either puts the ship back
 * at its start with its collider, renderer and two child objects on again, or hides it and shows
 * every kept score, best first, on the game-over panel; the list is static, so it outlives scene
 * loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameScript : MonoBehaviour {

	public int level = 1;
	public GameObject ship;
	public instHeart hearts;
	public GameObject gameOver;
	public Text scoreList;
	int lives = 3;
	Vector3 start;
	//the scores kept while the game runs
	static List<points> scores = new List<points>();

	void Start () {
		//start values of the prefs the other scripts read
		PlayerPrefs.SetFloat ("score", 0);
		PlayerPrefs.SetInt ("rounds", 20);
		PlayerPrefs.SetInt ("k", 0);
		PlayerPrefs.SetFloat ("controlSpeed", 0.4f);
		PlayerPrefs.SetInt ("speed", 5 + level);
		GetComponent<addScore> ().updateScores (0);
		GameObject.Find ("singleCanon").GetComponent<addRounds> ().setRoundText (20);
		for (int i = 1; i <= lives; i++) {
			hearts.heartInst (i);
		}
		start = ship.transform.position;
	}
	void Update () {
		//one level for every 30 points
		int next = 1 + (int)(PlayerPrefs.GetFloat ("score") / 30);
		if (next != level) {
			level = next;
			PlayerPrefs.SetInt ("speed", 5 + level);
		}
	}
	public void checkLives () {
		lives--;
		Destroy (hearts.transform.GetChild (lives).gameObject);
		if (lives > 0) {
			ship.transform.position = start;
			ship.GetComponent<Collider> ().enabled = true;
			ship.GetComponent<Renderer> ().enabled = true;
			ship.transform.GetChild (0).gameObject.SetActive (true);
			ship.transform.GetChild (4).gameObject.SetActive (true);
			PlayerPrefs.SetFloat ("controlSpeed", 0.4f);
		} else {
			ship.SetActive (false);
			scores.Add (new points (PlayerPrefs.GetFloat ("score"), System.DateTime.Now.ToString ("yyyy-MM-dd HH:mm")));
			//best first
			scores.Sort ();
			scores.Reverse ();
			scoreList.text = string.Empty;
			foreach (points p in scores) {
				scoreList.text += p.scoreLine (p) + "\n";
			}
			gameOver.SetActive (true);
		}
	}
}
