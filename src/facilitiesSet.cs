/*
 * Keeps the object only when a roll of 0 to 99 falls below Num1_, so a Num1_ of 30 keeps it 30% of
 * the time, and IsRandom_A can nudge it by up to 2.1 units.
 */
using UnityEngine;

public class facilitiesSet : MonoBehaviour {
	float Num1;
	public float Num1_;
	public bool IsRandom;
	public bool IsRandom_A;
	void Start () {
		Num1 = Random.Range (0, 100);
		if (Num1 >= Num1_){
			Destroy (this.gameObject);
		}
		if (IsRandom_A) {
			transform.position = transform.position + new Vector3 (Random.Range (-2.1f, 2.1f), Random.Range (-2.1f, 2.1f), 0);
		}
	}
}
