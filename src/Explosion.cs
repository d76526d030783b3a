/*
 * Runs a blast: on Start it plays its sound, raises the static shake flags, rolls its damage Da,
 * and turns its collider off after 0.8 seconds. While the collider is on, every overlapping
 * rigidbody outside the excluded tags and Money is pushed outward. The first unshielded spawner
 * touched takes part of Da. Update spawns up to countLimit boom objects, one every 0.1 seconds,
 * within one unit of the centre.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {

	public bool IsHalf;
	public bool IsHalf2;

	public Vector3 tar;
	public Vector3 pos;
	public float distance;
	public float Da;

	public AudioClip explode;

	public GameObject boom;
	public int countLimit;
	public int count;
	public float RaTimer;
	
	private bool SpawnAttack;
	
	// Use this for initialization
	void Start () {
		SpawnAttack = true;

		count = 0;

		GetComponent<AudioSource> ().clip = explode;
		GetComponent<AudioSource> ().Play ();

		spawner.shake = true;
		FireShake.shakeT = true;
		// The integer Random.Range excludes its upper bound, so Da is 300..699, half blasts
		// 200..399 and IsHalf2 100..199.
		Da = Random.Range (300, 700);
		if (IsHalf) {
			Da = Random.Range (200, 400);		
		}
		if (IsHalf2) {
			Da = Random.Range (100, 200);		
		}
		pos = transform.position;
		Invoke ("End", 0.8f);
	}
	
	// Update is called once per frame
	void Update () {

		if (RaTimer <= 0 && count < countLimit) {
			Launch();
			RaTimer = 0.1f;
			count ++;
		}

		RaTimer -= Time.deltaTime;

	}

	void OnTriggerStay2D(Collider2D other){
		tar = other.transform.position;
		Vector3 exToTar = tar - pos;
		distance = Mathf.Sqrt(exToTar.x * exToTar.x + exToTar.y * exToTar.y);
		if (other.GetComponent<Rigidbody2D> () != null && distance != 0 && other.tag != "probe" 
		    && other.GetComponent<Money>() == null && other.tag != "Cargo" && other.tag != "bullet") {
			
			// Scaling by 150 / distance gives about 150 force in the plane whatever the distance.
			// The distance != 0 test guards the division.
			other.GetComponent<Rigidbody2D>().AddForce(exToTar * (150/distance));
		}

		if (other.GetComponent<spawner>() != null && SpawnAttack && !other.GetComponent<spawner>().HaveShield) {
			if(IsHalf ||IsHalf2){
				// Only one spawner hit per blast: Da 600 deals 400 to a spawner, or 150 from a
				// half blast. A shielded spawner does not use up the hit.
				other.GetComponent<spawner>().da += Da/4;
			}else{
				other.GetComponent<spawner>().da += Da/1.5f;
			}
			other.GetComponent<spawner>().IsDamage = true;
			SpawnAttack = false;
		}
	}

	void Launch() {
		GameObject clone = Instantiate (boom);
		clone.transform.position = transform.position + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0);
	}

	void End() {
		if (GetComponent<Collider2D> () != null) {
			GetComponent<Collider2D>().enabled = false;
		}
	}
}
