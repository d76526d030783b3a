/*
 * Swings this sprite between x=-0.45 and 0.45 and fades it together with the "array" sprite using
 * the static AlphaValue. Both are shown only on stage 1 when not skipping; otherwise array is
 * destroyed. One second after Start, Hajime sets StartTest. After that, the first frame where the
 * two alternately sampled mouse positions differ clears black and starts the fade.
 */
using UnityEngine;

public class Tuturial_Mouse : MonoBehaviour {

	float num = 0.01f;
	float timer = 1.0f;
	public bool black = true;
	public static float AlphaValue = 1;
	public GameObject array;
	public bool IsSkip;
	bool movingLeft;
	public float Time;
	private static bool _state = false;
	public bool StartTest;
	public bool _switch;
	public Vector3 pos1;
	public Vector3 pos2;
	
	void Start () {
		array = GameObject.Find("array");
		if (!MainManager.skip && MainManager.CurrentStage == 1) {
			GetComponent<SpriteRenderer>().enabled = true;
			array.GetComponent<SpriteRenderer>().enabled = true;
		}
		else
			Destroy(array);

		Invoke ("Hajime", 1.0f);
	}
	void Update(){

		if (movingLeft) {
			// At twice deltaTime, one sweep from 1 to 0 takes about half a second.
			timer -= UnityEngine.Time.deltaTime*2;
			if(timer <= 0){
				movingLeft = false; 
			}
		}
		else {
			timer += UnityEngine.Time.deltaTime*2;
			if(timer >= 1){
				movingLeft = true;
			}
		}
		transform.localPosition = Vector3.Lerp (new Vector3(-0.45f,0,0), new Vector3(0.45f,0,0), timer);
		if (!black){
			// The field named Time hides the UnityEngine class, so the class is written in full.
			Time += UnityEngine.Time.deltaTime;
			// Once _state is set after 0.2 s it is never cleared here, so alpha then drops 0.1
			// every frame, reaching 0 within about 10 frames.
			if (Time > 0.2f) {
				_state = true;
				Time = 0;
			}
			if (_state) {
				AlphaValue -= 0.1f;
			}
			if(AlphaValue <= 0){
				AlphaValue = 0;
			}
		}
		GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, AlphaValue);
		array.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, AlphaValue);


		if (StartTest && pos1 != pos2)
			black = false;

			
		// Samples alternate between pos1 and pos2 on each frame, so any mouse movement between two
		// consecutive frames makes them differ.
		_switch = !_switch;
		if (_switch) {
			pos1 = Input.mousePosition;
		}
		
		else{
			pos2 = Input.mousePosition;
		}
		
	}
	void  Hajime(){
		StartTest = true;
	}
}
