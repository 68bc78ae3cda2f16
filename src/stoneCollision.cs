/*
 * Any trigger entering this object hides the ship's renderer and shows the blast object, with no
 * tag check.
 */
using UnityEngine;
using UnityEngine.UI;

public class stoneCollision : MonoBehaviour {

    public GameObject ship;
    public GameObject blast;


		private void OnTriggerEnter (Collider col) {
			ship.GetComponent<Renderer>().enabled=false ;
			blast.SetActive (true);
		
		}

}
