using UnityEngine;

/// <summary>
/// Bullet behaviour for player and turret shots: plain bullets die on first hit or at range, flame
/// bullets grow and fade over distance4.
/// </summary>
public class bulletProbe : MonoBehaviour {

	public float range = 4f;	// Calibre of Bullet, max Range.
	public bool IsFire = false;	// True when the bullet is jinae(flames).
	public GameObject IsDamaging;	// Set damage which occured on the target.
	public string Btype;	// Primary Weapon / Specific Weapon

	public float Damage = 0f;	// Damage
	public bool IsDamage = false;	// True when enemy get damage from Bullet. (Specially For Cannon)

	public bool IsDamaget = false;	// Set it OFF when enemy get damage from Bullet. (Specially For Cannon)

	public Vector3 ori;			// Cannon's Pos
	public Vector3 pos;			// Current Bullet Pos.
	public Vector3 dis2;		// (Pos) minus (Distance)
	public Vector3 Tar;			// ???
	public float Da = 0f;		// Damage - Randm.
	public float distance2 = 0f;	// sqrt(dis2.x, dis2.y)

	public float distance4 = 1f;	// When probe get close, bullet's specification changes. (Specially For Cannon)
	public bool temp = true;
	
	/// <summary>
	/// Static, so every bullet writes the same flag; the last bullet to start, hit or expire
	/// decides its value.
	/// </summary>
	public static bool shake;	// When crash bullet, turn off Camera.
	public static string BT;
	public static float DesT;

	public float shotNum;

	// So Many SoundEffect YO!!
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
	public AudioClip Fire;

	// HA~DA~MA!
	public GameObject hole;	// When bullet get to range, make hole and smoke.
	public GameObject HitD;	// When crash enemyShiled, make effect at the point.
	// \HA~DA~MA!

	// Make Random SoundEffect.
	void Start(){
		shake = true;
		BT = Btype;
		
		distance2 = 0f;
		distance4 = 1f;

		// Random.Range with ints excludes the upper bound, so this picks 1 or 2 and the last case
		// below never falls through.
		int groundPick = Random.Range(1, 3);
		if(groundPick == 1){FireSoundOnGround = FireSound3;}
		if(groundPick == 2){FireSoundOnGround = FireSound4;}
		
		int enemyPick = Random.Range(1, 3);
		if(enemyPick == 1){FireSoundOnEnemy = FireSound1;}
		if(enemyPick == 2){FireSoundOnEnemy = FireSound2;}
		
		// Upper bound 4 gives 1, 2 or 3, one per floor sound.
		int floorPick = Random.Range(1, 4);
		if(floorPick == 1){FireSoundOnFloor = FireSound5;}
		if(floorPick == 2){FireSoundOnFloor = FireSound6;}
		if(floorPick == 3){FireSoundOnFloor = FireSound7;}

		Hajime ();
	}

	// 2bak
	public void Hajime(){
		// Integer range -5..4, so base damage 20 gives a hit between 15 and 24.
		Da = Damage + Random.Range(-5,5);
		Invoke("StartSound",0.04f);
		GetComponent<SpriteRenderer>().enabled = true;
		Invoke ("StartTrail",0.1f);
		// Collider stays off until StartTrail, so a shot cannot hit its own shooter in the first
		// 0.1 seconds.
		GetComponent<Collider2D>().enabled = false;
		IsDamaget = false;
		IsDamage = false;
		// Re-arms the one-time death branch in Update, so a reused bullet can die again.
		temp = true;
		if (IsFire) {
			shake = false;
			// Only flame shots record their origin here; plain shots keep whatever ori already
			// holds, and range is measured from it.
			ori = transform.position;
			// Flame damage is fixed at 50 and ignores Damage and the random spread.
			Da = 50f;
		}
	}

	void StartTrail(){
		// If the bullet already died within 0.1 seconds, the trail stays hidden, but the collider
		// is still switched back on.
		if (!IsDamaget) {
			if (!IsFire) {
				GetComponent<TrailRenderer>().enabled = true;
			}
		}
		GetComponent<Collider2D>().enabled = true;
	}
	
	// FA~YE!
	void StartSound(){
		// Volley shots after the first play quieter; the volume stays lowered on this source
		// afterwards.
		if (shotNum > 1) {
			GetComponent<AudioSource>().volume = 0.05f;
			GetComponent<AudioSource>().Play();
		} else {
			GetComponent<AudioSource>().Play();
		}
	}
	
