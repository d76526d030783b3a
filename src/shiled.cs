/*
 * Emits a short pulse on middle-click. For 0.25 s the scale S grows faster every 0.02 s while its
 * alpha fades, and the enabled circle collider pushes other rigidbodies outward.
 */
using UnityEngine;

public class shiled : MonoBehaviour {

	public bool ShiledOn;
	public float RaTimer;
	public static float Alph;
	public static float S;
	public static float St;
	public Vector3 tar;
	public Vector3 pos;
	public float distance;
	public float Da;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		pos = this.transform.position;
		transform.FindChild("pivot").transform.localScale = new Vector3(S, S, S);
		transform.FindChild("pivot").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Alph);
		// Alph is set after the color is applied, so the sprite shows the previous frame's alpha.
		// The alpha reaches 0 at a scale of 12.
		Alph=1 - S/12;

		if (ShiledOn == true) {
			this.GetComponent<CircleCollider2D> ().enabled = true;
			if (RaTimer <= 0) {
				// St starts at 0.5, so the first two ticks give S values of 0.8 and then 1.9.
				St = St + 0.3f;
				S = S + St;
				RaTimer = 0.02f;
					}
			RaTimer -= Time.deltaTime;
		} else {
			this.GetComponent<CircleCollider2D> ().enabled =false;
			St = 0.5f;
			S = 0;
			RaTimer = 0;
		}

		if (Input.GetMouseButtonDown (2)) {
			ShiledOn = true;
			Invoke ("ShiledOff", 0.25f);
		}
	}
	void ShiledOff(){
		ShiledOn = false; 
	}
	void OnTriggerStay2D(Collider2D other){
		if (other.tag != "player") {
			tar = other.transform.position;
			Vector3 diff = tar - pos;
			distance = Mathf.Sqrt (diff.x * diff.x + diff.y * diff.y);
			if (other.GetComponent<Rigidbody2D> () != null) {
				if (distance != 0) {
					// diff scaled by 200/distance gives a planar push of 200 away from the center,
					// whatever the distance.
					other.GetComponent<Rigidbody2D> ().AddForce (diff *(200 / distance));
				}
			}

		}
	}
}
