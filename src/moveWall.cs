/*
 * Moves this object along its local forward axis each physics step at the integer speed stored
 * under "speed".
 */
using UnityEngine;

public class moveWall : MonoBehaviour {

        int speed;
    	
	void Start () {
        speed = PlayerPrefs.GetInt("speed");

    }
    void FixedUpdate()
    {
        // The preference is read every step, so a changed stored speed takes effect on the next
        // step.
        int c = PlayerPrefs.GetInt("speed");
        if (c != speed)
        {
            speed = c;
        }

        if(gameObject.tag == "box"){
            this.transform.Translate(Time.fixedDeltaTime * Vector3.forward * speed);
        }else{
            this.transform.Translate(Time.fixedDeltaTime * Vector3.forward * speed);
        }
        

        
    }
}
