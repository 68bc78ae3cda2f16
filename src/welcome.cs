/*
 * Waits five seconds after the scene starts, then loads the Menu scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class welcome : MonoBehaviour {
	IEnumerator Start () {
		yield return new WaitForSeconds (5);
		SceneManager.LoadScene ("Menu");
	}

}
