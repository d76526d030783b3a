/*
 * A mine that arms on an enemy touch or, for magnet mines, 1.25 seconds after spawning. When
 * armed, it shows its sphere, plays sound, and after DieTime spawns Num explode copies at its
 * position before removing itself.
 */
using UnityEngine;

public class mine : MonoBehaviour {
	public bool IsActivated;
	public GameObject explode;
	public float DieTime;

	public bool IsMagnet;

	public int Num = 1;

	
	void Start () {
		transform.FindChild ("Sphere").GetComponent <MeshRenderer> ().enabled = false;
		if (IsMagnet) {
			Invoke ("Start_M", 1.25f);
		}
	}

	void Update () {
		if ( IsActivated ) {
			transform.FindChild ("Sphere").GetComponent <MeshRenderer>().enabled = true;
			transform.FindChild ("Sphere").GetComponent <AudioSource>().Play ();
			Invoke ("die", DieTime);
			// Clearing the flag makes the sound and the die timer start once per arming.
			IsActivated = false;
		}
		if (MainManager.turn) {
			Destroy (this.gameObject);
		}
	}
	void Start_M () {
		IsActivated = true;
		// Magnet mines arm through this timer only, since the trigger ignores them.
		GetComponent <magnet> ().enabled = true;
	}
	

	//魔法爆撃　触れても作動
	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "enemy" && !IsMagnet) {
			IsActivated = true;
		}
	}
	void die () {
		for (var i = 0; i < Num; i += 1) {
			var ins = Instantiate (explode);
			ins.transform.position = transform.position;
			Destroy (this.gameObject);
		}
	}
}
