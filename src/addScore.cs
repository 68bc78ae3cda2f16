/*
 * Shows a score in its Text label, so 3f reads "3".
 */
using UnityEngine;
using UnityEngine.UI;

public class addScore : MonoBehaviour {

	public Text scoreText;

	public void updateScores(float score)
	{
		scoreText.text = string.Empty + score;
	}
}
