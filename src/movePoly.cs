/*
 * Moves a polygon stone along its local forward axis at a random integer speed drawn from a
 * difficulty-based range. The speed is re-rolled over a wider range whenever the game level
 * changes.
 */
using UnityEngine;

public class movePoly : MonoBehaviour {
	
	int speed,lower,upper;
	int cache;
    GameScript script;
	void Start () {
		script = GameObject.Find ("_GameManager").GetComponent<GameScript> ();
		int a = PlayerPrefs.GetInt ("difficulty");
		if (a == 0) {
			lower = 8;
			upper = 30;
			// The int overload excludes upper, so difficulty 0 gives 8 to 29 and any other
			// difficulty gives 2 to 8.
			speed = Random.Range (lower, upper);

		}
		else{
		lower = 2;
		upper = 9;
		speed = Random.Range (lower, upper);

		}
		// A roll below the stored base speed is raised to that speed plus 3.
		if (speed < PlayerPrefs.GetInt ("speed")) {
			speed = PlayerPrefs.GetInt ("speed") + 3;

		}
	}		

	void FixedUpdate () {
		speed = stoneSpeed (script.level);
		this.transform.Translate (Time.fixedDeltaTime * Vector3.forward * speed);
	}
	//this first stone related code is shared amongst the kinds of stones and does as explained in the stone script
	int stoneSpeed(int level)
	{
		
		if (cache != level)
		{
			if (level > 1 && level < 10) {
				int factor = level * 2;
				// upper grows cumulatively. On difficulty 0, reaching level 3 makes it 30 + 6 =
				// 36, and a later level 12 adds 12 more.
				upper = upper + factor;

		} else if (level > 9)
			upper = upper + level;

			speed = Random.Range (lower, upper);
		if (speed < PlayerPrefs.GetInt ("speed")) {
			speed = PlayerPrefs.GetInt ("speed") + 3;

		}

			cache = level;
		}
		return speed;
	}
}
