/*
 * Unity lifecycle methods with empty bodies, so the component does nothing.
 */
using UnityEngine;

public class roundboxInst : MonoBehaviour {

	void Start () {
		
	}
	void Update () {
		
	}
}
