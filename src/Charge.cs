/*
 * Runs a battery or shield object frame by frame from flags that other scripts set: powering up,
 * blinking, taking enemy bullet damage, charging, dying and leaving a wreck. A powerful object
 * follows an Invoke chain: power-up schedules spark after Timer, spark raises Turn2, Update
 * schedules die 2 s later, and die sets shutDown, which hides it. Plain batteries track Life
 * instead, and their opacity and collider follow it.
 */
using UnityEngine;

public class Charge : MonoBehaviour {
	public float Life;
	public static float Life_;
	public float LifeLimit;
	public static float LifeLimit_;
	public static bool IsCharging;
	public static float ChargingRate;
	public bool Isdead = true;
	public bool IsDamage;
	public bool IsNotHarm;
	public bool NotLmited;
	public float da;
	public float alpha = 1f;
	public static bool chargeTemp;
	public bool temp;
	public bool shutDown;
	public bool Turn;
	public bool Turn2;
	public bool IsPowerful;
	public bool IsReshooting;
	public GameObject Reshoot;
	public bool IsSpark;
	public float RaTimer;
	public float Timer;
	public GameObject Down;
	public bool IsUltimate;
	public float scal;
	public float sp;
	public bool Invisible;
	public GameObject UI;
	
	// Use this for initialization
	void Start () 
	{
		// Invisible objects are shifted by -2 on Z once, at start.
		if(Invisible == true)
		{
			transform.position = transform.position + new Vector3(0, 0, -2);
		}
		// chargeTemp is static, so this re-arms the one-shot charge for every instance; the first
		// Update that sees IsCharging uses it up.
		chargeTemp = true;
		scal = 0.5f;
		sp = 0.3f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(IsSpark == true && DoorManager.IsSafet == false)
		{
			// Blinks by flipping the renderer every 0.125 s, which gives four on-off cycles a
			// second while the spark flag is set.
			if(RaTimer <= 0)
			{
				RaTimer = 0.125f;
				GetComponent<SpriteRenderer>().enabled = !GetComponent<SpriteRenderer>().enabled;
			}
			RaTimer -= Time.deltaTime;
		}
		// Turn2 is raised by spark(); clearing it here means die is scheduled only once, 2 s
		// later.
		if(Turn2 == true)
		{
			Turn2 = false;
			Invoke("die", 2f);
		}
		
		// Runs on the first frame after shutDown goes false, and setting Turn below stops it from
		// repeating. A powerful object gets a yellow light if reshooting and a blue one otherwise.
		// It also gets a spark after Timer seconds unless NotLmited is set, and its Light child is
		// hidden after 1 s.
		if(shutDown == false && Turn == false)	//UP
		{
			GetComponent<Collider2D>().enabled = true;
			GetComponent<SpriteRenderer>().enabled = true;
			IsSpark = false;
			if(IsPowerful == true)
			{
				IsNotHarm = true;
				if(IsReshooting == true)
				{
					GetComponent<SpriteRenderer>().color = new Color(1, 1, 0, 1);
					transform.FindChild("Light").GetComponent<SpriteRenderer>().color = new Color(1, 1, 0, 1);
					if(NotLmited == false)
					{
						Invoke("spark", Timer);
					}
					
				}
				else
				{
					GetComponent<SpriteRenderer>().color = new Color(0, 0, 1, 1);
					transform.FindChild("Light").GetComponent<SpriteRenderer>().color = new Color(0, 0, 1, 1);
					if(NotLmited == false)
					{
						Invoke("spark", Timer);
					}
				}
				transform.FindChild("Light").GetComponent<SpriteRenderer>().enabled = true;
				Invoke ("shutdown", 1);
			}
			Turn = true;
		}
		else if(shutDown == true && IsPowerful == true)	//DOWN
		{
			// This is the down state for powerful objects: hidden and not collidable. Turn is
			// cleared so that setting shutDown back to false powers the object up again.
			GetComponent<Collider2D>().enabled = false;
			GetComponent<SpriteRenderer>().enabled = false;
			Turn = false;
			IsNotHarm = false;
		}
		
		if(IsUltimate == true)
		{
			// Grows by a shrinking step, 0.5, 0.8, 1.07, 1.31 and so on, because sp falls by 10%
			// each frame; the scale settles near 0.5 + 0.3/0.1 = 3.5.
			scal = scal + sp;
			sp = sp * 0.9f;
			transform.localScale = new Vector3(scal, scal, scal);
		}
		
		// The statics get this frame's values from before charge and damage are applied; with
		// several instances, they hold whichever instance updated last.
		LifeLimit_ = LifeLimit;
		Life_ = Life;
		if(DoorManager.IsActivated == true)
		{
			if(IsPowerful == false)
			{
				Life = 0;	
			}
			if(IsUltimate == true)
			{
				GetComponent<Collider2D>().enabled = false;
				GetComponent<SpriteRenderer>().enabled = false;
			}
		}
		
		if(Isdead == true && IsPowerful == false)
		{
			GetComponent<Collider2D>().enabled = false;
		}
		else if(IsPowerful == false)
		{
			GetComponent<Collider2D>().enabled = true;
		}
		
		if(IsCharging == true && chargeTemp == true)
		{
			Life = Life + ChargingRate;
			chargeTemp = false;
		}
		
		// alpha is the life fraction, and the square root below keeps low life visible; for
		// example 0.25 shows at 0.5 opacity.
		alpha = Life / LifeLimit;
		
		if(IsPowerful == false)
		{
			GetComponent<SpriteRenderer>().color = new Color(0.1f, 1, 0.6f, Mathf.Sqrt(alpha));
		}
		
		if(IsDamage == true)
		{
			// A plain battery loses da and spawns UI, while a powerful one only fades to half
			// alpha until recharge restores it 0.5 s later.
			GetComponent<AudioSource>().Play();
			
			if(IsPowerful == false)
			{
				Life = Life - da;
				Instantiate(UI);
			}
			else
			{
				GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 0.5f);
				Invoke ("recharge", 0.5f);
			}
			IsDamage = false;
		}
		
