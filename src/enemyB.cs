/*
 * Moves one enemy according to its distance from the player. Beyond Range it thrusts at the player
 * with random aim error. Between Range/2 and Range it strafes and fires pooled bullets, and closer
 * in it pushes sideways. Bullet damage collects in da and is applied once per Update, with a brief
 * red tint. The shielded variant also seeks the nearest corpse and activates it. At zero life an
 * explosion plays, and Die spawns an explosion, a corpse and money before destroying the object.
 */
using UnityEngine;
using goRevive.UI;//for pool
public class enemyB : MonoBehaviour {
	public float Life;
	public float accuracy;
	public float Espeed;
	public float RateF;
	public float Range;

	public GameObject projectile;//弾
	public GameObject Expl;
	public GameObject Corpes;
	public float FR;
	public int ShotNum;
	public bool IsShiled;
	public float MoneyNum;
	public GameObject Money;
	public GameObject Clone;
	public Transform target;//ターゲットの変換取得する
	public Vector3 Ang;//自分からターゲットまでの角度取得する
	private GameObject ClosestEnemyCorpse;//もっとも近い敵の死体をプライベート変数として取得する
	public float SpeedD=1;
	public float distance3;
	public static bool tempR;

	public float RaTimer;
	public float RaTimerF;

	public bool addforce;
	public float angle;
	public float Ac;
	public bool Isdead;
	public bool IsDamage;
	public bool IsDamagetemp;
	public float da;
	public GameObject Player;
	public GameObject Target;
	public float distance;
	public float distance2;	
	public bool LightOn;
	public float C;
	public float Ct;

	public AudioClip DieSound1;
	public AudioClip DieSound2;
	public AudioClip DieSound3;
	public AudioClip DieSound;

	public GameObject self;

