using UnityEngine;

public class alert : MonoBehaviour {
	public bool IsOn = true;
	public bool IsActive;
	public float alpha;
	public float Rate;
	public bool On;

	public Vector2 tar;
	public Vector2 pos;
	public Vector2 dis;
	public float distance;

	public int i;

	public float R;

	
	// Use this for initialization
	void Start () {
		alpha = 0;

		// Range(0, 10) on ints gives 0 to 9, so IsOn is true 4 times in 10.
		i = Random.Range (0, 10);
		if(i<4){
			IsOn = true;
		}else{
			IsOn = false;
		}
		On = false;
		// Spreads the blink rate from two thirds to four thirds of the Inspector value.
		Rate = Random.Range(2 * Rate / 3, 4 * Rate / 3);
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent <MeshRenderer> ().enabled = On;

		// A lamp drawn off stays dark unless the tank was within 4 of it last frame.
		if (!IsOn && distance > 4)
				IsActive = false;
		else
			IsActive = true;
		if (IsActive) {
			// R is zero at first and set to minus Rate once alpha reaches 0, so alpha rises to 1,
			// then R flips and alpha falls, which makes On blink.
			alpha = alpha - 0.03f * R;
			if (alpha >= 1) {
				On = true;
				R = 1f * Rate;
			}
			if (alpha <= 0) {
				R = -1f * Rate;
				On = false;
			}
		} else {
			alpha = 0;
		}
		tar = GameObject.Find ("tank").transform.position;
		pos = transform.position;
		dis = tar - pos;
		distance = Mathf.Sqrt (dis.x * dis.x + dis.y * dis.y);
		// The distance check runs last; the next frame's IsOn choice keeps a lamp near the tank active.
		if (distance <= 4) {
				IsActive = true;
		} else {
			IsActive = false;
		}
	}
}
