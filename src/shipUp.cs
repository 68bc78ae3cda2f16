/*
 * Moves the ship forward along local z while this button is held. The value 1 in the shared "k"
 * preference marks this button as held.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class shipUp : MonoBehaviour, IPointerUpHandler,IPointerDownHandler {

	public GameObject ship;
	[SerializeField]
	float speed=0.4f;
	float time;

void FixedUpdate()
{
	if (PlayerPrefs.GetInt ("k") == 1) {
		speed = PlayerPrefs.GetFloat ("controlSpeed");
		// The step grows with the hold time: with controlSpeed 0.4, it is 0.4 units after one
		// second.
		time += Time.fixedDeltaTime;
		ship.transform.Translate (new Vector3(0,0,1)*time*speed);


	}
	
}
	public void OnPointerDown(PointerEventData eventData)
	{
		PlayerPrefs.SetInt ("k", 1);
	}
	public void OnPointerUp(PointerEventData eventData)
	{
		// Releasing clears the shared key and restarts the acceleration.
		PlayerPrefs.SetInt ("k", 0);
		time = 0;
	}
}