	public bool StateChanging;
	public float Timer;
	public float StandardRange;
	void Start () {
	RaTimerF = RateF;
		// C keeps the starting Life as the base for the health ratio Ct. tempR is static, so any
		// new enemy re-enables corpse revival for all of them.
		C = Life;
		tempR = true;
		// The int overload excludes its upper bound, so a is 1, 2 or 3 and one of the three sounds
		// is picked.
		int a=Random.Range (1, 4);
		if(a==1){
			DieSound = DieSound1;
		}
		if (a == 2) {
			DieSound = DieSound2;
		}
		if (a == 3) {
			DieSound = DieSound3;
		}
		StandardRange = Range;
		Timer=Random.Range (2f, 15f);
		// Repeating only sets a flag. Update acts on it and schedules the next call, so the cycle
		// repeats every 2 to 15 seconds.
		Invoke ("Repeating", Timer);
	}
	void Repeating(){
		StateChanging = true;
	}
	void Update () {

		if (StateChanging) {
			SpeedD = -SpeedD;
			// Flipping SpeedD reverses the strafe direction. Range is rerolled from the value
			// saved in Start, so it never drifts: a StandardRange of 4 gives 2 to 8.
			Range = Random.Range(StandardRange/2, StandardRange*2);
			Timer=Random.Range (2f, 15f);

			StateChanging=false;
			Invoke ("Repeating", Timer);
		}



		// Life can fall below 0, so Ct is clamped. At Ct 0.25 the square root is 0.5, giving a
		// tint of (0.75, 0.5, 0.5).
		Ct = Life/C;
		if (Ct < 0) {
			Ct = 0;
		} 

		if (IsDamagetemp == false) {
			transform.GetComponent<SpriteRenderer> ().color = new Color (0.5f+Mathf.Sqrt(Ct)*0.5f, Mathf.Sqrt(Ct), Mathf.Sqrt(Ct), 1);
		} else {
				transform.GetComponent<SpriteRenderer> ().color = new Color (1, 0, 0, 1);
			}

			 
		if (LightOn) {
			transform.FindChild("Light").FindChild("Sphere").GetComponentInChildren<MeshRenderer>().enabled = true;
			transform.FindChild("Light").FindChild("Sphere (1)").GetComponentInChildren<MeshRenderer>().enabled = true;
			transform.FindChild("Light").FindChild("Sphere (2)").GetComponentInChildren<MeshRenderer>().enabled = true;
			transform.FindChild("Light").FindChild("Sphere (3)").GetComponentInChildren<MeshRenderer>().enabled = true;
		} else {
			transform.FindChild("Light").FindChild("Sphere").GetComponentInChildren<MeshRenderer>().enabled = false;
			transform.FindChild("Light").FindChild("Sphere (1)").GetComponentInChildren<MeshRenderer>().enabled = false;
			transform.FindChild("Light").FindChild("Sphere (2)").GetComponentInChildren<MeshRenderer>().enabled = false;
			transform.FindChild("Light").FindChild("Sphere (3)").GetComponentInChildren<MeshRenderer>().enabled = false;
		}


		Player = GameObject.FindWithTag ("player");
		Target = GameObject.FindWithTag ("Target");

		Vector3 diff1 = Player.transform.position-this.gameObject.transform.position;

		Vector3 diff2 = Target.transform.position-this.gameObject.transform.position;

		distance = Mathf.Sqrt(diff1.x*diff1.x+diff1.y*diff1.y);//ターゲットと自分の距離を算出。
		distance2 = Mathf.Sqrt(diff2.x*diff2.x+diff2.y*diff2.y);//ターゲットと自分の距離を算出。

		if (distance >= Range) {
			LightOn = false;
			// Atan gives -90 to 90 degrees, so 180 is added for targets on the left. A player at
			// (-1, 1) gives 135, and subtracting 90 turns local up toward the player, which the up
			// force then follows.
			angle = Mathf.Atan (diff1.y / diff1.x) / 3.14159f * 180;
			if (diff1.x < 0)
				angle = 180 + angle;
			Ac = Random.Range (-accuracy, accuracy);
			this.gameObject.transform.eulerAngles = new Vector3 (0, 0, angle - 90+Ac);//主体となるオブジェクトのangleのZ要素を-90f加える。
			GetComponent<Rigidbody2D> ().AddRelativeForce (Vector3.up * Espeed);//ローカル空間の方向に力を加える。

		} else if (distance < Range  && Range/2 <= distance) {
			LightOn = true;
			angle = Mathf.Atan (diff1.y / diff1.x) / 3.14159f * 180;
			if (diff1.x < 0)
				angle = 180 + angle;
			this.gameObject.transform.eulerAngles = new Vector3 (0, 0, angle - 90);//主体となるオブジェクトのangleのZ要素を-90f加える。
			angle = Mathf.Atan (diff1.y / diff1.x) / 3.14159f * 180;
			if (diff1.x < 0)
				angle = 180 + angle;
			this.gameObject.transform.eulerAngles = new Vector3 (0, 0, angle - 90);//主体となるオブジェクトのangleのZ要素を-90f加える。
			GetComponent<Rigidbody2D> ().AddRelativeForce (Vector3.left * Espeed/12*SpeedD);//ローカル空間の方向に力を加える。
			GetComponent<Rigidbody2D> ().AddRelativeForce (Vector3.up * Espeed/20);//ローカル空間の方向に力を加える。

			if (IsShiled == false) {
				// RaTimerF starts at RateF and counts down only while the enemy is in this band
				// and unshielded, so the first volley waits a full interval.
				if (RaTimerF <= 0) {
					RaTimerF = RateF; // 撃った後にカウントをリセット

					for(int i=0;i<ShotNum;i++){//ShotNumで設定された数だけ弾を生成
						GameObject c=GameObject.Find("PoolItem").GetComponent<PoolItem> ().GetPool (projectile, transform.position);
						if(c.GetComponent<poolEnemy>()!=null){
							c.GetComponent<poolEnemy>().ThisBorn=true;
						}
						c.GetComponent<BulletEnemy> ().ori = transform.position;
							c.GetComponent<BulletEnemy> ().Hajime ();

						// ShotNum is an int, so the spread uses the int overload: with 3 shots the
						// offsets fall between -3 and 2 degrees.
						c.transform.eulerAngles = new Vector3(0,0,angle - 90 + Random.Range(-ShotNum,ShotNum));//弾の方向を設定
						c.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up*FR);//弾に指向力を与える
					}
				}
				RaTimerF -= Time.deltaTime;
		
			}
		} else {			
			GetComponent<Rigidbody2D> ().AddRelativeForce (Vector3.left * Espeed/2);//ローカル空間の方向に力を加える。
		}

		if(Input.GetMouseButton(0)||Input.GetMouseButton(1)){

			// While either mouse button is held and the Target object is within 1 unit, the enemy
			// is pushed along its local left and down.
			if(distance2<=1){
	
				GetComponent<Rigidbody2D> ().AddRelativeForce (Vector3.left * Espeed * 1.5f);//ローカル空間の方向に力を加える。
				GetComponent<Rigidbody2D> ().AddRelativeForce (Vector3.down * Espeed);//ローカル空間の方向に力を加える。
			}
		}
			
		if (IsShiled) {
			FindClosestEnemyCorpse();

			if (ClosestEnemyCorpse != null){
				target = ClosestEnemyCorpse.transform;//ターゲットの変換取得する
				Ang = target.position-this.transform.position;

				distance3=Mathf.Sqrt(Ang.x*Ang.x+Ang.y*Ang.y);
			} else {
				tempR = true;
				distance3 = float.PositiveInfinity;
			}

			// Within twice Range the enemy stops its own thrust and closes 5×deltaTime of the gap
			// to the corpse each frame. Farther away, Espeed becomes 400. Inside 0.2 units, Revive
			// activates the corpse. Espeed keeps whichever value was set last.
			if (0.2f <= distance3 && distance3 <= Range * 2) {
				Espeed = 0;
				this.transform.position = Vector3.Lerp (transform.position, target.position, Time.deltaTime * 5);
	

			} else if (0.2f < distance3) {

				Espeed = 400;
			} else {
				Revive ();

			}
		}


