/*
 * A charge that homes toward the player object while idle, blinking its Sphere child, and on
 * contact with the player turns invisible and fires one of seven bullet patterns, picked by type,
 * around the player's current position. Bullets come from the PoolItem pool and are launched by a
 * force along their local down axis after being rotated. Each pattern schedules its own
 * destruction, and firing pauses while DoorManager.IsSafet is true.
 */
using UnityEngine;

public class burst : MonoBehaviour {

	public bool IsActive;
	public string type;
	public GameObject projectile1;
	public GameObject projectile2;
	public GameObject projectile3;
	public GameObject projectile4;
	public int Angle1;
	public float Ran;
	public string player;
	/// <summary>
	/// P is static, so every burst shares the object last found in a Start.
	/// </summary>
	public static GameObject P;
	public static Vector3 Tar;
	public static Vector3 pos;
	public float distance;
	public float angle;
	public float MoveS;
	public Transform target;
	public bool temp;
	public float RaTimer;
	public GameObject burst_;

	// Use this for initialization
	void Start () {
		P = GameObject.Find (player);
		IsActive = false;
		target = transform;
		Invoke ("Te", 1f);
	}

	// Update is called once per frame
	void Update () {

		Tar = P.transform.position;
		pos = this.transform.position;

		Vector3 Dif = Tar - pos;
		distance = Dif.x * Dif.x + Dif.y * Dif.y;
		// distance is squared; the push is 10 / distance, e.g. 2.5 for a target 2 units away.
		MoveS = 10 / distance;
		angle = Mathf.Atan (Dif.y / Dif.x) / Mathf.PI * 180f;

		if (Dif.x < 0) {
			angle = 180 + angle;
		}

		if (!IsActive) {

			if (distance < Ran) {
				gameObject.transform.eulerAngles = new Vector3 (0, 0, angle - 90);
				GetComponent<Rigidbody2D> ().AddRelativeForce ((Vector3.up) * MoveS);
			}

			// RaTimer is shared: here it paces a blink every 0.3 s, and once active it paces
			// volleys, so the first volley can wait up to 0.3 s.
			if (RaTimer <= 0) {
				RaTimer = 0.3f;
				transform.Find ("Sphere").GetComponent<MeshRenderer> ().enabled = !transform.FindChild ("Sphere").GetComponent<MeshRenderer> ().enabled;
			}
			RaTimer -= Time.deltaTime;

		} else {
			GetComponent<Rigidbody2D> ().velocity = new Vector3 (0f, 0f, 0f);
			transform.Find ("Sphere").GetComponent<MeshRenderer> ().enabled = false;
			GetComponent<SpriteRenderer> ().enabled = false;
		}

		// temp becomes true a second after Start, so turn removes it only after that.
		if(MainManager.turn && temp){
			Destroy(gameObject);
		}

		// Activated runs every frame while armed; while IsSafet is true no shots fire, but
		// destroys already scheduled still land.
		if (IsActive && !DoorManager.IsSafet) {
			Activated ();
		}

		// 7 is a squared distance, about 2.65 units.
		if (distance > 7f) {
			GetComponent<Rigidbody2D> ().velocity = new Vector3 (0f, 0f, 0f);
		}

	}

	void Te(){
		temp = true;
	}

	void Recover(){
		GetComponent<Rigidbody2D> ().mass = 1;
		GetComponent<Rigidbody2D>().drag = 0;
	}

	void OnTriggerEnter2D(Collider2D other){
			
			if (other.gameObject.tag == "player") {

				// IsActive is not cleared again, so the burst stays armed until one of its delayed
				// Destroy calls lands.
				IsActive = true;

				var bu = Instantiate (burst_);
				bu.transform.position = this.transform.position;

				GetComponent<AudioSource> ().Play ();

			}


			if (other.gameObject.tag == "Wall") {
				GetComponent<Rigidbody2D> ().velocity = new Vector3 (0f, 0f, 0f);
			}
	}

