/*
 * Moves each object forward (z -0.39) or back (z 5) by the shared static ActiveID, with Type_
 * choosing the rule: Type_ 0 matches its own ID_, Type_ 1 and 2 test fixed ranges per ID_, and
 * Type_ 2 also plays or stops its tk2dSpriteAnimator.
 */
using UnityEngine;


public class GUI_RS : MonoBehaviour {

	public static int ActiveID;
	public int Type_;// 0, 1, 2
	public int ID_;

	// Update is called once per frame
	void Update () {

		if (Type_ == 0) {
			if (ActiveID == ID_) {
				transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, -0.39f);
			} else {
				transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, 5);
			}
		}
		
		if (Type_ == 1) {
			if(ID_ == 0){
				// ID_ 0 covers ActiveID 1 to 9, which ID_ 1 (1 to 3) and ID_ 2 (4 to 9) divide
				// between them.
				if(0 < ActiveID && ActiveID < 10){
					transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, -0.39f);
				}else{
					transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, 5);
				}
			}
			if(ID_ == 1){
				if(0 < ActiveID && ActiveID < 4){
					transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, -0.39f);
				}else{
					transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, 5);
				}
			}
			if(ID_ == 2){
				if(3 < ActiveID && ActiveID < 10){
					transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, -0.39f);
				}else{
					transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, 5);
				}
			}
		}

		if (Type_ == 2) {
			// ID_ 0 covers 11 to 13, ID_ 2 covers 11 and 12, and ID_ 1 only 13; an ActiveID of 10
			// turns all three off.
			if (ID_ == 0) {
				if (10 < ActiveID && ActiveID < 14) {
					TurnOn ();
				} else {
					ShutDown();
				}
			}
			if (ID_ == 2) {
				if (10 < ActiveID && ActiveID < 13) {
					TurnOn ();
				} else {
					ShutDown();
				}
			}
			if (ID_ == 1) {
				if (ActiveID == 13) {
					TurnOn ();
				} else {
					ShutDown();
				}
			}
			// Runs after the ID checks, so a disabled GUImain on Canvas overrides any TurnOn made
			// this frame.
			if (GameObject.Find ("Canvas").GetComponent<GUImain> ().enabled == false) {
				ShutDown ();
			}

		}

	}

	private void TurnOn(){
		transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, -0.39f);
		GetComponent<tk2dSpriteAnimator> ().Play();
	}

	private void ShutDown(){
		transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, 5);
		GetComponent<tk2dSpriteAnimator> ().Stop();
	}
}
