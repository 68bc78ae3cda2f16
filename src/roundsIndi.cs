/*
 * Deactivates any round entering this trigger, returning it to its pool.
 */
using UnityEngine;

public class roundsIndi : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "round") {
			col.gameObject.SetActive(false);
		}
	}
}
