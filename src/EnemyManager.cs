/*
 * Runs a stage countdown and tracks the hive count each frame, using flags from MainManager,
 * DoorManager and HiveSpawner. If the countdown reaches zero away from safety, TimesUp turns on
 * music pitch jitter and a ChannelMixer effect. While safe, the remaining count is paid out as
 * money objects. EnemyShut sorts enemies by squared distance to the player into collider and layer
 * states. Most values are statics shared across instances, and each Update copies them into
 * instance fields.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour {
	public static float   EneNum;
	public static float   Ene1Num;
	public float   EneNum_;
	public float   Ene1Num_;

	public static float EneNum_Max = 10;
	public static float Ene1Num_Max = 30;

	public static float HiveNum_Max;
	public float HiveNum_Max_;

	public static float HiveNum;
	public float HiveNum_;

	public static float resouceRate;
	public float resouceRate_;

	public bool temp;

	public float[]Timer;
	public  static float CountDown;
	public GameObject money;
	public static float MoneyLenth_y;
	public static float MoneyLenth_x;
	public static bool TimesUp;
	public static bool warning;
	public GameObject Warn;

	public AudioClip alert;
	public GameObject Play;
	// Use this for initialization
	void Start () {
		// Statics outlive scene loads, so the counts and countdown are reset here.
		Ene1Num = 0;
		EneNum = 0;
		CountDown = 0;
	}

	// Update is called once per frame
	void Update () {

		EneNum_=EneNum;
		Ene1Num_=Ene1Num;

		if (MainManager.turn) {
			EneNum = 0;
			Ene1Num = 0;
		}

		HiveNum_=HiveNum;

		// Keeps HiveNum at 1 or more so resouceRate below never divides by zero, then caps it at
		// last frame's HiveNum_Max while that is 1 or more.
		if (HiveNum <= 1) {
			HiveNum = 1;
		}
		if (HiveNum >= HiveNum_Max && HiveNum_Max >= 1) {
			HiveNum = HiveNum_Max;
		}




		HiveNum_Max=HiveSpawner.Num;
		HiveNum_Max_=HiveNum_Max;

		// HiveNum is at least 1 at this point, so the division is defined: 6 spawned hives over a
		// HiveNum of 3 gives a rate of 2.
		resouceRate=HiveSpawner.Num/HiveNum;
		resouceRate_=resouceRate;

		// The countdown starts only from exactly zero, so a running one is never restarted. Timer
		// needs an entry for every stage index. Setting temp arms the one-time alert below.
		if (MainManager.turn2&&CountDown == 0 && MainManager.turn == false && DoorManager.IsSafet == false) {
			CountDown = Timer [(int)MainManager.CurrentStage];
			temp = true;
		}

		if (CountDown <= 0) {

			CountDown = 0;

			if (DoorManager.IsSafet == false && MainManager.turn2 == false && MainManager.turn == false && MainManager.CurrentStage != 0) {
			
				TimesUp = true;
			} else {				
				TimesUp = false;
			}
		} else if (DoorManager.IsSafet == false) {
			CountDown -= Time.deltaTime;
			TimesUp = false;
		} 
		else if (DoorManager.IsSafet == true && CountDown > 0) {
			// While safe, each frame subtracts a whole 1 and drops one coin, so 12.3 left pays 13
			// coins before the next frame clamps the count to 0.
			CountDown--;
			GameObject Clone = Instantiate (money);
			Clone.transform.position = new Vector3 (MoneyLenth_x-0.25f, MoneyLenth_y-0.125f, 0);
			Clone.transform.eulerAngles = new Vector3 (0, 0, Random.Range(0,360));
			Clone.GetComponent<Rigidbody2D> ().AddRelativeForce (Vector3.down *Random.Range(20,50));
		}
		if (TimesUp) {
			GameObject.Find ("MusicManager").GetComponent<AudioSource>().pitch = Random.Range(0.95f,1.05f);
			(GameObject.Find ("Main Camera").GetComponent ("ChannelMixer") as MonoBehaviour).enabled = true;
		} else {
			GameObject.Find ("MusicManager").GetComponent<AudioSource>().pitch = 1f;
			(GameObject.Find ("Main Camera").GetComponent ("ChannelMixer") as MonoBehaviour).enabled = false;

		}

		// Clearing temp makes the alert sound and aberration fire once per countdown; warEnd
		// switches them off one second later.
		if (CountDown < 10 && temp && DoorManager.IsSafet == false) {
			(GameObject.Find ("Main Camera").GetComponent ("ChromaticAberration") as MonoBehaviour).enabled = true;
			GetComponent<AudioSource>().clip = alert;
			GetComponent<AudioSource>().Play();
			Invoke ("warEnd", 1);
			temp = false;
		}


		EnemyShut ();
	}

	void warEnd(){
		(GameObject.Find ("Main Camera").GetComponent ("ChromaticAberration") as MonoBehaviour).enabled = false;
		GetComponent<AudioSource>().clip = null;
		warning = false;
	}

	void EnemyShut(){

		float camLength_y = GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize;



		GameObject[] gos = GameObject.FindGameObjectsWithTag( "enemy" );
		Vector3 pos = transform.position;
		foreach ( GameObject go in gos ) {
			Play = GameObject.FindWithTag ("player");
			if (go != null) {
				if (go.GetComponent<Enemy1> () != null) {
					if (go.GetComponent<EnemyD> () == null) {
						Vector3 diff = go.transform.position - Play.transform.position;//敵の位置情報からプレイヤーの位置情報を引く
						float curDistance = diff.sqrMagnitude;//敵とプレイヤーの距離の2乗を計算

						// These tests use squared distance against multiples of orthographicSize.
						// With a size of 5, from stage 3 on colliders turn off beyond a squared
						// distance of 40. Otherwise layer 10 applies within 25 and layer 16 beyond
						// it.
						if(curDistance>=camLength_y*8 && MainManager.CurrentStage>=3){
							if	(go.GetComponent<Collider2D> () != null) {
								go.GetComponent<Collider2D> ().enabled = false;
							}
						}else{
							if	(go.GetComponent<Collider2D> () != null) {
								go.GetComponent<Collider2D> ().enabled = true;
							}

							if(curDistance<=camLength_y*5){
								go.layer = 10;
							}else{
								go.layer = 16;
							}
						}

					}
				}
			}
		
		}
	

	}
}
