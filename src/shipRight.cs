/*
 * Moves the ship along its local +x axis while this button is held. The value 3 in the shared "k"
 * preference marks this button as held.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class shipRight : MonoBehaviour, IPointerUpHandler,IPointerDownHandler {

    public GameObject ship;
	[SerializeField]
	float speed=0.4f;
    float time;

    void FixedUpdate()
    {
		if (PlayerPrefs.GetInt ("k") == 3 ) {
			// The stored controlSpeed overrides the serialized default on every step.
			speed = PlayerPrefs.GetFloat ("controlSpeed");
			time += Time.fixedDeltaTime;
			// Each step moves by the hold time × speed, so motion accelerates the longer the press
			// lasts.
			ship.transform.Translate (Vector3.right * time * speed);
		}
        

    }
	public void OnPointerDown(PointerEventData eventData)
	{
		PlayerPrefs.SetInt ("k", 3);
	}
	public void OnPointerUp(PointerEventData eventData)
	{
		// Clearing k also halts any other direction, and time restarts at zero.
		PlayerPrefs.SetInt ("k", 0);
		time = 0;
	}
}