	// Hear it Real Fire!
	void Update () {
		pos = transform.position;
		dis2 = pos - ori;
		// Distance only in the XY plane; z is ignored, so 3-4-0 gives 5.
		distance2 = Mathf.Sqrt (dis2.x * dis2.x + dis2.y * dis2.y);

		// Since Bullet's Range option does not work, I make it myself!
		if (distance2 >= range && temp) {
			shake = false;
			GetComponent<SpriteRenderer>().enabled = false;
			GetComponent<TrailRenderer>().enabled = false;

			if(!IsFire){
				// When do not hit enemy and Bullet is not Cannon's one, make hole and smoking point and make sound.
				GameObject clone = Instantiate(hole);
				clone.gameObject.transform.position = transform.position;
				clone.gameObject.transform.localScale = new Vector3(Random.Range(0.02f, 0.12f), Random.Range(0.02f, 0.12f), Random.Range(0.02f, 0.12f));
				clone.GetComponent<AudioSource>().clip = FireSoundOnFloor;
				clone.GetComponent<AudioSource>().volume = 0.2f;
				clone.GetComponent<AudioSource>().Play();
			}
			// Reaching range goes through the same death path as a hit.
			IsDamage = true;
		}
		
		// When Bullet hit enemy or wanna damaged, It makes damaging effect! why that damaging is on this script...
		if (IsDamage && !IsFire && temp) {
			// temp makes this branch run once per Hajime call, even if IsDamage is set again by
			// later collisions.
			temp = false;
			shake = false;
			Die ();	// Die
			GameObject clone = Instantiate(IsDamaging);
			clone.gameObject.transform.position = transform.position;

			// Never damaging again! (Specially For Cannon)
			IsDamage = false;
			IsDamaget = true;
		}

		if (IsFire) {
			// When Bullet is Cannon's ones, Do the job below.

			pos = gameObject.transform.position;

			// Whne Bullet strike Object directly, automatically reverse back!
			if (pos.magnitude <= 0.03f) {
				// Near the world origin the flame counts as back at its start, so distance2 reads
				// 0 and the flame shows at full size again.
				pos = ori;	// ROCK AND ROLL!
			}

			// Calculating Distance.
			dis2 = pos - ori;
			distance2 = Mathf.Sqrt (dis2.x * dis2.x + dis2.y * dis2.y);

			// Make Alpha Value -> 0 For "Softer Becoming Invisible"
			GetComponent<SpriteRenderer>().color = new Color(1, 1 - distance2 / distance4, 1 - distance2 / distance4, 1 - distance2 / distance4);

			// Become Bigger...at once!!
			transform.localScale = new Vector3(distance2 / distance4 * 7.5f, distance2 / distance4 * 7.5f, distance2 / distance4 * 7.5f);

			// Make the Flame invisible when flame is over.
			if(1 - distance2 / distance4 <= 0f && temp){
				temp = false;
				shake = false;
				GetComponent<SpriteRenderer>().enabled = false;
				GetComponent<CircleCollider2D>().enabled = false;
				GetComponent<TrailRenderer>().enabled = false;
				Die ();		// Die 20XX
			}
		}
	}
	
	// I hit gameObject.
	void OnCollisionEnter2D(Collision2D other){
		// Flame shots still set IsDamage on enemies, but Update only acts on it for plain shots.
		if (other.gameObject.tag == "enemy") {
			// I hit enemy. (Cannon not included)
			if(!IsFire){
				GameObject clone = Instantiate(IsDamaging);
				clone.transform.position = transform.position;
				
				// But not hit enemy shiled...
				if(other.gameObject.GetComponent<EnemyShiled>() == null){
					clone.GetComponent<AudioSource>().clip = FireSoundOnEnemy;
					clone.GetComponent<AudioSource>().volume = 0.35f;
					clone.GetComponent<AudioSource>().Play ();
					
					GameObject clone2 = Instantiate(HitD);
					clone2.gameObject.transform.position = transform.position;
				}
			}
			shake = false;
			IsDamage = true;
		}else if(other.gameObject.tag != "bullet" && !IsFire){
			// Other than that, Make some SoundEffect and Smoking point!
			GameObject clone = Instantiate(IsDamaging);
			clone.transform.position = transform.position;
			clone.GetComponent<AudioSource>().clip = FireSoundOnGround;
			clone.GetComponent<AudioSource>().volume = 0.25f;
			clone.GetComponent<AudioSource>().Play ();
			IsDamage = true;
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "enemy" && !IsFire) {
			GameObject clone = Instantiate(IsDamaging);
			clone.transform.position = transform.position;
			shake = false;
			IsDamage = true;
		}
	}

	// Gimme RIP
	void Die(){
		// Hides the bullet instead of destroying it, so a pooled object can be restarted with
		// Hajime.
		IsDamaget = true;	// i can not damages you!
		GetComponent<SpriteRenderer>().enabled = false;
		GetComponent<TrailRenderer>().enabled = false;
		GetComponent<Collider2D>().enabled = false;

		// LaserShot of Kill Me Please does not works (moves casually if enemy die for some reason), So I alert it to control.
		if(GetComponent<poolEnemy>() != null){
			GetComponent<poolEnemy>().ThisDie = true;
		}
	}
}
