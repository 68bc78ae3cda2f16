/*
 * Moves a cube stone forward and spins it about one randomly chosen axis, both at the same rate.
 * The speed is a random float from a difficulty-based range and is re-rolled over a widening range
 * on each level change.
 */
using UnityEngine;

public class moveStone : MonoBehaviour {

	float speed;
    int k;
    /// <summary>
    /// a holds the difficulty during Start and is then reused to remember which axis was last
    /// applied.
    /// </summary>
    int a;
	float lower,upper;
    Vector3 rot;
	GameScript script;
void Start () {
		script = GameObject.Find ("_GameManager").GetComponent<GameScript> ();
		a = PlayerPrefs.GetInt ("difficulty");
		if (a == 0) {
			lower = 15f;
			upper = 45f;
			speed = Random.Range (lower, upper);
		}
		else{
		lower = 2.5f;
		upper = 13.5f;
		speed = Random.Range (lower, upper);
			// Only non-zero difficulty has a floor: a roll under the stored speed becomes that
			// speed plus 5.
			if(speed< PlayerPrefs.GetInt("speed"))
			{
				speed = PlayerPrefs.GetInt("speed")+5;

			}
		}
		// The int overload excludes 4, so k is 1, 2 or 3.
		k = Random.Range (1, 4);
		rot = Vector3.zero;
		// Zeroing a makes the first physics step set rot from k.
		a = 0;

	}
    
    //rotating cubes
    void FixedUpdate()
    {
		stoneSpeed (script.level);

        this.transform.Translate(Time.fixedDeltaTime*Vector3.forward* speed);//controls move speed
        if (a != k)
        {
            a = k;
            if (k == 1)
            {
                rot = Vector3.up;
            }
            else if (k == 2)
            {
                rot = Vector3.right;
            }
            else if (k == 3)
            {
                rot = Vector3.left;
            }
            else if (k == 4)
            {
                rot = Vector3.down;
            }
        }
		// The spin rate, in degrees per second, equals speed.
		this.transform.Rotate (rot*Time.fixedDeltaTime* speed);
    }
    int cache;
	void stoneSpeed(int level)
	{
		if(cache != level)
		{
			if(level>1 && level<10)
			{
				int factor = level*2;
				upper = upper+factor;
				
			}
			else if(level>9){
				upper = upper+level;
			}
			// This re-roll applies no floor from the stored speed.
			speed = Random.Range(lower, upper);
				cache =level;
			
		}
	}
}
