/*
 * Keeps a pool of ten hex stones. On a timer, it moves the first inactive one to one of four fixed
 * spawn points and activates it. The spawn interval c shrinks as the game manager's level rises.
 * The level is re-read only after each spawn, so a new interval takes effect from the next physics
 * step.
 */
using System.Collections.Generic;
using UnityEngine;

public class createStone : MonoBehaviour {

	/// <summary>
	/// hold is the level c was last computed for, so the interval is recalculated only when level
	/// changes.
	/// </summary>
	int level,hold;

	Vector3 top,bottom,left,right;
	Vector3[] loc;
	public GameObject hexStone;
	List<GameObject>stones;
	public Transform stoneHolder;

	/// <summary>
	/// c is the number of seconds between spawns, and time adds up fixed steps toward it.
	/// </summary>
	float time, c=3;
	void Start () {
		stones = new List<GameObject>();

		top = new Vector3 (1,19.45f,-272.8f);
		bottom = new Vector3 (1f,13.26f,-272.8f);
		left = new Vector3 (4.97f,16.16f,-272.8f);
		right = new Vector3(-1.98f,14.94f,-272.8f);
		loc = new Vector3[]{
			top,bottom,left,right	
		};
		for(int i=0;i<=9;i++)
		{
			GameObject clone = (GameObject)Instantiate (hexStone);
			clone.transform.SetParent (stoneHolder);
			stones.Add(clone);
		}
	}
	void FixedUpdate()
	{
		//updating the instance rate becuase levels have changed
		if (level != hold) {
			hold=level;
			if(level==1){
				// Level 1 has its own value. For other levels, level 50 gives 3 - 0.5 = 2.5 s, and
				// from level 200 on the interval is clamped to 1 s.
				c = 1.5f;
			}
			else
			{ c = 3f-(0.01f*level);
			if(c<=1)
			{
					c=1;
			}

			}
		}

		time += Time.fixedDeltaTime;
		if(time>=c)
		{
			// The int overload excludes the upper bound, so this picks index 0 to 3 of loc.
			int random = Random.Range (0,4);
			float random1 = Random.Range (20.0f, 60.0f);
			for(int i=0;i<=9;i++)
			{
				// If all ten stones are active, nothing spawns, but the timer still resets below.
				if(!stones[i].activeInHierarchy)
				{
					stones[i].transform.position = loc[random];
					// Resetting the rotation stops a reused stone from starting at the angle it
					// had when it was deactivated.
					stones[i].transform.rotation = Quaternion.Euler (new Vector3 (-90, 0, 0));
					stones[i].SetActive(true);
					break;
				}
			}
			
			
			level = GameObject.Find ("_GameManager").GetComponent<GameScript> ().level;
			time = 0;
		}
	}

}
