/*
 * Moves itself by a random offset, spawns a random number of Box copies there at random angles,
 * and destroys itself after one second.
 */
using UnityEngine;

public class boxspawner : MonoBehaviour {

	public GameObject Box;
	public GameObject BoxSpawner;

	public int CMaxNum;
	public int CNum;

	public GameObject Clone;

	public float angle, x, y, z;
	// Use this for initialization
	void Start () {
		x = transform.position.x + Random.Range(-1f, 1f);
		y = transform.position.y + Random.Range(-1f, 1f);
		z = transform.position.z;
		
		// Coordinates strictly between -1 and 1, other than 0, are set to 1; for example, an x of
		// -0.4 becomes 1.
		if(x < 1 && 0 < x){x = 1;}
		if(x < 0 && -1 < x){x = 1;}
		if(y < 1 && 0 < y){y = 1;}
		if(y < 0 && -1 < y){y = 1;}
		
		transform.position = new Vector3(x,y,z);
		
		// The integer range excludes CMaxNum, so the count runs from 0 to CMaxNum - 1.
		CNum = Random.Range(0, CMaxNum);

		CubeBorn();

		Invoke("Die", 1f);
	}

	void CubeBorn(){
		for(int i = 1; i <= CNum; i = i + 1){
			Clone = Instantiate(Box);
			angle = Random.Range(-180, 180);
			Clone.transform.eulerAngles = new Vector3(0f,0f, angle);
			Clone.transform.position = transform.position;
		}
	}

	void Die(){
		Destroy(gameObject);
	}
}
