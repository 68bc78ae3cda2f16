using System.Collections.Generic;
using UnityEngine;

public class instPolyStone : MonoBehaviour {

	 int level,hold;

	Vector3 loc;
	List<GameObject>polys;
	public GameObject polyStone;
	public Transform polyHolder;

	float time, c=3.5f;
	void Start () {
		//Code makes the stones into a list then,forinstatiates the stones into those lists
		polys = new List<GameObject>();
		for(int i=0;i<=9;i++)
		{
			GameObject clone = (GameObject)Instantiate (polyStone);
			clone.transform.SetParent (polyHolder);
			polys.Add(clone);
		}
	}
	void FixedUpdate()
	{
		//i change the c ,cause the levels increase and stone become more
		if (level != hold) {
			hold=level;
			if(level==1){
				c = 2f;
			}
			else
			{ c = 3.5f-(0.025f*level);
				if(c<=1)
				{
					c=1;
				}
				
			}
		}


		time += Time.fixedDeltaTime;
		if(time>=c)
		{
			//gnerates random location inside of a ranne
			float randomx = Random.Range (6.24f, -3.15f);
			float randomy = Random.Range (11.63f, 21.25f);
			loc = new Vector3(randomx,randomy,-290.38f);
			//code checks for an inactive stone in the pool which was created earlier
			for(int i=0;i<=9;i++)
			{
				//body seeks an inactive polygon in the pool
				if(!polys[i].activeInHierarchy)
				{
					//updating the lcation of inactive polygon, the one found in beginning of thr body
					polys[i].transform.position = loc;
					//re-rotationg the inactive stone to prevent it from starting its rotation from the point/angle where it died
					polys[i].transform.rotation = Quaternion.Euler (new Vector3 (-90, 0, 0));
				//unity was sometimes inactivating a child in the child tree and this statement reactivates it
					if(!polys[i].transform.GetChild(1).gameObject.activeSelf)
					{
						polys[i].transform.GetChild(1).gameObject.SetActive(true);
					}
					polys[i].SetActive(true);
					break;
				}
			}
		
			level = GameObject.Find ("_GameManager").GetComponent<GameScript> ().level;
		time = 0;
		}
	}

}