		if(Life <= 0 && IsPowerful == false)
		{
			Isdead = true;
			Life = 0;
		}
		else if(IsPowerful == false)
		{
			Isdead = false;
			temp = true;
		}
		
		// temp is set again on every frame a plain battery is alive, so it spawns one Down wreck
		// per death.
		if(Isdead == true && temp == true)
		{
			GameObject down_ = Instantiate(Down);
			down_.transform.position = transform.position + new Vector3(0, 0, -0.01f);
			down_.GetComponentInChildren<tk2dSprite>().color = new Color(0.6f, 1f, 0.9f);
			temp = false;
		}
		// The clamp comes last, so a charge that overshoots is cut back within the same frame.
		if(Life >= LifeLimit)
		{
			Life = LifeLimit;
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		// An enemy bullet flags its own hit and hands over its damage. A reshooting shield also
		// fires a pooled Reshoot bullet from its own position, rotated like the incoming bullet
		// and pushed 800 along its local down axis.
		if(other.gameObject.tag == "bulletE")
		{
			other.GetComponent<BulletEnemy>().IsDamage = true;
			da = other.gameObject.GetComponent<BulletEnemy>().Da;
			IsDamage = true;
			if(IsReshooting == true)
			{
				GameObject bullet = GameObject.Find("PoolItem").GetComponent<PoolItem>().GetPool(Reshoot, transform.position);
				bullet.GetComponent<poolEnemy>().ThisBorn = true;
				bullet.GetComponent<Bullet>().ori = other.transform.position;
				bullet.GetComponent<Bullet>().pos = other.transform.position;
				bullet.GetComponent<Bullet>().Hajime();
				bullet.transform.eulerAngles = other.transform.eulerAngles;
				bullet.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.down * 800);
			}
		}
	}
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.tag == "bulletE")
		{
			other.gameObject.GetComponent<BulletEnemy>().IsDamage = true;
			da = other.gameObject.GetComponent<BulletEnemy>().Da;
			IsDamage = true;
			if(IsReshooting == true)
			{
				GameObject bullet = GameObject.Find("PoolItem").GetComponent<PoolItem>().GetPool(Reshoot, transform.position);
				bullet.GetComponent<poolEnemy>().ThisBorn = true;
				bullet.GetComponent<Bullet>().ori = other.transform.position;
				bullet.GetComponent<Bullet>().pos = other.transform.position;
				bullet.GetComponent<Bullet>().Hajime();
				bullet.transform.eulerAngles = other.transform.eulerAngles;
				bullet.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.down * 800);
			}
		}
	}
	
	void shutdown()
	{
		transform.FindChild("Light").GetComponent<SpriteRenderer>().enabled = false;
	}
	void recharge()
	{
		GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 1f);	
	}
	
	void spark()
	{
		IsSpark = true;
		Turn2 = true;
	}
	
	public void die()
	{
		// The wreck is red for reshooting and blue otherwise, with the Ultimate colour overriding
		// both; no wreck spawns while DoorManager.IsSafet is set.
		if(DoorManager.IsSafet == false)
		{
			GameObject down_ = Instantiate(Down);
			down_.transform.position = transform.position + new Vector3(0, 0, -0.01f);
			if(IsReshooting == true)
			{
				down_.GetComponentInChildren<tk2dSprite>().color = new Color(0.9f, 0.2f, 0.2f);
			}
			else
			{
				down_.GetComponentInChildren<tk2dSprite>().color = new Color(0.3f, 0.3f, 1f);
			}
			if(IsUltimate == true)
			{
				down_.GetComponentInChildren<tk2dSprite>().color = new Color(0.15f, 0.7f, 1f);
			}
		}
		
		// Setting shutDown makes the next Update take the down branch, and clearing IsReshooting
		// means a later power-up starts as the plain variant.
		shutDown = true;
		IsReshooting = false;
	}
}
