/*
 * A missile that flies toward the point Tar, which Start takes from Target's position. Each
 * physics step it turns so that local down faces Tar and pushes along that direction with constant
 * force. Within 1 unit it explodes once at Tar.
 */
using UnityEngine;

public class missile : MonoBehaviour {

	public bool IsSelf;
	public GameObject explode;
	GameObject clone;
	public GameObject Target;


	public float angle;
	public float distance;
	
	public bool temp;
	public Vector3 Tar;

	// Use this for initialization

	void Start () {
	temp = false;
	Tar = Target.transform.position;
	if (IsSelf) {
			Target = GameObject.Find ("MagnetFollow");
		}
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		Vector3 pos = transform.position;
		Vector3 Dis = Tar - pos;

		distance = Mathf.Sqrt (Dis.x * Dis.x + Dis.y * Dis.y);
		angle = Mathf.Atan (Dis.y / Dis.x) / Mathf.PI * 180;
		if (Dis.x < 0) {
			angle = 180 + angle;
		}
		// With angle + 90, local down points at Tar, so the relative down force drives the missile
		// toward that point.
		gameObject.transform.eulerAngles = new Vector3(0, 0, angle + 90);

		GetComponent <Rigidbody2D>().AddRelativeForce (Vector3.down * 10);

		// temp keeps the explosion to a single time; Hajime clears it.
		if (distance <= 1 && !temp) {

			if (Target.gameObject != null) {
				boom ();
				temp = true;
				Target.GetComponent <MIssileTarget>().Isdebug = false;
			} else {
				Destroy (this.gameObject);
			}
		}
	}

	void boom () {
		// Snapping to Tar places the explosion exactly on the aim point rather than up to 1 unit
		// short of it.
		transform.position = Tar;
		GameObject Explode = Instantiate (explode);
		Explode.transform.position = transform.position;
		Destroy (this.gameObject);
	}

	void Hajime () {
		temp = false;
	}
}
