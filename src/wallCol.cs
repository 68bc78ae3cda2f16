/*
 * Handles a ship crash: Start picks the first active ship. A wall or obstacle hit then zeroes
 * controlSpeed, hides the ship and plays both crash sounds. CrossFades closes the canvas, hides
 * the panels and moves the ship far away. fadeOut checks lives and, if the ship is active,
 * restores the panels. It also stops the crash effect and reopens the canvas.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class wallCol : MonoBehaviour {
	public GameObject[] ships;
	private GameObject ship; 
	public GameObject crush;
	public GameObject canvas;
	public GameObject[] panels;
	private float time;
	private bool indi;
	public AudioSource firstAudio;
	public AudioSource secondAudio;
	private AudioSource player = new AudioSource();

	void Start(){
		player = new AudioSource ();
		// If no ship is active, ship stays null and every later method that touches it throws.
		foreach (GameObject i in ships) {
			if (i.activeSelf) {
				ship = i;
				break;
			}
		}
	}
	/// <summary>
	/// Returns true only for the roundbox, colliders and missileBox tags, and a cubeCollider hit is
	/// skipped before any check.
	/// </summary>
	public	bool OnCollision(Collider col){
		bool cameCrush = false;
		if (col.tag != "cubeCollider") {
			cameCrush = crushPosition (col);
		}
		return cameCrush;
	}

	public void CrossFades(){
		canvas.GetComponent<Animation> ().CrossFade ("closeCanvas",0.5f);
		foreach(GameObject panel in panels){
			panel.SetActive (false);
		}
		ship.transform.position = new Vector3 (10000, 10000, 54000);
	}

	public void fadeOut(){
		GameObject.Find ("_GameManager").GetComponent<GameScript> ().checkLives ();
		if (ship.activeSelf) {
			foreach(GameObject panel in panels){
				panel.SetActive (true);
			}		
			secondAudio.Stop ();
			crush.SetActive (false);
		}
		canvas.GetComponent<Animation> ().CrossFade ("openCanvas",0.5f);
		indi = false;
	}

	bool crushPosition(Collider col){
		bool cameCrush = false;
		if (col.tag == "wallA") {
			// The zero is written to PlayerPrefs, so it lasts beyond this object until something
			// sets controlSpeed again.
			PlayerPrefs.SetFloat ("controlSpeed", 0f);
			ship.transform.GetComponent<Collider> ().enabled = false;
			ship.GetComponent<Renderer> ().enabled = false;
			// Children 0 and 4 must exist, or GetChild throws.
			ship.transform.GetChild (0).gameObject.SetActive (false);
			ship.transform.GetChild (4).gameObject.SetActive (false);
			firstAudio.Play ();
			crush.SetActive (true);
			secondAudio.Play ();
		}
		if (col.tag == "polyStone" || col.tag=="hexStone" || col.tag=="box") {
			PlayerPrefs.SetFloat ("controlSpeed", 0f);
			if (gameObject.tag == "hexStone") {
				col.gameObject.GetComponent<Renderer> ().enabled = false;
			} else if (gameObject.tag == "polyStone") {
				gameObject.transform.GetChild (1).GetComponent<Renderer> ().enabled = false;
			}
			ship.transform.GetComponent<Collider> ().enabled = false;
			ship.GetComponent<Renderer> ().enabled = false;
			ship.transform.GetChild (0).gameObject.SetActive (false);
			ship.transform.GetChild (4).gameObject.SetActive (false);
			crush.SetActive (true);
			col.gameObject.SetActive (false);
			firstAudio.Play ();
			secondAudio.Play ();
		} else if (col.tag == "roundbox" || col.tag=="colliders" || col.tag=="missileBox") {
			// These tags change nothing here, and only the returned true tells the caller about
			// the hit.
			cameCrush = true;
		}
		return cameCrush;
	}
}
