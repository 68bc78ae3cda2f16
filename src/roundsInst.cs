/*
 * Fires rounds from a pool of five when the attached UI element is pressed. Each shot spends one
 * unit of the ammunition stored under "rounds" in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;

//This script instantiates rounds
public class roundsInst : MonoBehaviour, IPointerDownHandler {
	public Text roundText;
	public GameObject rounds;
	public AudioSource audio;
	public GameObject bearing;
	List<GameObject>list;
	public Transform roundHolder;
	
	void Start () {
		list = new List<GameObject>();
		for (int i=0;i<=4;i++) {
			GameObject clone = (GameObject)Instantiate (rounds);
			clone.transform.SetParent (roundHolder);
			list.Add (clone);
			// Clones start inactive so that the first press finds a free round.
			clone.SetActive (false);
		}
	}
	public void OnPointerDown(PointerEventData eventData)
    {
		instRounds();
    }
	public void instRounds()
	{
		//Activates a pooled round each time the cannon is pressed
		Vector3 pos = bearing.transform.position;
		int rounds = PlayerPrefs.GetInt ("rounds");
		// With no rounds left, a press does nothing, not even the sound.
		if (rounds > 0) {
			rounds--;
			// Concatenating with string.Empty turns the count into text.
			roundText.text = string.Empty + rounds;
			PlayerPrefs.SetInt ("rounds", rounds);
			this.audio.Play ();
			for (int c = 0; c <= 4; c++) {
				// The first inactive round is placed at the bearing and activated. When all five
				// are active, none is placed.
				if (!list [c].activeInHierarchy) {
					list [c].transform.position = pos;
					list [c].transform.rotation = Quaternion.Euler (new Vector3 (0.157f, 180, -1.526f));
					list [c].SetActive (true);
					break;
				}
			}
		}
	}
}
