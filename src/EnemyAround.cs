/*
 * Runs one ranged enemy that keeps a middle distance from the nearest "player"-tagged object.
 * Beyond Range it faces the target and dashes in every Rate seconds. Within 40% of Range it backs
 * away. In between it turns its lights on, strafes and fires pooled bullets. Collision callbacks
 * only add to a pending damage total, da. Update applies that total, flashes the sprite red, and
 * on zero life schedules Die. Die spawns the explosion, debris and money, then hands the object
 * back to its pool. Paralysis temporarily zeroes speed and stretches the fire interval, and the
 * saved values are restored by a delayed call.
 */
using UnityEngine;

public class EnemyAround : MonoBehaviour {



	public float Life;
	public float LifeLimit;
	public float accuracy;
	public float Espeed;
	
	public float Rate;
	public float RateF;
	public float Range;
	public GameObject projectile;
	public bool IsFire;

	public GameObject Expl;

	
	public float FR;
	public int ShotNum;
	public bool IsShiled;
	
	public float MoneyNum;
	public GameObject Money;
	
	public bool IsHide;
	public float T;
	public bool _state;
	public float Alph;
	
	
	
	
	
	
	/// <summary>
	/// Seconds left until the next dash. It counts down only while the enemy is beyond Range.
	/// </summary>
	public float RaTimer;
	/// <summary>
	/// Seconds left until the next volley. It counts down only in the firing band and is read by
	/// EnemyAnimation to pick clips.
	/// </summary>
	public float RaTimerF;
	
	
	public bool addforce;
	public float angle;
	public float Ac;
	
	public bool Isdead;
	
	public bool IsDamage;
	
	public bool IsDamagetemp;
	public float da;
	
	public GameObject Player;
	public GameObject ClosestTarget;
	public float distance;
	public bool LightOn;
	
	/// <summary>
	/// Starting life, captured in Start. It is the denominator of Ct, the remaining-health ratio
	/// (0..1) that both scripts use for tinting.
	/// </summary>
	public float C;
	public float Ct;

	public AudioClip DieSound1;
	public AudioClip DieSound2;
	public AudioClip DieSound3;
	public bool DieTemp;

	public GameObject Debries;
	public bool DontDebries;
	
	public bool IsParalised;
	public float Estemp;
	public float RateT;
	public GameObject paraLy;
	public bool CanBeParalised;

	// Use this for initialization
	void Start () {
		CanBeParalised = true;
		RaTimerF = RateF;
		C = Life;
		LifeLimit = Life;
		// Integer Random.Range excludes its upper bound, so a is 1, 2 or 3 and exactly one death
		// clip is chosen. Die copies that clip to the explosion it spawns.
		int a = Random.Range(1,4);		
		if(a == 1)
		{
			GetComponent<AudioSource>().clip = DieSound1;
		}
		if(a == 2)
		{
			GetComponent<AudioSource>().clip = DieSound2;
			
		}
		if(a == 3)
		{
			GetComponent<AudioSource>().clip = DieSound3;
			
		}
	}

	/// <summary>
	/// Ends paralysis: restores the fire interval and speed saved when it began, and allows the
	/// enemy to be paralysed again.
	/// </summary>
	void ReS()
	{
		RateF = RateT;
		Espeed = Estemp;
		CanBeParalised = true;
	}
	
