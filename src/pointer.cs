/*
 * Moves a UI marker vertically to show TankManager.Velocity, clamped to 0 to 5 and mapped linearly
 * onto y -136 to 177.
 */
using UnityEngine;
using UnityEngine.UI;



public class pointer : MonoBehaviour {

	public float Vel;
	private float VelMax;
	private float LowPos;
	private float HighPos;
	public float Pos;
	public float PosCurrent;

	// Use this for initialization
	void Start () {
		VelMax = 5;
		LowPos = -136;
		HighPos = 177;
		PosCurrent = 0;
	}

	// Update is called once per frame
	void Update () {

		Vel = TankManager.Velocity;

		if (Vel > VelMax) {
			Vel = VelMax;
		}

		if (Vel < 0) {
			Vel = 0;
		}

		// E.g. velocity 2.5 gives 0.5 * 313 - 136 = 20.5.
		Pos = (Vel / (VelMax)) * (HighPos - LowPos) + LowPos;

		// The marker then steps 0.9 per frame up and 0.6 down toward that target.
		if (Pos > PosCurrent) {
			PosCurrent = PosCurrent + 0.9f;
		}

		if (Pos < PosCurrent) {
			PosCurrent = PosCurrent - 0.6f;
		}

		GetComponent<RectTransform>().localPosition = new Vector2(
			GetComponent<RectTransform>().localPosition.x,
			PosCurrent
		);
	}

}