		if (IsDamage) {

			// da sums every hit since the last frame and is applied once. The red tint ends after
			// ten of the current frame's durations.
			Life -= da;
			da = 0;
			IsDamage = false;
			IsDamagetemp = true;
			Invoke("cancle",10*Time.deltaTime);
		}

		if (Life <= 0) {
			// This runs every frame while Life stays at or below 0, scheduling Die 0.6 s ahead
			// while the explosion animation plays.
			Invoke ("Die", 0.6f);
			transform.FindChild ("ExplodeEnemy1").FindChild ("pivot").GetComponent<tk2dSpriteAnimator> ().Play ("ExplosionEnemy1");
		}
		// A turn change zeroes Life, so the death branch runs on the next frame.
		if (MainManager.turn) {
			Life = 0;
		}
	}
	void cancle(){
		IsDamagetemp = false;
	}

		void Revive()
		{
			// tempR is shared by every enemyB, so only one activation happens until some instance
			// sets it true again.
			if (tempR) {
			target.gameObject.GetComponent<corpes> ().IsActivated = true;
				tempR = false;
			}
		}
	


	GameObject FindClosestEnemyCorpse()
	{
		GameObject[] gos = GameObject.FindGameObjectsWithTag("Corpes" );//全部の敵の死体を検索
		
		float dist = Mathf.Infinity;//距離を無限大に設定
		Vector3 pos = transform.position;//敵自体の位置情報を変数posに挿入
		foreach ( GameObject go in gos ) // もっとも近い死体があるかチェック
		{
			Vector3 diff = go.transform.position - pos; //死体の位置情報から敵自体の位置情報を引く
			float curDistance = diff.sqrMagnitude;//死体と敵の距離の2乗を計算
			if ( curDistance < dist ) // 計算した距離が求めていた距離かチェック
			{
				ClosestEnemyCorpse = go; //死体gameObjを変数ClosestEnemyCorpseに挿入
				dist = curDistance;//計算した距離を変数distに挿入
			}
		}
		// When no corpse is tagged, the loop never runs and the field's earlier value is returned.
		return ClosestEnemyCorpse;
	}


	public void Die(){



		Isdead = true;
		Clone = Instantiate (Expl);
		Clone.transform.localScale = transform.transform.localScale;

		Clone.GetComponent<AudioSource> ().clip=DieSound;
		Clone.GetComponent<AudioSource> ().Play();
		Clone.transform.position = transform.position;
		Clone.transform.FindChild ("pivot").GetComponent<tk2dSpriteAnimator> ().PlayFromFrame (14);
		Clone.transform.FindChild ("pivot").GetComponent<tk2dSpriteAnimator> ().Play ("ExplosionEnemy1");

		Isdead = false;

		// Clone is reused: after the explosion it holds the corpse, and MoneyBorn then overwrites
		// it with each coin.
		Clone =  Instantiate (Corpes);
		Clone.transform.position = transform.position;
		MoneyBorn ();

		Destroy (gameObject);

	}



	void OnTriggerExit2D(Collider2D other){
	}
	void OnCollisionEnter2D(Collision2D other){
		// A solid hit from a bullet with a Bullet component deals full Da. Any other contact turns
		// the box collider into a trigger, which OnCollisionExit2D switches back.
		if (other.gameObject.tag == "bullet" && other.gameObject.GetComponent<Bullet>() != null) {
			da += other.gameObject.GetComponent<Bullet>().Da;
			IsDamage = true;
		} else {
			GetComponent<BoxCollider2D> ().isTrigger = true;
		}
	}
	void OnCollisionExit2D(Collision2D other){

		if (GetComponent<BoxCollider2D> ().isTrigger == true) {
			GetComponent<BoxCollider2D> ().isTrigger = false;
		}

	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag=="bullet"){
			if (other.gameObject.GetComponent<bulletProbe> () == null) {
				// Trigger hits deal a quarter of the bullet's Da, read from bulletProbe when one
				// is present.
				da += other.gameObject.GetComponent<Bullet> ().Da/4;
			} else {
				da += other.gameObject.GetComponent<bulletProbe> ().Da/4;
			}
			IsDamage = true;
		}
	}

	void MoneyBorn(){
		// A MoneyNum of 1 drops one coin in place. Larger values run i from 2 to MoneyNum-1, so 5
		// gives three coins with random heading and a small push, and 2 gives none.
		if (MoneyNum == 1) {
			Clone = Instantiate (Money);
			Clone.transform.position = transform.position;
		}
		for(int i=2;i<MoneyNum;i++){
			Clone = Instantiate (Money);
			angle=Random.Range(-180,180);
			Clone.transform.eulerAngles = new Vector3 (0, 0, angle);
			Clone.GetComponent<Rigidbody2D> ().AddRelativeForce (Vector3.up * 10);//ローカル空間の方向に力を加える。
			Clone.transform.position = transform.position;

		}
	}
}
