/*
 * Shows a loading screen and loads the "Main" scene in the background, mirroring its progress on a
 * slider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class loadLevel : MonoBehaviour {

	public GameObject loadingScreen;
	public Slider slider;
	AsyncOperation async;
	
	string txt;
	public void startGame()
	{
		StartCoroutine (Loading());
	}
	IEnumerator Loading()
	{
		loadingScreen.SetActive (true);
		async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync ("Main");
		// While activation is held back, progress stops at 0.9. The loop then fills the slider and
		// lets the scene switch, after which isDone turns true and the coroutine ends.
		async.allowSceneActivation = false;
		while (!async.isDone) {
			slider.value = async.progress;
			if (async.progress == 0.9f)
			{
				slider.value = 1f;

				async.allowSceneActivation = true;
			}
			yield return null;
		}
	}

}
