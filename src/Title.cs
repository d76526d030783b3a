/*
 * Runs one title-screen button: hovering spins its pivot child faster, and clicking the start
 * button zooms and fades it, schedules GameStart and later BG's rise to opaque, and the scene
 * changes to Choose once BG.AlphaValue equals 1. With IsSetting on, the same script drives a
 * settings button whose click zooms the pivot and springs it back after a second. The static flags
 * are shared, so the other button fades out too when start is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Title : MonoBehaviour {

	public bool IsSetting;
	public static bool IsStart;
	public static bool IsSet;
	public bool IsActiveSt;
	public bool IsActiveSe;
	public float angle;
	public int a;
	public float Sc;
	public float alp;
	public static float l;
	public static bool temp1;
	public static bool temp2;
	public static bool temp3;
	public GameObject Hive3; 

	// Use this for initialization
	void Start () {
		
		// Start resets the shared statics so each title load can run the once-only steps again.
		temp1 = true;
		temp2 = true;
		temp3 = true;
		l = 0;
		IsStart = false;
		a = 1;
		Sc = 1;
		alp = 1;
	}
	
	// Update is called once per frame
	void Update () {

		if (Sc >= 100f) {
			Sc = 100;
		}

		if (l >= 100f) {
			l = 100;
		}

		if (!IsSetting) {
			
			if (IsActiveSt) {

				// Spin speed a rises by one per frame while hovered, up to 15 degrees a frame, and
				// decays by one per frame after the pointer leaves.
				a = a + 1;
				if (a >= 15) {
					a = 15;
				}
				angle = angle - a;
				transform.FindChild ("pivot").transform.eulerAngles = new Vector3 (0, 0, angle);

				if (IsStart) {

					// These are scheduled again every frame while IsStart holds; temp1 keeps
					// GameStart's body to one run.
					Invoke ("GameStart",0.4f);
					Invoke ("Die",10f);

					// Sc grows 1.3 times per frame and is capped at 100 after about 18 frames,
					// where the pivot's alpha 1 / Sc is 0.01.
					Sc = Sc * 1.3f;
					transform.FindChild ("pivot").transform.localScale = new Vector3 (Sc, Sc, Sc);
					transform.FindChild ("pivot").GetComponent<SpriteRenderer> ().color = new Vector4 (1.0f, 1.0f, 1.0f, 1f / Sc);
					alp = alp -0.1f;
					GetComponent<SpriteRenderer> ().color = new Vector4 (1.0f, 1.0f, 1.0f,alp);

				}

			} else {

				a = a - 1;
				if (a <= 0) {
					a = 0;
				}
				angle = angle - a;
				transform.FindChild ("pivot").transform.eulerAngles = new Vector3 (0, 0, angle);
			}

		} else {

			if (IsActiveSe) {

				a = a + 1;
				if (a >= 25) {
					a = 25;
				}
				angle = angle - a;
				transform.FindChild ("pivot").transform.eulerAngles = new Vector3 (0, 0, angle);

				if (IsSet) {

					// temp3 lets only one Recover be pending; Recover sets it back.
					if (temp3) {
						Invoke ("Recover",1f);
						temp3 = false;
					}

					Sc = Sc * 1.3f;
					transform.FindChild ("pivot").transform.localScale = new Vector3 (Sc, Sc, Sc);
					transform.FindChild ("pivot").GetComponent<SpriteRenderer> ().color = new Vector4 (1.0f, 1.0f, 1.0f, 1f / Sc);
					alp = alp -0.1f;
				}

			} else {
				a = a - 1;
				if (a <= 0) {
					a = 0;
				}
				angle = angle - a;
				transform.FindChild ("pivot").transform.eulerAngles = new Vector3 (0, 0, angle);
			}

			if (IsStart) {

				alp = alp -0.1f;
				GetComponent<SpriteRenderer> ().color = new Vector4 (1.0f, 1.0f, 1.0f,alp);
				transform.FindChild ("pivot").GetComponent<SpriteRenderer> ().color = new Vector4 (1.0f, 1.0f, 1.0f, alp);

			}
		}

		GameObject.Find ("listen").transform.position = new Vector3 (0, l, 0);
		// temp2 turns false when black runs, and from then on the listen object climbs one unit
		// per frame up to y 100.
		if (!temp2) {
			l++;
		}

		if (BG.AlphaValue == 1) {
			SceneManager.LoadScene ("Choose");
		}
			
	}

	void OnMouseDown(){

		if (!IsSetting) {
			IsStart = true;
		} else {
			IsSet = true;
		}


	}

	void OnMouseOver(){

		if (!IsSetting) {
			IsActiveSt = true;
		} else {
			IsActiveSe = true;
		}


	}

	void OnMouseExit(){

		if (!IsSetting) {
			IsActiveSt = false;
		} else {
			IsActiveSe = false;
		}



	}

	void Recover(){
		transform.FindChild ("pivot").transform.localScale = new Vector3 (1f, 1f, 1f);
		transform.FindChild ("pivot").GetComponent<SpriteRenderer> ().color = new Vector4 (1.0f, 1.0f, 1.0f, 1f);
		Sc = 1f;
		IsSet = false;
		temp3 = true;
	}

	void GameStart(){

		if (temp1) {
			
			GameObject.Find ("Hive2").GetComponent<spawner> ().enabled = true;
			GameObject.Find ("Hive2 (1)").GetComponent<spawner> ().enabled = true;
			GameObject.Find ("Hive2 (2)").GetComponent<spawner> ().enabled = true;
			GameObject.Find ("Hive2 (3)").GetComponent<spawner> ().enabled = true;
			GameObject.Find ("Hive2 (4)").GetComponent<spawner> ().enabled = true;

			GameObject.Find ("dummy").transform.position = new Vector3 (1, -0.5f,1.3f);

			Invoke ("Retreat", 4f);
			Invoke ("black", 8f);

			temp1 = false;
		}

	}

	void black(){

		if (temp2) {
			
			GameObject.Find ("bg").GetComponent<BG> ().trun = true;
			GameObject.Find ("bg").GetComponent<BG> ().A = 0.01f;
			BG.black = true;
			temp2 = false;
		}
	}

	void Retreat(){
		GameObject.Find ("dummy").transform.position = new Vector3 (-1.5f, -5,1.3f);
	}
}
