/*
 * Pools five boxes. On a timer whose length depends on the stored difficulty, it places the first
 * inactive box at a random point inside a fixed rectangle and activates it.
 */
using UnityEngine;
using System.Collections.Generic;

public class instBox : MonoBehaviour {

	Vector3 loc;
	public GameObject box;
	List<GameObject>boxes;
	public Transform boxHolder;
	int a;
	float time;
	void Start () {
		// Difficulty is read once. A value of 0 spawns a box every 15 seconds, and any other value
		// every 25.
		a = PlayerPrefs.GetInt ("difficulty");
		boxes = new List<GameObject> ();
		for(int x=0;x<=4;x++)
		{
			GameObject clone = (GameObject)Instantiate (box);
			clone.transform.SetParent (boxHolder);
			boxes.Add (clone);
		}
	}
	void FixedUpdate () 
	{
		time += Time.fixedDeltaTime;
		if (a == 0) {
			player (15);
		} else
			player (25);
	}
	/// <summary>
	/// The parameter shadows the field, so this.time is the accumulator and time is the threshold.
	/// </summary>
	void player(float time)
	{
		if (this.time >= time) {
			float random = Random.Range (-3.65f, 6.63f);
			float random1 = Random.Range (11.21f, 21.58f);
			loc = new Vector3 (random, random1, -287.84f);
			for (int i=0;i<=4;i++)
			{
				// When all five boxes are active, no box appears and the timer still restarts.
				if(!boxes[i].activeInHierarchy)
				{
					boxes[i].transform.position = loc;
					boxes[i].transform.rotation = Quaternion.Euler(new Vector3(-45,0,0));
					boxes[i].SetActive(true);
					break;
				}
			}
			this.time =0;
		}
	}
}