	void Activated(){

		//Aタイプ
		if (type == "A") {

			// Type A fires one bullet every frame, turning 9 degrees each time, so one full turn
			// takes 40 frames; the 3 s destroy is rescheduled every frame and the earliest one
			// ends it.
			Angle1 = Angle1 + 9;

			var bullet1 = GameObject.Find ("PoolItem").GetComponent<PoolItem> ().GetPool (projectile1, P.transform.position);
			bullet1.GetComponent<poolEnemy> ().ThisBorn = true;
			bullet1.GetComponent<bulletProbe> ().ori = P.transform.position;
			bullet1.GetComponent<bulletProbe> ().range = 5;
			bullet1.GetComponent<bulletProbe> ().shotNum = 1.5f;
			bullet1.GetComponent<bulletProbe> ().Hajime ();
			bullet1.gameObject.transform.position = P.transform.position;
			bullet1.transform.eulerAngles = new Vector3 (0,0,Angle1);
			bullet1.GetComponent<Rigidbody2D>().AddRelativeForce((Vector3.down)*500);

			Destroy (gameObject, 3f);

		}

		//Bタイプ
		if (type == "B") {

			if (RaTimer <= 0) {

				// Each B volley is six bullets 60 degrees apart, the ring turning 24 degrees
				// between volleys 0.08 s apart, for about a second after the first volley.
				Angle1 = Angle1 + 24;

				for (int i = 0; i < 6; i++) {

					var bullet2 = GameObject.Find ("PoolItem").GetComponent<PoolItem> ().GetPool (projectile1, P.transform.position);
					bullet2.GetComponent<poolEnemy> ().ThisBorn = true;
					bullet2.GetComponent<bulletProbe> ().ori = P.transform.position;
					bullet2.GetComponent<bulletProbe> ().range = 5;
					bullet2.GetComponent<bulletProbe> ().shotNum = 1.5f;
					bullet2.GetComponent<bulletProbe> ().Hajime ();
					bullet2.gameObject.transform.position = P.transform.position;
					bullet2.transform.eulerAngles = new Vector3 (0, 0, Angle1 + 60 * i);
					bullet2.GetComponent<Rigidbody2D> ().AddRelativeForce ((Vector3.down) * 500);
				}
				Destroy (gameObject,1f);
				RaTimer = 0.08f;
			
			}
				
			RaTimer -= Time.deltaTime;

		}

		//Cタイプ
		if (type == "C") {

			if (RaTimer <= 0) {

				// C volleys are twelve bullets 30 degrees apart, 0.12 s apart and turning 18
				// degrees; the 1.25 s destroy is first scheduled on the first active frame, so the
				// pattern lasts 1.25 s from activation, not from the first volley.
				Angle1 = Angle1 + 18;

				for (int i = 0; i < 12; i++) {

					var bullet3 = GameObject.Find ("PoolItem").GetComponent<PoolItem> ().GetPool (projectile1, P.transform.position);
					bullet3.GetComponent<poolEnemy> ().ThisBorn = true;
					bullet3.GetComponent<bulletProbe> ().ori = P.transform.position;
					bullet3.GetComponent<bulletProbe> ().range = 5;
					bullet3.GetComponent<bulletProbe> ().shotNum = 2;
					bullet3.GetComponent<bulletProbe> ().Hajime ();
					bullet3.gameObject.transform.position = P.transform.position;
					bullet3.transform.eulerAngles = new Vector3 (0, 0, Angle1 + 30 * i);
					bullet3.GetComponent<Rigidbody2D> ().AddRelativeForce ((Vector3.down) * 500);

				}
				RaTimer = 0.12f;

			}
				RaTimer -= Time.deltaTime;

			Destroy (gameObject,1.25f);
				
		}

		//Dタイプ
		if (type == "D") {

			if (RaTimer <= 0) {

				// D fires one laser from projectile2 every 0.06 s, each turned 20 degrees from the
				// last, marked IsFree with its origin at the player, for 1.25 s after the first
				// shot.
				Angle1 = Angle1 + 20;

				var burstlaser1 = GameObject.Find ("PoolItem").GetComponent<PoolItem> ().GetPool (projectile2, P.transform.position);
				burstlaser1.GetComponent<poolEnemy> ().ThisBorn = true;
				burstlaser1.GetComponent<Bullet> ().Hajime ();
				burstlaser1.gameObject.transform.position = P.transform.position;
				burstlaser1.GetComponent<Bullet> ().ori = P.transform.position;
				burstlaser1.GetComponent<Bullet> ().pos = P.transform.position;
				burstlaser1.GetComponent<Bullet> ().IsFree = true;
				burstlaser1.transform.eulerAngles = new Vector3 (0, 0, Angle1);
				burstlaser1.GetComponent<Rigidbody2D> ().AddRelativeForce ((Vector3.down) * 500);

				Destroy (gameObject, 1.25f);
					
				RaTimer = 0.06f;
			}

			RaTimer -= Time.deltaTime;

		}

		//Eタイプ
		if (type == "E") {

			if (RaTimer <= 0) {

				// E is D's laser in rings of six, 60 degrees apart, turning 20 degrees per 0.12 s
				// volley for one second from activation.
				Angle1 = Angle1 + 20;

				for (int i = 0; i < 6; i++) {

					var burstlaser2 = GameObject.Find ("PoolItem").GetComponent<PoolItem> ().GetPool (projectile2, P.transform.position);
					burstlaser2.GetComponent<poolEnemy> ().ThisBorn = true;
					burstlaser2.GetComponent<Bullet> ().Hajime ();
					burstlaser2.gameObject.transform.position = P.transform.position;
					burstlaser2.GetComponent<Bullet> ().ori = P.transform.position;
					burstlaser2.GetComponent<Bullet> ().pos = P.transform.position;
					burstlaser2.GetComponent<Bullet> ().IsFree = true;
					burstlaser2.transform.eulerAngles = new Vector3 (0, 0, Angle1 + 60 * i);
					burstlaser2.GetComponent<Rigidbody2D> ().AddRelativeForce ((Vector3.down) * 500);
				}
				RaTimer = 0.12f;
			}

			RaTimer -= Time.deltaTime;

			Destroy (gameObject, 1f);

		}

		//Fタイプ
		if (type == "F") {

				// F has no timer: each frame two bullets leave in opposite directions, turning 6
				// degrees per frame at the weaker force of 300, for five seconds.
				Angle1 = Angle1 + 6;

				for (int i = 0; i < 2; i++) {

				var bulletSh1 = GameObject.Find ("PoolItem").GetComponent<PoolItem> ().GetPool (projectile4, P.transform.position);
					bulletSh1.GetComponent<poolEnemy> ().ThisBorn = true;
					bulletSh1.GetComponent<bulletProbe> ().ori = P.transform.position;
					bulletSh1.GetComponent<bulletProbe> ().range = 4;
					bulletSh1.GetComponent<bulletProbe> ().shotNum = 1;
					bulletSh1.GetComponent<bulletProbe> ().Hajime ();
					bulletSh1.gameObject.transform.position = P.transform.position;
					bulletSh1.transform.eulerAngles = new Vector3 (0, 0, Angle1 + 180 * i);
					bulletSh1.GetComponent<Rigidbody2D> ().AddRelativeForce ((Vector3.down) * 300);
				}
				Destroy (gameObject, 5);
			
		}

		//Gタイプ
		if (type == "G") {

			if (RaTimer <= 0) {

				// G fires full rings of 120 bullets 3 degrees apart every 0.5 s; the integer Range
				// gives forces from 250 to 349, so bullets in a ring travel at varied speeds.
				for (int i = 0; i < 120; i++) {

					var bulletSh2 = GameObject.Find ("PoolItem").GetComponent<PoolItem> ().GetPool (projectile4, P.transform.position);
					bulletSh2.GetComponent<poolEnemy> ().ThisBorn = true;
					bulletSh2.GetComponent<bulletProbe> ().ori = P.transform.position;
					bulletSh2.GetComponent<bulletProbe> ().range = 4;
					bulletSh2.GetComponent<bulletProbe> ().shotNum = 1;
					bulletSh2.GetComponent<bulletProbe> ().Hajime ();
					bulletSh2.gameObject.transform.position = P.transform.position;
					bulletSh2.transform.eulerAngles = new Vector3 (0, 0, 3 * i);
					bulletSh2.GetComponent<Rigidbody2D> ().AddRelativeForce ((Vector3.down) * Random.Range(250,350));
				}
				RaTimer = 0.5f;
			}
				RaTimer -= Time.deltaTime;

				Destroy (gameObject, 4);
			
		}
	
	}
}
