/*
 * A pickup that pushes itself toward the object named by player once close, hands its CargoType to
 * that object's TankMove on contact, and disappears only if TankMove.IsCargoFull is false after a
 * short delay; otherwise it turns heavy for 3 seconds.
 */
using UnityEngine;

public class Cargo : MonoBehaviour {

	public float Ran;
	public string player;
	public static GameObject P;
	public static Vector3 Tar;
	public static Vector3 pos;
	public float distance;
	public float angle;
	public float MoveS;
	public Transform target;
	public bool temp;
	public string CargoType = string.Empty;

	// Use this for initialization
	void Start () {
		target = transform;
		Invoke ("Te", 1f);
	}
	
	// Update is called once per frame
	void Update () {

		P = GameObject.Find (player);

		Tar = P.transform.position;
		pos = this.transform.position;


		Vector3 Dif = Tar - pos;
		// This is the squared distance, so the push 10 / distance grows fast up close: a squared
		// distance of 4 gives a force of 2.5.
		distance = Dif.x * Dif.x + Dif.y * Dif.y;
		MoveS = 10 / distance;
		angle = Mathf.Atan (Dif.y / Dif.x) / Mathf.PI * 180f;

		if (Dif.x < 0) {
			angle = 180 + angle;
		}

		if (distance < Ran) {
			gameObject.transform.eulerAngles = new Vector3 (0, 0, angle - 90);
			GetComponent<Rigidbody2D> ().AddRelativeForce ((Vector3.up) * MoveS);
		}

		// temp becomes true one second after Start, so turn cannot remove it sooner.
		if(MainManager.turn && temp){
			Destroy(gameObject);
		}

	}

	void Te(){
		temp = true;
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "player") {

			other.GetComponent<TankMove> ().GetCargoName = CargoType;
			other.GetComponent<TankMove> ().GetCargo = true;

			Invoke ("check", 0.05f);

		} 
	}

	void check(){

		if (!TankMove.IsCargoFull) {

			Destroy (gameObject);

		} else {

			GetComponent<Rigidbody2D> ().mass = 100;
			GetComponent<Rigidbody2D>().drag = 100;
			Invoke ("Recover", 3f);
			
		}
	}

	void Recover(){
		GetComponent<Rigidbody2D> ().mass = 1;
		GetComponent<Rigidbody2D>().drag = 0;
	}
}
