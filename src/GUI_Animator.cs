using UnityEngine;

/// <summary>
/// A one-shot pulse on a HUD icon's Pivot. Setting IsPlay starts it (again from the beginning if
/// it is running) and IsPlay is cleared at once; over PlayTime seconds the pivot swells from its
/// own scale to Size times it, then snaps back.
/// </summary>
public class GUI_Animator : MonoBehaviour {

	public bool IsPlay;
	public float PlayTime = 0.5f;
	public float Size = 1.5f;

	// The scale the pivot rests at, taken at Start.
	private Vector3 S;
	// Seconds left of the running pulse; 0 while idle.
	private float T;

	// Use this for initialization
	void Start () {
		S = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		if (IsPlay) {
			IsPlay = false;
			T = PlayTime;
		}
		if (T > 0) {
			T -= Time.deltaTime;
			if (T <= 0) {
				T = 0;
				transform.localScale = S;
			} else {
				// Grows linearly with the time played: halfway through a Size of 1.5 gives 1.25.
				transform.localScale = S * (1 + (Size - 1) * (1 - T / PlayTime));
			}
		}
	}
}
