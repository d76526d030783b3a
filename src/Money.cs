/*
 * A coin that waits until the player comes within a set radius, then homes in on it. It fades out
 * over DieTime seconds and credits TankMove.Money and GameOver.MoneyGet when touched. P, Tar, pos
 * and IsActivated are static, so every coin shares one target and one boost flag. Start schedules
 * die, which clears only coins never caught; a caught coin keeps chasing until it is collected by
 * the player-tag trigger or by DebugTrigger's 0.35-unit check against the tank.
 */
using UnityEngine;

public class Money : MonoBehaviour {

	//周りを回るアルゴリズム
	public bool IsBorn;
	public float RanSet1;
	public float RanSet2;
	public float Ran;
	public static GameObject P;
	public static Vector3 Tar;
	public static Vector3 pos;
	public float distance;
	public float angle;
	public float MoveS;
	private float PlusRate;

	public AudioClip Bouns;



	public static float DieTime = 8.0f;
	public float Time;

	public bool IsGet;

	public static bool IsActivated;

	void Start () {
		IsGet = false;
		Invoke ("die", DieTime);
		P = GameObject.FindWithTag ("player");
		if (P == null || P.name == "dummy") {
			Destroy (this.gameObject);
		}
		PlusRate = 1f;
	}
	
	// Update is called once per frame

	//黄色いお金プログラム

	//カーブを描いてプレイヤーへ
	public UnityEngine.GameObject UI;

	void Update () {
		if ( !IsActivated && !DoorManager.IsSafet) {
			Ran = RanSet1;
		} else {
			Ran = RanSet2;
		}

		if (IsActivated) {
			GetComponent<TrailRenderer> ().enabled = true;
			PlusRate = 3f;
		}
		if (DeadManager.IsDead) {
			P = GameObject.Find ("tank");
		}
		Tar = P.transform.position;
		pos = transform.position;
		Vector3 Dis = Tar - pos;
		// This is the squared distance, so Ran is a squared radius: a Ran of 4 catches the coin
		// within 2 units.
		distance = Dis.x * Dis.x + Dis.y * Dis.y;
		angle = Mathf.Atan (Dis.y / Dis.x) / Mathf.PI * 180;

		// Atan only spans -90 to 90 degrees; for Dis (-1, 1) it gives -45, which is shifted here
		// to 135.
		if (Dis.x < 0) {
			angle = 180 + angle;
		}
		if ( distance < Ran ) {
			IsGet = true;
		}
		if ( IsGet ) {
			// Clamping keeps the pull at least 6/Ran. With Ran 4, a coin at squared distance 9
			// still gets MoveS 1.5, tripled while IsActivated holds.
			if ( distance > Ran ) {
				distance = Ran;
			}
			if ( !IsBorn ) {
				MoveS = 6 / distance;
			} else {
				MoveS = 36 / distance;
			}
			// Turning by angle - 90 aims local up at the target, so the relative up force pulls
			// the coin toward it.
			gameObject.transform.eulerAngles = new Vector3(0, 0, angle - 90);
			GetComponent <Rigidbody2D>().AddRelativeForce (Vector3.up * MoveS * PlusRate);
		}
		Time += UnityEngine.Time.deltaTime;
		GetComponent <SpriteRenderer> ().color = new Color (1, 0.85f, 0, 1 - Time / DieTime);
		if (MainManager.turn) {
			Destroy (this.gameObject);
		}
		DebugTrigger ();
	}

	void die () {
		if ( !IsGet ) {
			Destroy (this.gameObject);
		}
	}

	//デバック用度接触計算 IsGetplayer 管理
	void DebugTrigger () {
		Vector3 Me = transform.position;
		Vector3 Tank = GameObject.Find ("tank").transform.position;
		float distance = (Me - Tank).magnitude;
		if (distance < 0.35f) {
			GameObject.Find ("tank").GetComponent <AudioSource>().clip = Bouns;
			GameObject.Find ("tank").GetComponent <AudioSource>().Play ();
			GameObject.Find ("tank").GetComponent <TankMove>().Money += 1;
			GameOver.MoneyGet += 1;
			Instantiate (UI);
			Destroy (this.gameObject);
		}
    }


	void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "player") {
        other.GetComponent <AudioSource>().clip = Bouns;
        other.GetComponent <AudioSource>().Play ();
     	other.GetComponent <TankMove>().Money += 1;
        GameOver.MoneyGet += 1;

     	Instantiate (UI);
     	Destroy (this.gameObject);
		enabled = false;
		} 
		if (other.gameObject.tag == "Wall") {
			if (!IsBorn) {
				GetComponent <Rigidbody2D>().velocity = new Vector3 (0, 0, 0);
			}
		}
	}
	//黄色いお金プログラム
}
