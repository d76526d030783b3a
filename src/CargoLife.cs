/*
 * Homes toward the object named by player like Cargo, sets GetCargoL on that object's TankMove and
 * vanishes on touch, and halts when touching a Wall or drifting out of range.
 */
using UnityEngine;

public class CargoLife : MonoBehaviour {

	public float Ran;
	public string player;
	public static GameObject P;
	public static Vector3 Tar;
	public static Vector3 pos;
	public float distance;
	public float angle;
	public float MoveS;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		P = GameObject.Find (player);

		Tar = P.transform.position;
		pos = this.transform.position;


		Vector3 Dif = Tar - pos;
		distance = Dif.x * Dif.x + Dif.y * Dif.y;
		MoveS = 10 / distance;
		angle = Mathf.Atan (Dif.y / Dif.x) / Mathf.PI * 180f;

		if (Dif.x < 0) {
			angle = 180 + angle;
		}

		// Ran is compared against the squared distance too.
		if (distance < Ran) {
			gameObject.transform.eulerAngles = new Vector3 (0, 0, angle - 90);
			GetComponent<Rigidbody2D> ().AddRelativeForce ((Vector3.up) * MoveS);
		}

		// distance is squared, so 7 means about 2.65 units away.
		if (distance > 7f) {
			GetComponent<Rigidbody2D> ().velocity = new Vector3 (0f, 0f, 0f);
		}

	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "player") {

			other.GetComponent<TankMove> ().GetCargoL = true;

			Destroy (gameObject);

		} 

		if (other.gameObject.tag == "Wall") {
			GetComponent<Rigidbody2D> ().velocity = new Vector3 (0f, 0f, 0f);
		}
	}
}
