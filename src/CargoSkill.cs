/*
 * A pickup that steers toward the object named by player once it is in range, and hands its
 * typeName and Num to that object's TankMove on contact. Start widens the range for an unlocked
 * copy when DoorManager.IsSafet holds, and schedules Hajime. If IsSkillFull is set at pickup, the
 * pickup leaves behind a locked clone of itself. That clone is pushed off in a random direction,
 * blinks faster and explodes through die after two seconds. IsSkillFull and the targeting statics
 * are shared by every instance.
 */
using UnityEngine;

public class CargoSkill : MonoBehaviour {

	public string typeName;

	public int Num = 1;

	public bool IsRandom;
	public float Ran;

	public string player;

	public static GameObject P;
	public static Vector3 Tar;

	public static Vector3 pos;
	public float distance;
	public float angle;
	public float MoveS;

	public float RaTimer;
	public float frequecy;

	public static bool IsSkillFull;
	public bool ISF;

	public bool IsLocked;

	public GameObject expl;

	// Use this for initialization

	void Start () {
	
		// Ran is compared with the squared distance, so multiplying it by 10 widens the attraction
		// radius by about 3.16 times.
		if(DoorManager.IsSafet && !IsLocked){Ran = 10f*Ran;}



		// Hajime unlocks a locked copy after one second only if the skill slot then has room; else
		// it stays locked until it explodes.
		Invoke("Hajime", 1f);

		// A locked copy gets a random heading and one push of 150 along it. It is removed at once
		// if no skill slot is full, and its marker blinks every 0.1 s instead of 0.3 s.
		if(IsLocked){
			gameObject.transform.eulerAngles = new Vector3(0, 0, Random.Range(0, 360));
			GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up * 150);
			if(!IsSkillFull){Destroy(gameObject);}
			frequecy = 0.1f;
			Invoke("die", 2f);
		}
		else{frequecy = 0.3f;}
	}

	void Hajime () {
		ISF = IsSkillFull;
		if(!IsSkillFull){IsLocked = false;}
	}
	
	// Update is called once per frame
	void Update () {

		// The target is looked up by name every frame, and the static P, Tar and pos are
		// overwritten by whichever instance updates last.
		P = GameObject.Find(player);
		Tar = P.transform.position;
		pos = transform.position;
		Vector3 a = Tar - pos;
		if(a != new Vector3(0, 0, 0)){
			// distance holds the squared planar distance and MoveS falls with it; for example, a
			// 2-unit gap gives distance 4 and force 2.5. Both keep their old values when the
			// pickup sits exactly on the target.
			distance = a.x*a.x + a.y*a.y;
			MoveS = 10f/distance;
			// Atan only returns -90 to 90 degrees, so a target on the left gets 180 added, and the
			// angle - 90 below turns the sprite's up axis toward it.
			angle = Mathf.Atan(a.y/a.x)/Mathf.PI*180;
		}
		if(a.x < 0){angle = 180 + angle;}

		if(distance < Ran && !IsLocked){
			gameObject.transform.eulerAngles = new Vector3(0, 0, angle - 90);
			GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up * MoveS);
		}

		// Beyond a squared distance of 8, about 2.83 units, any drift is stopped.
		if(distance > 8 && IsLocked || distance > 8){
			GetComponent<Rigidbody2D>().velocity = new Vector3(0,0,0);
		}

		// Toggles the child Sphere's renderer every frequecy seconds to make it blink.
		if(RaTimer <= 0){
			RaTimer = frequecy;
			transform.Find("Sphere").GetComponent<MeshRenderer>().enabled = !transform.FindChild("Sphere").GetComponent<MeshRenderer>().enabled;
		}
		RaTimer -= Time.deltaTime;

		if(MainManager.turn){
			Destroy(gameObject);
			IsSkillFull = false;
		}


	}

	void OnTriggerEnter2D(Collider2D other) {
		
		if(other.gameObject.tag == "player" && !IsLocked){
			// With the slot full, a locked clone stays behind while this copy still reports its
			// skill and is then destroyed.
			if(IsSkillFull){
				GameObject Clone = Instantiate(gameObject);
				Clone.GetComponent<CargoSkill>().IsLocked = true;
				IsLocked = true;
			}

			other.GetComponent<TankMove>().GetSkill = true;
			other.GetComponent<TankMove>().GetSkillName = typeName;
			other.GetComponent<TankMove>().GetSkillNum = Num;
			

			Destroy (gameObject);
		}

		if(other.gameObject.tag == "Wall"){
			GetComponent<Rigidbody2D>().velocity = new Vector3(0,0,0);
			}
	}

	void die () {
		GameObject Clone2 = Instantiate(expl);
		Clone2.transform.position = transform.position;
		Destroy(gameObject);
	}
}
