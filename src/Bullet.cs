/*
 * Runs one pooled projectile from launch to impact. Hajime, run from Start, rolls the damage Da,
 * sets the flight range distance1 toward the target read from the AutoCam on "MagnetFollow", and
 * kicks the player with recoil. Each Update measures the distance flown, fades the sprite in,
 * turns the collider and trail on in mid flight, and ends the flight at full range by leaving a
 * hole. The collision and trigger handlers only set IsDead, IsDamage, the sound and the static
 * delay DesT. Update then spawns the IsDamaging effect and hands the object back to its poolEnemy
 * through DiePool.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	private GameObject player;
	private GameObject Battery;
	public GameObject IsDamaging;
	public string Btype;
	public float Damage;
	public float Da;
	public bool IsDamage;
	public bool IsDead;
	public float For;
	public float Timer;
	public bool IsSource;
	public float distance1;
	public float distance2;
	public bool IsFree;
	public float distance4;
	public Vector3 ori;
	public Vector3 dis1;
	public Vector3 pos;
	public Vector3 dis2;
	/// <summary>
	/// These four fields are static, so every Bullet reads and writes the same values; the DesT
	/// left by the latest hit of any bullet is the delay Update uses.
	/// </summary>
	public static Vector3 Tar;
	public static bool shake;
	public static string BT;
	public static float DesT;
	public int i;
	public int k;
	public Vector3 EuAngle;
	public GameObject hole;
	public GameObject HitD;
	public GameObject HitDS;
	public AudioClip FireSoundOnGround;
	public AudioClip FireSoundOnFloor;
	public AudioClip FireSoundOnEnemy;
	public AudioClip FireSound1;
	public AudioClip FireSound2;
	public AudioClip FireSound3;
	public AudioClip FireSound4;
	public AudioClip FireSound5;
	public AudioClip FireSound6;
	public AudioClip FireSound7;
	/// <summary>
	/// Lets the range-end impact fire only once per flight; DiePool sets it back to true for the
	/// next use.
	/// </summary>
	public bool temp=true;
	// Use this for initialization
	void Start () {
		// Hidden until StartRender turns it on 0.05 s later, so the first frame at the muzzle is
		// not drawn.
		GetComponent<SpriteRenderer>().enabled=false;
		k=0;
		// FR and free bullets keep their collider and default clips. For the others the collider
		// stays off, except for SG, until Update turns it on in mid flight.
		if (Btype!="FR" && !IsFree) {
			if (Btype!="SG") {
				GetComponent<CircleCollider2D>().enabled=false;
			}
			// Integer Random.Range leaves out its upper bound, so (1,3) yields 1 or 2 and (1,4)
			// yields 1 to 3; each result picks exactly one clip.
			int R_FireSoundOnGround = Random.Range(1,3);
			if (R_FireSoundOnGround==1) {
				FireSoundOnGround=FireSound3;
			}
			if (R_FireSoundOnGround==2) {
				FireSoundOnGround=FireSound4;
			}

			int R_FireSoundOnEnemy = Random.Range(1,3);
			if (R_FireSoundOnEnemy==1) {
				FireSoundOnEnemy=FireSound1;
			}
			if (R_FireSoundOnEnemy==2) {
				FireSoundOnEnemy=FireSound2;
			}

			int R_FireSoundOnFloor = Random.Range(1,4);
			if (R_FireSoundOnFloor==1) {
				FireSoundOnFloor=FireSound5;
			}
			if (R_FireSoundOnFloor==2) {
				FireSoundOnFloor=FireSound6;
			}
			if (R_FireSoundOnFloor==3) {
				FireSoundOnFloor=FireSound7;
			}
		}
		Hajime();
	}

	public void Hajime () {
		IsDead =false;
		BT=Btype;
		shake=true;
		// Invoke takes seconds, so this clears shake after about 15 frames at the current frame
		// rate.
		Invoke("Stop_S",Time.deltaTime*15f);
		if (Btype=="FR") {
			GetComponent<AudioSource>().Play();
			shake=false;
		}
		if (GameObject.Find("MagnetFollow").GetComponent<AutoCam>()!=null) {
			ori = this.transform.position;
			pos = this.transform.position;
			if (!IsFree) {
				Tar = GameObject.Find("MagnetFollow").GetComponent<AutoCam>().Tar;
				dis1 = Tar - ori;
				// Range is the planar distance to the target plus 0.3 to 0.6: a target 3 right and
				// 4 up of the muzzle gives 5.3 to 5.6. Free bullets fly a fixed 4.
				distance1 = Mathf.Sqrt(dis1.x*dis1.x+dis1.y*dis1.y)+Random.Range(0.3f,0.6f);
			}else{
				distance1 =4f;
			}
		}
		// Integer Random.Range, so Damage 100 gives 70 to 119. GT narrows the spread to 95 to 104,
		// and FR uses Damage exactly.
		Da =Damage+Random.Range(-30,20);
		if (Btype=="GT") {
			Da =Damage+Random.Range(-5,5);
		}
		if (Btype=="FR") {
			Da=Damage;
		}
		Invoke("StartTrail",0.1f);
		Invoke("StartRender",0.05f);

		if (GameObject.FindWithTag("player")!=null) {
			player = GameObject.FindWithTag("player");	
			Vector3 dis3 = new Vector3(Random.Range(-0.1f,0.1f),Random.Range(-0.1f,0.1f),0f);
			// Recoil pushes the player away from the target with a small random offset; dis1 is
			// still zero here for free bullets.
			player.GetComponent<Rigidbody2D>().AddForce((-(dis1+dis3))*For);
			// About four frames later break_ pushes back along dis1 with two thirds of the force,
			// so part of the kick is undone.
			Invoke("break_",Time.deltaTime*4f);
		}
	}
	private void break_(){
		player.GetComponent<Rigidbody2D>().AddForce((dis1)*(For/1.5f));	
	}
	private void Stop_S(){
		shake=false;
	}
	private void StartTrail(){
		if (Btype=="FR") {
			GetComponent<TrailRenderer>().enabled=false;
		}
	}
	private void StartRender(){
		GetComponent<SpriteRenderer>().enabled=true;
	}
	
	// Update is called once per frame
	void Update () {
		pos = gameObject.transform.position;
		// A position within 0.03 of the world origin counts as no travel, so distance2 becomes 0.
		if (pos.magnitude<=0.03f) {
			pos=ori;
		}
		dis2=pos-ori;
		distance2=Mathf.Sqrt(dis2.x*dis2.x+dis2.y*dis2.y);

		// Reaching full range without an earlier hit is a floor impact: the bullet is hidden, a
		// randomly scaled hole is left 0.1 behind it on z, and the floor clip is queued for the
		// impact handling below.
		if (distance2>=distance1 && temp && !IsDead) {
			temp = false;
			GetComponent<SpriteRenderer>().enabled=false;
			GetComponent<TrailRenderer>().enabled=false;
			GetComponent<AudioSource>().clip=FireSoundOnFloor;
			GetComponent<AudioSource>().volume=1f;	
			GameObject hole1 = Instantiate(hole);
			hole1.gameObject.transform.position = transform.position+new Vector3(0f,0f,0.1f);
			hole1.gameObject.transform.localScale = new Vector3(Random.Range(0.02f,0.12f),Random.Range(0.02f,0.12f),1f);
			IsDamage=true;
		}

		// Between 35% and 100% of the range the collider and trail are on. Before 35% the sprite
		// fades in, and the collider stays off so a hit right at the muzzle is not possible.
		if (distance2>=0.35f*distance1 && distance2<=distance1 && Btype!="FR") {
			GetComponent<CircleCollider2D>().enabled=true;
			GetComponent<TrailRenderer>().enabled=true;
		}else if (distance2<=distance1) {
			GetComponent<TrailRenderer>().enabled=false;
			if (Btype!="FR") {
				// Alpha is the square of the share of the first 35% flown: with range 4 at
				// distance 0.7 it is (0.7/1.4)² = 0.25.
				GetComponent<SpriteRenderer>().color=new Color(GetComponent<SpriteRenderer>().color.r,GetComponent<SpriteRenderer>().color.g,GetComponent<SpriteRenderer>().color.b,(distance2/(0.35f*distance1)*(distance2/(0.35f*distance1))));
				GetComponent<CircleCollider2D>().enabled=false;
			}
		}
		// FR uses distance4 as its own range and counts as spent at 70% of it, with no hole or
		// floor sound.
		if (distance2>=distance4*0.7f && Btype=="FR" && temp && !IsDead) {
			temp = false;
			shake=false;
			GetComponent<TrailRenderer>().enabled=false;
			GetComponent<CircleCollider2D>().enabled=false;
			IsDamage=true;
		}
		if (Btype=="FR") {
			// FR grows and whitens as it flies: with distance4 = 2 at distance 1 the scale is
			// 3.75, and green, blue and alpha are 0.5.
			GetComponent<SpriteRenderer>().color = new Color(1f,1f-distance2/distance4,1f-distance2/distance4,1f-distance2/distance4);
			transform.localScale = new Vector3(distance2/distance4*7.5f,distance2/distance4*7.5f,distance2/distance4*7.5f);
		}
		// IsDead set here stops the range check and both hit handlers from firing again until
		// Hajime runs.
		if (IsDamage) {
			IsDead=true;
			GetComponent<TrailRenderer>().enabled=false;
			if (Btype=="MG"||Btype=="MG2"||Btype=="SG"||Btype=="GT") {
				shake=false;
				if (Btype=="SG") {
					// SG ignores the DesT set by the hit and returns to the pool after one frame's
					// time.
					DesT = Time.deltaTime;
				}
				Invoke("DiePool",DesT);
				GameObject IsDamaging_ = Instantiate(IsDamaging);
				IsDamaging_.GetComponent<AudioSource>().clip=GetComponent<AudioSource>().clip;
				IsDamaging_.GetComponent<AudioSource>().volume=GetComponent<AudioSource>().volume;
				IsDamaging_.GetComponent<AudioSource>().Play();
				IsDamaging_.gameObject.transform.position = transform.position;
				IsDamage=false;
			}
			if (Btype=="RF"||Btype=="RF2") {
				shake=false;
				if (Btype=="RF2") {
					// Halves the shared DesT in place, so an enemy hit (0.2) gives 0.1.
					DesT/=2f;
				}
				Invoke("DiePool",DesT);
				// Pushes the body along its local up axis on impact.
				GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up*2000f);
				GameObject IsDamaging_ = Instantiate(IsDamaging);
				IsDamaging_.gameObject.transform.position = transform.position;
				IsDamaging_.GetComponent<AudioSource>().clip=GetComponent<AudioSource>().clip;
				IsDamaging_.GetComponent<AudioSource>().volume=GetComponent<AudioSource>().volume;
				IsDamaging_.GetComponent<AudioSource>().spatialBlend=GetComponent<AudioSource>().spatialBlend;
				IsDamaging_.GetComponent<AudioSource>().Play();
				IsDamage=false;
			}
			if (Btype=="CA") {
				shake=false;
				GameObject IsDamaging_ = Instantiate(IsDamaging);
				IsDamaging_.gameObject.transform.position = transform.position;
				IsDamaging_.GetComponent<AudioSource>().clip=GetComponent<AudioSource>().clip;
				IsDamaging_.GetComponent<AudioSource>().volume=GetComponent<AudioSource>().volume;
				IsDamaging_.GetComponent<AudioSource>().Play();
				IsDamage=false;
				// CA and FR return to the pool at once, with no delay.
				DiePool();
			}
			if (Btype=="FR") {
				shake=false;
				IsDamage=false;
				DiePool();
			}
		}
	}
	void OnTriggerStay2D(Collider2D other2){ 
		if (other2.gameObject.tag=="player") {
			// Touching the player turns the collider into a trigger so the bullet passes through
			// instead of colliding.
			GetComponent<CircleCollider2D>().isTrigger=true;
		}
	}

	void  OnCollisionEnter2D ( Collision2D other  ){
		// IsDead keeps a bullet from scoring or playing impact effects twice. EnemyShot counts
		// shielded hits too.
		if (other.gameObject.tag == "enemy" && !IsDead) {
		IsDead=true;
		GameOver.EnemyShot = GameOver.EnemyShot+1;
		
		IsDamage=true;
		if(other.gameObject.GetComponent<EnemyShiled>()==null){
				// The 0.2 s delay lets the enemy-hit clip play on this object before it is pooled.
				DesT=0.2f;
				GetComponent<AudioSource>().clip=FireSoundOnEnemy;
				if (Btype=="RF" || Btype=="RF2") {
					GetComponent<AudioSource>().volume=0.8f;	
					GetComponent<AudioSource>().spatialBlend=0.4f;				
				}else{
					GetComponent<AudioSource>().volume=0.6f;					
				}
				GameObject HitD_ = Instantiate(HitD);
				GameObject IsDamaging_ = Instantiate(IsDamaging);
				if (Btype!="CA") {
					IsDamaging_.transform.localScale= new Vector3(0.9f,0.9f,0.9f);				
				}
				// The debris colour depends on the enemy prefab's clone name; any other enemy gets
				// "others".
				if (other.gameObject.name=="Enemy0(Clone)"||other.gameObject.name=="Enemy1(Clone)"||other.gameObject.name=="Enemy2(Clone)"||other.gameObject.name=="Enemy11(Clone)"||other.gameObject.name=="Enemy3(Clone)"||other.gameObject.name=="Enemy4(Clone)"||other.gameObject.name=="Enemy13(Clone)"||other.gameObject.name=="Enemy14(Clone)") {
					HitD_.GetComponent<DebrieSpawner>().ColorType="red";
				}else if(other.gameObject.name=="Enemy5(Clone)"||other.gameObject.name=="Enemy6(Clone)"||other.gameObject.name=="Enemy7(Clone)"){
					HitD_.GetComponent<DebrieSpawner>().ColorType="blue";
				}else if (other.gameObject.name=="Enemy10(Clone)"||other.gameObject.name=="Enemy8(Clone)"||other.gameObject.name=="Enemy9(Clone)") {
					HitD_.GetComponent<DebrieSpawner>().ColorType="green";
				}else if (other.gameObject.name=="Enemy15(Clone)"||other.gameObject.name=="Enemy16(Clone)") {
					HitD_.GetComponent<DebrieSpawner>().ColorType="purple";
				}else{
					HitD_.GetComponent<DebrieSpawner>().ColorType="others";	
				}
				if (Btype=="RF" || Btype=="RF2" || Btype=="CA") {
					HitD_.GetComponent<DebrieSpawner>().Num=30;	
					HitD_.GetComponent<DebrieSpawner>().forc=HitD_.GetComponent<DebrieSpawner>().forc*1.75f;
				}
				// Enemies with a spawner get more debris. This Num overrides the RF/RF2/CA value
				// of 30 set just above only for the other types, and for RF, RF2 and CA the force
				// is multiplied again.
				if (other.gameObject.GetComponent<spawner>()!=null) {
					if (Btype=="RF" || Btype=="RF2" || Btype=="CA") {
						HitD_.GetComponent<DebrieSpawner>().Num=30;	
						HitD_.GetComponent<DebrieSpawner>().forc=HitD_.GetComponent<DebrieSpawner>().forc*2f;
					}else{
						HitD_.GetComponent<DebrieSpawner>().Num=12;	
						HitD_.GetComponent<DebrieSpawner>().forc=HitD_.GetComponent<DebrieSpawner>().forc*1.25f;
					}
				}else if(Btype=="GT"){
					HitD_.GetComponent<DebrieSpawner>().Num=4;
					// GT deals half damage to enemies that have neither a shield nor a spawner.
					Da=Da/2f;
				}else{
					HitD_.GetComponent<DebrieSpawner>().Num=10;
				}
				HitD_.GetComponent<DebrieSpawner>().EuAngle=EuAngle;
				HitD_.gameObject.transform.position = transform.position;
				IsDamaging_.gameObject.transform.position = transform.position;
			
			}else{
				// Shielded enemies get no effects here, and the bullet is pooled with no delay.
				DesT=0f;
		}
		}else if(other.gameObject.tag != "bullet" && other.gameObject.tag != "player" && !IsDead){
			IsDead=true;
			GetComponent<AudioSource>().clip=FireSoundOnGround;
			GetComponent<AudioSource>().volume=0.25f;
			GetComponent<AudioSource>().spatialBlend=0.1f;
			IsDamage=true;
			DesT = 0.1f;
		}
		// Contact with the player is no hit: the branch above skips it and no damage handling starts.
		if (other.gameObject.tag=="player") {
			IsDamage=false;
		}
	}
	void  OnTriggerEnter2D ( Collider2D other  ){
			// Trigger hits occur after the collider becomes a trigger. FR never scores this way,
			// and debris is always "others".
			if (other.gameObject.tag == "enemy" && Btype != "FR" && !IsDead) {
				GameOver.EnemyShot = GameOver.EnemyShot+1;
				if(other.gameObject.GetComponent<EnemyShiled>()==null){		
					if (Btype=="RF" || Btype=="RF2") {
						GetComponent<AudioSource>().spatialBlend=0.1f;
						GetComponent<AudioSource>().volume=1f;					
					}else{
						GetComponent<AudioSource>().volume=0.6f;					
					}
					GameObject HitD_ = Instantiate(HitD);
					GameObject IsDamaging_ = Instantiate(IsDamaging);
					if (Btype!="CA") {
						IsDamaging_.transform.localScale= new Vector3(0.9f,0.9f,0.9f);						
					}
					HitD_.GetComponent<DebrieSpawner>().ColorType="others";	
					if (Btype=="RF" || Btype=="RF2") {
						HitD_.GetComponent<DebrieSpawner>().Num=30;
						HitD_.GetComponent<DebrieSpawner>().forc=HitD_.GetComponent<DebrieSpawner>().forc*1.5f;
					}else if(Btype=="GT"){
						HitD_.GetComponent<DebrieSpawner>().Num=4;	
					}else{
						HitD_.GetComponent<DebrieSpawner>().Num=10;	
					}
					HitD_.GetComponent<DebrieSpawner>().EuAngle=EuAngle;
					HitD_.gameObject.transform.position = transform.position;
					IsDamaging_.gameObject.transform.position = transform.position;

				}else {
					GameObject HitDS_ = Instantiate(HitDS);
					GameObject IsDamaging_ = Instantiate(IsDamaging);
					if (Btype!="CA") {
						IsDamaging_.transform.localScale= new Vector3(0.9f,0.9f,0.9f);						
					}
					if (Btype=="RF" || Btype=="RF2" || Btype=="CA") {
						HitDS_.GetComponent<DebrieSpawner>().Num=30;	
						HitDS_.GetComponent<DebrieSpawner>().forc=HitDS_.GetComponent<DebrieSpawner>().forc*1.5f;
					}else if(Btype=="GT"){
						HitDS_.GetComponent<DebrieSpawner>().Num=4;	
					}else{
						HitDS_.GetComponent<DebrieSpawner>().Num=10;	
					}
					// Shield debris uses the mirrored angle.
					HitDS_.GetComponent<DebrieSpawner>().EuAngle=-EuAngle;
					HitDS_.gameObject.transform.position = transform.position;
					IsDamaging_.gameObject.transform.position = transform.position;
		
				}
		IsDamage=true;
		IsDead=true;
		// Sets DesT to zero, so the impact handling in Update pools the bullet on the next frame's
		// Invoke.
		DesT=0f;
		}
	}
	private void DiePool(){
		if (Btype=="FR") {
			// Resets FR's grown scale before reuse. Setting ThisDie hands the object to poolEnemy;
			// temp and the collider are re-armed for the next flight.
			transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		}
		temp=true;
		GetComponent<Collider2D>().enabled=true;
		GetComponent<poolEnemy>().ThisDie=true;
	}
}
