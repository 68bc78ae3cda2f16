/*
 * Moves the ship backward along z while this button is held. The four direction buttons share the
 * "k" preference to mark which one is held, and 2 means this one.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class shipDown : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	public GameObject ship;
	float time;
	[SerializeField]
	float speed = 0.4f;
	

void FixedUpdate()
{
	if (PlayerPrefs.GetInt ("k") == 2 ) {
		speed = PlayerPrefs.GetFloat ("controlSpeed");
		// time grows while the button is held, and each step moves time × speed. With controlSpeed
		// 0.4, after 0.5 s each step moves 0.2 units.
		time += Time.fixedDeltaTime;
		ship.transform.Translate (new Vector3(0,0,-1)*time*speed);
	}
	
}
	public void OnPointerDown(PointerEventData eventData)
	{
		PlayerPrefs.SetInt ("k", 2);
	}
	public void OnPointerUp(PointerEventData eventData)
	{
		// Releasing clears k, which stops whichever direction is active, and restarts the
		// acceleration.
		PlayerPrefs.SetInt ("k", 0);
		time = 0;
	}

}
