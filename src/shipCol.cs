using UnityEngine;

//hands the ship's contacts to the crash handler
public class shipCol : MonoBehaviour {

	public wallCol crash;

	void OnTriggerEnter(Collider col)
	{
		crash.OnCollision (col);
	}
}
