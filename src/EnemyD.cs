/*
 * Drives an Enemy1 that comes back after dying. When its Life is at or below 1000 it slows to
 * Espeed 1 and eases toward Target. On arrival it plays a spark, and 0.6 seconds later it restores
 * LifeLimit and Espeed 600. temp arms each arrival, and Reset re-arms it 2 seconds after Start and
 * after each arrival.
 */
using UnityEngine;

public class EnemyD : MonoBehaviour {
	public GameObject Target;
	public GameObject Spark;
	public GameObject clone;
	public Vector3 Ang;
	public float distance;

	public bool temp;
	public bool temp2;

	public AudioClip Re;

	// Use this for initialization
	void Start () {
		GetComponent<AudioSource> ().clip = Re;
		GetComponent<AudioSource> ().Play ();
		Invoke ("Reset", 2f);
	}
	
	// Update is called once per frame
	void Update () {
		if (GetComponent<Enemy1> ().Life <= 1000) {
			GetComponent<Enemy1>().Espeed = 1;
			// The Lerp factor deltaTime*3 closes that share of the remaining gap each frame, e.g.
			// 5% at 60 fps, so the approach slows as it nears.
			transform.position = Vector3.Lerp (transform.position, Target.transform.position, Time.deltaTime * 3);
		}

		Ang = Target.transform.position - transform.position;
		// Only x and y count, so a Target at another depth is still reached.
		distance = Mathf.Sqrt(Ang.x * Ang.x + Ang.y * Ang.y);

		if (0.02f >= distance) {
			if(temp){
				temp = false;
				GetComponent<AudioSource> ().clip = Re;
				GetComponent<AudioSource> ().Play ();
				clone = Instantiate (Spark);
				clone.transform.position = transform.position + new Vector3 (-0.01f, -0.125f, -0.01f);
				clone.transform.localScale = new Vector3 (1, 1, 1);
				clone.transform.FindChild ("pivot").GetComponent<tk2dSpriteAnimator> ().playAutomatically = true;
				Invoke ("Revive", 0.6f);
				Invoke ("Reset", 2f);
			}
		}

		// Falling to 500 or less snaps Life back to 1000, which also keeps the branch above
		// active.
		if (GetComponent<Enemy1> ().Life <= 500) {
			temp2 = true;
			GetComponent<Enemy1> ().Life = 1000;
		}

		if (GetComponentInParent<spawner> ().Life <= 100) {
			GetComponent<Enemy1> ().IsUn = false;
			GetComponent<Enemy1> ().Life = -1;
		}
	}

	void Revive () {
		Destroy (clone);
		GetComponent<Enemy1> ().Life = GetComponent<Enemy1> ().LifeLimit;
		GetComponent<Enemy1> ().Espeed = 600;
	}

	void Reset () {
		temp = true;
	}

	void OnTriggerStay2D(Collider2D other){
		if (other.gameObject.tag == "enemy") {
			Vector3 push = transform.position - other.transform.position;
			// The push grows with the distance between centres inside the overlap.
			GetComponent<Rigidbody2D> ().AddForce (push * 100);
		}
	}
}
