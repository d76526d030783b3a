using UnityEngine;

public class CountDown : MonoBehaviour {

	public bool IsLeft;

	public static float CurrentTimeL;
	public static float RLT;

	public static float CurrentTimeR;
	public static float RRT;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Each of the two labels takes half the frame time from both timers, so they fall in real time.
		if(CurrentTimeL <= 0){ CurrentTimeL = 0;}
		else{ CurrentTimeL -= Time.deltaTime / 2;}
		RLT = Mathf.Round(CurrentTimeL *100f)/100f;

		if(CurrentTimeR <= 0){ CurrentTimeR = 0;}
		else{ CurrentTimeR -= Time.deltaTime / 2;}
		RRT = Mathf.Round(CurrentTimeR *100f)/100f;

		// The right-hand label shows the left timer and the left-hand label the right one; zero
		// shows blank.
		if(!IsLeft){
		if(RLT > 0){ GetComponent<TextMesh>().text = RLT.ToString("f1");}else{GetComponent<TextMesh>().text = string.Empty;}
		}

		if(IsLeft){
		if(RRT > 0){ GetComponent<TextMesh>().text = RRT.ToString("f1");}else{GetComponent<TextMesh>().text = string.Empty;}
		}

	}
}
