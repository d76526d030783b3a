/*
 * Fades a sprite by writing the static AlphaValue into its alpha every frame; other scripts read
 * that value and set the static black flag to make it rise instead of fall. Start leaves it at
 * 0.99, so it first fades out.
 */
using UnityEngine;

public class BG : MonoBehaviour {

	public float Time;
	private static bool _state = false;
	public static bool black;
	public float Alph;
	public bool trun;
	public float A = 0.2f;

	public static float AlphaValue = 0;

	// Use this for initialization
	void Start () {
		black = false;
		_state = false;
		trun = false;
		AlphaValue = 0.99f;
	}
	
	// Update is called once per frame
	void Update () {

		GetComponent<SpriteRenderer> ().color = new Color(1f, 1f, 1f, AlphaValue);

		Alph = AlphaValue;

		if (AlphaValue == 0) {
			transform.localPosition = new Vector3 (0, 30, -0.7f);
		} else {
			transform.localPosition = new Vector3 (0, 0, -0.7f);
		}

		if(black){

			// The field Time hides the engine's Time class, hence the full name.
			Time += UnityEngine.Time.deltaTime;
			if (Time > 0.2f) {
				_state = true;
				Time = 0;
			}
			if (_state) {
				AlphaValue += A;
			}

			if (AlphaValue >= 1.5f) {
				AlphaValue = 1.2f;
				black = false;
			}

		}

		if(!black){

			Time += UnityEngine.Time.deltaTime;
			if (Time > 0.2f) {
				_state = true;
				Time = 0;
			}
			if (_state) {
				AlphaValue -= 0.2f;
			}

			if (AlphaValue <= 0) {
				AlphaValue = 0;
			}
		}

	
	}
}
