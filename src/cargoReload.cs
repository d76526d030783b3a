/*
 * A reload pickup that drifts toward the object named player once within range. When a
 * player-tagged object touches it, it passes a CargoRNum of 1 or 2 through TankMove and destroys
 * itself. Walls and squared distances beyond 7 stop its motion, and MainManager.turn removes it.
 */
using UnityEngine;

public class cargoReload : MonoBehaviour {
	public string player;


	public static GameObject P;
	public static Vector3 Tar;
	
	public static Vector3 pos;
	public float distance;
	public float angle;
	public float MoveS;

	public int CargoRNum;

	public float Ran = 1.5f;
	// Use this for initialization
	void Start () {
		// The integer range excludes 3, giving 1 or 2.
		CargoRNum = Random.Range(1, 3);
	}
	
	// Update is called once per frame
	void Update () {

		P = GameObject.Find(player);
		Tar = P.transform.position;
		pos = transform.position;
		Vector3 a = Tar - pos;

		// This is the squared distance, so a Ran of 1.5 means about 1.22 units. At that edge the
		// force 1.5/distance equals 1 and grows as the pickup closes in.
		distance = a.x*a.x + a.y*a.y;
		MoveS = 1.5f/distance;
		angle = Mathf.Atan(a.y/a.x)/Mathf.PI*180;

		// Atan covers only the right half-plane, so targets on the left get 180 added.
		if(a.x < 0){angle = 180 + angle;}
		
		if(distance < Ran){
			gameObject.transform.eulerAngles = new Vector3(0, 0, angle - 90);
			GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up * MoveS);
			}

		if(distance > 7){
				GetComponent<Rigidbody2D>().velocity = new Vector3(0,0,0);
		}

		if(MainManager.turn){
			
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		
		if(other.gameObject.tag == "player"){
			other.GetComponent<TankMove>().GetCargoRNum = CargoRNum;
			other.GetComponent<TankMove>().GetCargoR = true;
			Destroy (gameObject);
		}

		if(other.gameObject.tag == "Wall"){
			GetComponent<Rigidbody2D>().velocity = new Vector3(0,0,0);
		}
	}
}
