/*
 * Handles hits on hex stones, polygon stones and boxes. A trigger from a "round", "colliders" or
 * "cubeCollider" object plays the sound, shows an effect child and hides the visible mesh and
 * collider. Stones then add points through addScore, while a box applies a random bonus. Each case
 * calls kill five seconds later, which deactivates the object and restores its parts so the
 * spawners can reuse it.
 */
using UnityEngine;

public class roundIn : MonoBehaviour {

	/// <summary>
	/// Holds the last total computed here, which is passed to addScore after each hit.
	/// </summary>
	float score;
	int rounds;
	GameObject gameManager;

	void Start () {
		gameManager = GameObject.Find ("_GameManager");
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "round" || col.tag == "colliders" || col.tag == "cubeCollider") {
			if (this.gameObject.tag == "polyStone"){
				// Rounds and "colliders" objects are deactivated on impact, but a "cubeCollider"
				// object stays active.
				if (col.tag == "round" || col.tag == "colliders") {
					col.gameObject.SetActive (false);
				}
				this.gameObject.GetComponent<AudioSource> ().enabled = true;
				// On polygon stones, child 2 is the hit effect, child 1 holds the visible renderer
				// and its collider, and child 0 stays hidden until kill.
				this.gameObject.transform.GetChild (2).gameObject.SetActive (true);
				this.gameObject.transform.GetChild (1).GetComponent<Renderer> ().enabled = false;
				this.gameObject.transform.GetChild (1).GetComponent<Collider> ().enabled = false;
				// The root collider is disabled too, so no further trigger can score this stone
				// during the five seconds before kill.
				this.gameObject.transform.GetComponent<Collider> ().enabled = false;
				this.gameObject.transform.GetChild (0).gameObject.SetActive (false);
				scoring ("polyStone");
				gameManager.GetComponent<addScore> ().updateScores (score);
				Invoke ("kill", 5);
				
			}else if (this.gameObject.tag == "hexStone"){
				if (col.tag == "round" || col.tag == "colliders") {
					col.gameObject.SetActive (false);
				}
				this.gameObject.GetComponent<AudioSource> ().enabled = true;
				// Hex stones show child 0 as their effect and hide their own renderer and
				// collider.
				this.gameObject.transform.GetChild (0).gameObject.SetActive (true);
				this.gameObject.GetComponent<Renderer> ().enabled = false;
				this.gameObject.GetComponent<Collider> ().enabled = false;
				scoring ("hexStone");
				gameManager.GetComponent<addScore> ().updateScores (score);
				Invoke ("kill", 5);
				
			}else if(this.gameObject.tag=="box"){
				if (col.tag == "round" || col.tag == "colliders") {
					col.gameObject.SetActive (false);
				}


				// This yields 0 to 4, so each bonus has a one-in-five chance, and 3 or 4 gives
				// nothing.
				switch(Random.Range(0,5))
				{
				case 0:
					addRounds();
					break;
				case 1:
					addScores();
					break;
				case 2:
					clear(gameObject);
					break;
				case 3:
					break;
				}

				this.gameObject.GetComponent<AudioSource>().enabled = true;
				this.gameObject.GetComponent<Renderer>().enabled = false;
				this.gameObject.GetComponent<Collider>().enabled = false;
				// Boxes use child 1 as the hit effect, while child 0 is the blast area used by
				// clear.
				this.gameObject.transform.GetChild(1).gameObject.SetActive(true);

				Invoke("kill",5);
				
			}
		}
	}
	void kill()
	{
		// The object is deactivated before its parts are reset, so the next activation by a
		// spawner starts whole.
		this.gameObject.SetActive(false);
		if (this.gameObject.tag == "polyStone") {
			
			this.gameObject.transform.GetChild (1).GetComponent<Renderer> ().enabled = true;
			this.gameObject.transform.GetChild (1).GetComponent<Collider> ().enabled = true;
			this.gameObject.GetComponent<AudioSource> ().enabled = false;
			this.gameObject.transform.GetChild (2).gameObject.SetActive (false);
			this.gameObject.transform.GetChild (0).gameObject.SetActive (true);


				
		}else if (this.gameObject.tag == "hexStone") {
			this.gameObject.GetComponent<Renderer> ().enabled = true;
			this.gameObject.GetComponent<Collider> ().enabled = true;
			this.gameObject.GetComponent<AudioSource> ().enabled = false;
			this.gameObject.transform.GetChild (0).gameObject.SetActive (false);
		} else if (this.gameObject.tag == "box") {
			this.gameObject.GetComponent<AudioSource> ().enabled = false;
			this.gameObject.GetComponent<Renderer> ().enabled = true;
			this.gameObject.GetComponent<Collider> ().enabled = true;
			this.gameObject.transform.GetChild (1).gameObject.SetActive (false);

				
		}
		
	}

	/// <summary>
	/// Adds 3 for a hex stone or 5 for a polygon stone to the stored total, saves it and returns
	/// it. For example, a stored 10 becomes 15 after a polygon stone. Any other name saves the
	/// total unchanged.
	/// </summary>
	float scoring(string objects)
	{
		score = PlayerPrefs.GetFloat ("score");
		if (objects == "hexStone") {
			score += 3;

		} else if (objects == "polyStone") {
			score += 5;

		}
			PlayerPrefs.SetFloat ("score", score);

		return score;
	}
	void addRounds()
	{
		
			rounds = PlayerPrefs.GetInt ("rounds");
			// Adds 5 to 15 rounds (16 is excluded), then pushes the new count to the text on
			// "singleCanon".
			rounds += Random.Range (5, 16);
			PlayerPrefs.SetInt ("rounds", rounds);
			
			GameObject.Find("singleCanon").GetComponent<addRounds>().setRoundText(rounds);
	}
	void addScores()
	{
		// Falls back to the score field when no total is stored, then adds 1 to 10 points.
		score = PlayerPrefs.GetFloat ("score", score);
		score += Random.Range (1, 11);
		PlayerPrefs.SetFloat ("score", score);


		gameManager.GetComponent<addScore> ().updateScores (score);
	}
	void clear(GameObject objects)
	{
		objects.transform.GetChild (0).gameObject.SetActive (true);
		// Gathers colliders within radius 10, then keeps only those whose bounds overlap child 0's
		// collider and that are not tagged "ship".
		Collider[] hit= Physics.OverlapSphere(transform.localPosition,10);
		foreach(Collider col in hit)
		{
			if(col.bounds.Intersects(objects.transform.GetChild(0).gameObject.GetComponent<Collider>().bounds) && col.tag!="ship")
			{
				blow (col.gameObject);
			}


		}

	}
	void blow(GameObject objects)
	{
		// Polygon stones named "polygonStone" are skipped. Matching stones are hidden like a
		// direct hit but award no points.
		if (objects.tag == "polyStone"&&objects.name!="polygonStone") {

			objects.GetComponent<AudioSource>().enabled = true;
			objects.transform.GetChild (2).gameObject.SetActive (true);
			objects.transform.GetChild (1).GetComponent<Renderer> ().enabled = false;
			objects.transform.GetChild (1).GetComponent<Collider> ().enabled = false;
			objects.transform.GetComponent<Collider> ().enabled = false;
			objects.transform.GetChild (0).gameObject.SetActive (false);
			// kill runs on the hit object's own roundIn, so that object restores its own parts.
			objects.GetComponent<roundIn> ().Invoke ("kill", 5);


		}
		if (objects.tag == "hexStone") {
			objects.GetComponent<AudioSource> ().enabled = true;

			objects.transform.GetChild (0).gameObject.SetActive (true);
			objects.GetComponent<Renderer> ().enabled = false;
			objects.GetComponent<Collider> ().enabled = false;

			objects.GetComponent<roundIn> ().Invoke ("kill", 5);
		
		}

	}
}
