/*
 * When a trigger collider enters, objects tagged wallA are moved to fixed positions chosen by
 * their name. Box and stone obstacles are deactivated instead, and any other tag is ignored.
 */
using UnityEngine;

public class triggerTest : MonoBehaviour {
	private void OnTriggerEnter(Collider col){
		if (col.tag == "wallA") {
			// Both box pieces go to the same spot, and any wallA object whose name matches no
			// branch falls through to the last position.
			if (col.name == "box" || col.name == "box002") {
				col.gameObject.transform.position = new Vector3 (1f, 16.1f, -188.2f);
			} else if (col.name == "tunnel" || col.name=="tunnel2") {
				col.gameObject.transform.position = new Vector3(8.6f,4.4f,-240.8f);
			}else if (col.tag == "nanobots") {
				var parent = col.transform.GetComponentInParent<Transform> ().gameObject;
				Destroy (parent);
			} else {
				col.gameObject.transform.position = new Vector3 (11.6f, 9.1272f, -189);
			}
		} else if(col.tag =="box" || col.tag =="polyStone" || col.tag=="hexStone" || col.tag=="roundbox"){
			// SetActive(false) hides the obstacle but keeps the object in the scene.
			col.gameObject.SetActive (false);
		}
	}
}
