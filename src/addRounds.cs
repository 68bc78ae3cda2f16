/*
 * Shows a round count in its Text label as plain digits.
 */
using UnityEngine;
using UnityEngine.UI;

public class addRounds : MonoBehaviour {

	public Text roundText;

	public void setRoundText(int rounds)
	{
		roundText.text = string.Empty + rounds;
	}
}