	void Update () {

		// CanBeParalised stays false until ReS runs, so hits during a paralysis do not save the
		// already zeroed speed over the real one.
		if(IsParalised && CanBeParalised)
		{
			RateT = RateF;
			Estemp = Espeed;
			IsParalised = false;
			CanBeParalised = false;
			Espeed = 0;
			// The fire interval becomes the paralysis length, and the timer is reloaded with it,
			// so no volley fires before ReS restores RateF.
			RateF = UltimateManager.ParalyT;
			RaTimerF = RateF;
			Invoke("ReS",UltimateManager.ParalyT);
			GameObject A = Instantiate(paraLy);
			A.transform.position = transform.position + new Vector3(0,0,-0.1f);
			// Parenting makes the paralysis effect follow the enemy. It is destroyed after the
			// same duration that ReS waits.
			A.transform.parent = transform;
			Destroy(A,UltimateManager.ParalyT);

		}

		#region Hide
		if(IsHide)
		{
			// Fading begins once 0.2 s has passed. _state is never cleared here afterwards, so
			// from then on Alph changes by 0.03 per frame, held between 0 and 1.2.
			T += Time.deltaTime;
			if(T > 0.2f)
			{
				_state = true;
				T = 0;
			}
			
			if(_state)
			{
				Alph -= 0.03f;
			}
			if(Alph <= 0)
			{
				Alph = 0;
			}
		}
		else
		{
			T += Time.deltaTime;
			if(T > 0.2f)
			{
				_state = true;
				T = 0;
			}
			
			if(_state)
			{
				Alph += 0.03f;
			}
			if(Alph >= 1.2f)
			{
				Alph = 1.2f;
			}
		}
		#endregion

		// Ct is floored at 0 because overkill damage can push Life below zero.
		Ct = Life/C;
		if(Ct < 0)
		{
			Ct = 0;
		}
		if(IsDamagetemp)
		{
			transform.GetComponent<SpriteRenderer>().color = new Color(1,0,0,1);
		}
		else
		{
			transform.GetComponent<SpriteRenderer>().color = new Color(0.5f+Mathf.Sqrt(Ct)*0.5f,
			                                                           Mathf.Sqrt(Ct),
			                                                           Mathf.Sqrt(Ct),1);
			
		}

		if(LightOn)
		{
			transform.FindChild("Light").FindChild("Sphere").GetComponentInChildren<MeshRenderer>().enabled = true;
			transform.FindChild("Light").FindChild("Sphere (1)").GetComponentInChildren<MeshRenderer>().enabled = true;
			transform.FindChild("Light").FindChild("Sphere (2)").GetComponentInChildren<MeshRenderer>().enabled = true;
			transform.FindChild("Light").FindChild("Sphere (3)").GetComponentInChildren<MeshRenderer>().enabled = true;
		}
		else
		{
			transform.FindChild("Light").FindChild("Sphere").GetComponentInChildren<MeshRenderer>().enabled = false;
			transform.FindChild("Light").FindChild("Sphere (1)").GetComponentInChildren<MeshRenderer>().enabled = false;
			transform.FindChild("Light").FindChild("Sphere (2)").GetComponentInChildren<MeshRenderer>().enabled = false;
			transform.FindChild("Light").FindChild("Sphere (3)").GetComponentInChildren<MeshRenderer>().enabled = false;
		}
		FindClosestTarget();
		Player = ClosestTarget;
		// Only the x and y difference counts toward distance, so depth offsets do not change the
		// range band.
		Vector3 c = Player.transform.position-this.gameObject.transform.position;
		distance = Mathf.Sqrt(c.x*c.x+c.y*c.y);
		
		if(distance >= Range)
		{
			LightOn = false;
			if (RaTimer <= 0) {
				RaTimer = Rate;
				// Atan only spans ±90°, so 180° is added when the target is to the left to recover
				// the full direction. For c = (-1, 1): atan gives -45, plus 180 gives 135. The -90
				// below turns the sprite's up axis toward the target, here 45°.
				angle = Mathf.Atan(c.y / c.x) / Mathf.PI * 180f;
				if (c.x < 0) {
					angle = 180f + angle;
				}
				Ac = Random.Range(-accuracy,accuracy);
				//部首の向き補正
				this.gameObject.transform.eulerAngles = new Vector3 (0, 0, angle-90f+Ac);
				GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up * Espeed);
				
			}
			RaTimer -= Time.deltaTime;
		}
		else if(distance <= 0.4f*Range)
		{
			if(!IsHide)
			{
				// Local down is away from the target while the enemy faces it. A hidden enemy
				// retreats faster, with 1/10 of Espeed instead of 1/15.
				GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.down * Espeed/15);
			}
			else
			{
				GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.down * Espeed/10);
			}
		}
		else
		{
			LightOn = true;
			LightOn = true;
			angle = Mathf.Atan(c.y / c.x) / Mathf.PI * 180f;
			if (c.x < 0) {
				angle = 180f + angle;
			}
			this.gameObject.transform.eulerAngles = new Vector3 (0, 0, angle-90f);
			
			// Repeats the facing calculation above with the same inputs, so the result is
			// unchanged.
			angle = Mathf.Atan(c.y / c.x) / Mathf.PI * 180f;
			if (c.x < 0) {
				angle = 180f + angle;
			}
			this.gameObject.transform.eulerAngles = new Vector3 (0, 0, angle-90f);
			
			if(!IsHide)
			{
				// Pushes sideways and forward at once, so the enemy circles while it closes in. A
				// hidden enemy strafes three times as hard.
				GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.left * Espeed/15);
				GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up * Espeed/15);
			}
			else
			{
				GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.left * Espeed/5);
				GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up * Espeed/10);
			}
			
			
			if(!IsShiled)
			{
				if (RaTimerF <= 0) {
					RaTimerF = RateF;
					for(int i = 0; i < ShotNum; i++)
					{
						
						// Bullets come from the PoolItem object's pool, not from Instantiate. ori
						// and Hajime set each bullet up before it is aimed and launched.
						GameObject A = GameObject.Find("PoolItem").GetComponent<PoolItem>().GetPool(projectile, this.transform.position);
						if(A.GetComponent<poolEnemy>() != null)
						{
							A.GetComponent<poolEnemy>().ThisBorn = true;
						}
						A.GetComponent<BulletEnemy>().ori = transform.position;
						A.GetComponent<BulletEnemy>().Hajime();
						// ShotNum is an int, so the spread is an integer in [-ShotNum, ShotNum-1]
						// degrees. For example, 3 shots spread from -3° to 2°.
						A.transform.eulerAngles = new Vector3 (0, 0, angle-90f + Random.Range(-ShotNum,ShotNum));
						A.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up * FR);
						
						
					}
				}
				RaTimerF -= Time.deltaTime;
			}
		}

		
		if(IsDamage)
		{
			// Damage from every hit since the last frame is applied at once, then cleared. The red
			// flash ends after about ten frames' worth of time.
			Life = Life - da;
			da = 0;
			IsDamage = false;
			IsDamagetemp = true;
			Invoke("cancle",10*Time.deltaTime);
		}
		
		if(Life <= 0)
		{
			
			// DieTemp ensures Die is scheduled once. The 0.6 s delay lets the explosion animation
			// play on the enemy first.
			if(!DieTemp)
			{
				DieTemp = true;
				Invoke("Die",0.6f);
				transform.FindChild("ExplodeEnemy1").FindChild("pivot").GetComponent<tk2dSpriteAnimator>().Play("ExplosionEnemy1");
			}
		}
		// While MainManager.turn is set, every enemy of this kind is killed on its next Update.
		if(MainManager.turn)
		{
			Life = 0;
		}
		
		
		
	}
	
	void cancle()
	{
		IsDamagetemp = false;
		
	}
	
	
	
	public void Die()
	{
		
		
		Isdead = true;
		
		GameObject A = Instantiate(Expl);
		A.transform.localScale = transform.transform.localScale;
		A.GetComponent<AudioSource>().clip = this.GetComponent<AudioSource>().clip;
		A.GetComponent<AudioSource>().Play();
		A.transform.position = this.transform.position;
		if(Expl.name == "ExplodeEnemy1")
		{
			A.transform.FindChild("pivot").GetComponent<tk2dSpriteAnimator>().PlayFromFrame(15);
		}
		A.transform.FindChild("pivot").GetComponent<tk2dSpriteAnimator>().Play("ExplosionEnemy1");
		Isdead = false;
		if(!DontDebries)
		{
			DebriesBorn();
		}
		MoneyBorn();
		// The pool reclaims the object through ThisDie. The enemy count and kill tally are
		// adjusted once per death.
		GetComponent<poolEnemy>().ThisDie = true;
		EnemyManager.EneNum--;
		GameOver.EnemyKill++;
	}

	void DebriesBorn()
	{
		GameObject A = Instantiate(Debries);
		A.transform.position = this.transform.position;
	}
	/// <summary>
	/// Explosion damage is added when the enemy leaves the explosion trigger, not when it enters.
	/// </summary>
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.gameObject.tag == "Explosion")
		{
			da = da + other.gameObject.GetComponent<Explosion>().Da;
			IsDamage = true;
			
		}
		
		
		
	}
	void OnCollisionEnter2D(Collision2D other)
	{
		
		if(other.gameObject.tag == "bullet")
		{
			// A bullet without bulletProbe is expected to carry a Bullet component for its damage
			// value.
			if(other.gameObject.GetComponent<bulletProbe>() == null)
			{
				da = da + other.gameObject.GetComponent<Bullet>().Da;
			}
			else
			{
				da = da + other.gameObject.GetComponent<bulletProbe>().Da;
			}
			IsDamage = true;
			
		}
		
	}
	
	
	void OnTriggerEnter2D(Collider2D other)
	{
		
		if(other.gameObject.tag == "bullet")
		{
			if(other.gameObject.GetComponent<bulletProbe>() == null)
			{
				da = da + other.gameObject.GetComponent<Bullet>().Da;
			}
			else
			{
				da = da + other.gameObject.GetComponent<bulletProbe>().Da;
			}
			
			IsDamage = true;
			
			
		}
		
		
		
		
		
		
	}

	void MoneyBorn()
	{
		
		GameObject A;
		// With MoneyNum 1, one coin drops in place. With 2 or more, the loop spawns MoneyNum-1
		// coins flung in random directions, for example 2 coins for MoneyNum 3. Values below 1
		// drop none.
		if(MoneyNum == 1)
		{
			
			A = Instantiate(Money);
			A.transform.position = this.transform.position;
		}
		
		
		for(int i = 2; i<= MoneyNum; i++)
		{
			A = Instantiate(Money);
			// This reuses the shared angle field. Update recomputes it before it is used again.
			angle = Random.Range(-180,180);
			
			//部首の向き補正
			A.transform.eulerAngles = new Vector3 (0, 0, angle);
			A.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up * 10f);
			
			
			A.transform.position = this.transform.position;
		}
		
		
	}

	
	/// <summary>
	/// Compares squared distances, which gives the same order as real distances without a square
	/// root. If no target exists, ClosestTarget keeps its previous value.
	/// </summary>
	GameObject FindClosestTarget()
	{
		GameObject[] targets;
		targets = GameObject.FindGameObjectsWithTag("player");
		
		float minDis = Mathf.Infinity;
		Vector3 position = transform.position;
		
		foreach(GameObject target in targets) {
			Vector3 diff = target.transform.position - position;
			float curDis = diff.sqrMagnitude;
			if(curDis < minDis) {
				ClosestTarget = target;
				minDis = curDis;
			}
		}
		return ClosestTarget;
	}
	
}
