/*
 * Carries out skills: other code sets one of the static flags, and on the next Update the matching
 * block plays its sound, spawns objects or changes other scripts, then clears the flag so the
 * skill fires once. The letters A to F group the skills, and the suffix picks the level. Timed
 * follow-ups run through Invoke: c1 to c3 spawn the second C effect, d1 clears the GUI label, and
 * e1 to e3 switch effects off again. Most targets are looked up by name, so objects named tank,
 * Charge, Charge3, Ultimate, MouseFollow and WeaponL1 to WeaponR2 must exist in the scene.
 */
using System;
using UnityEngine;

public class skillManager : MonoBehaviour
{
	public GameObject Target;
	
	//Skill
	public AudioClip N;
	//A
	public static bool A_1;
	/// <summary>
	/// IsHalf shortens the next A_1 shield and is used up by it; Start does not reset it.
	/// </summary>
	public static bool IsHalf;
	public static bool A_2;
	public static bool A_3;
	public AudioClip A;
	public GameObject A_;
	//B
	public static bool B_1;
	public static bool B_2;
	public static bool B_3;
	public GameObject B1;
	public AudioClip B1_;
	public GameObject B2;
	public AudioClip B2_;
	public GameObject B3;
	//C
	public static bool C_1;
	public static bool C_2;
	public static bool C_3;
	public AudioClip C;
	public Vector3[] PosC;
	public GameObject C0;
	public GameObject C1;
	public GameObject C2;
	public GameObject C3;
	//D
	public static bool D_1;
	public static bool D_2;
	public static bool D_3;
	public AudioClip D;
	public GameObject D0;
	//E
	public static bool E_1;
	public static bool E_2;
	public static bool E_3;
	public AudioClip E3_;
	public GameObject E1;
	public GameObject E2;
	//F
	public static bool F_1;
	public static bool F_2;
	public static bool F_3;
	public GameObject F1;
	public GameObject F2;
	public GameObject F3;
	
	// Use this for initialization
	void Start ()
	{
		// Clears every level flag at start, so values left in the statics from a previous scene do
		// not fire.
		A_1 = false;
		A_2 = false;
		A_3 = false;
		B_1 = false;
		B_2 = false;
		B_3 = false;
		C_1 = false;
		C_2 = false;
		C_3 = false;
		D_1 = false;
		D_2 = false;
		D_3 = false;
		E_1 = false;
		E_2 = false;
		E_3 = false;
		F_1 = false;
		F_2 = false;
		F_3 = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A test key for the editor only: a player's build gives no skill for T.
		if(Application.isEditor && Input.GetKeyDown("t"))
		{
			print ("TEST");
			E_3 = true;
		}
		
		
		//A
		if(A_1 == true)
		{
			// A shield that is already up (shutDown false) is not restarted; only the N sound
			// plays.
			if(GameObject.Find ("Charge3").GetComponent<Charge>().shutDown == false)
			{
				GetComponent<AudioSource>().clip = N;
				GetComponent<AudioSource>().Play ();
				A_1 = false;
			}
			else
			{
				GameObject.Find ("Charge3").GetComponent<Charge>().IsReshooting = false;
				// Clearing shutDown makes Charge run its power-up once; it sparks after Timer
				// seconds and shuts down about 2 s later. The int Range gives 15 to 23, so the
				// shield lasts about 17 to 25 s, or about 6 s with IsHalf.
				GameObject.Find ("Charge3").GetComponent<Charge>().shutDown = false;
				if(IsHalf == true)
				{
					GameObject.Find("Charge3").GetComponent<Charge>().Timer = 4.0f;
					IsHalf = false;
				}
				else
				{
					GameObject.Find ("Charge3").GetComponent<Charge>().Timer = UnityEngine.Random.Range(15, 24);
				}
				GetComponent<AudioSource>().clip = A;
				GetComponent<AudioSource>().Play ();
				A_1 = false;
			}
		}
		if(A_2 == true)
		{
			if(GameObject.Find ("Charge3").GetComponent<Charge>().shutDown == false)
			{
				GetComponent<AudioSource>().clip = N;
				GetComponent<AudioSource>().Play ();
				A_2 = false;
			}
			else
			{
				// In the reshooting variant, Random.Range(12, 18) gives 12 to 17 s before the
				// spark.
				GameObject.Find ("Charge3").GetComponent<Charge>().IsReshooting = true;
				GameObject.Find ("Charge3").GetComponent<Charge>().shutDown = false;
				GameObject.Find ("Charge3").GetComponent<Charge>().Timer = UnityEngine.Random.Range(12, 18);
				GetComponent<AudioSource>().clip = A;
				GetComponent<AudioSource>().Play ();
				A_2 = false;
			}
		}
		if(A_3 == true)
		{
			// Refills the battery named Charge to its LifeLimit.
			GameObject.Find ("Charge").GetComponent<Charge>().Life = GameObject.Find ("Charge").GetComponent<Charge>().LifeLimit;
			GetComponent<AudioSource>().clip = A;
			GetComponent<AudioSource>().Play ();
			A_3 = false;
		}
		
		//B
		if(B_1 == true)
		{
			GetComponent<AudioSource>().clip = B1_;
			GetComponent<AudioSource>().Play ();
			GameObject b = Instantiate(B1);
			b.transform.position = GameObject.Find ("tank").transform.position;
			Destroy(b, 1);
			// BZT is set before BZ() runs, so BZ reads the new value; it is put back to 7.5 only
			// after the call.
			UltimateManager.BZT = 3;
			GameObject.Find ("Ultimate").GetComponent<UltimateManager>().BZ();
			UltimateManager.BZT = 7.5f;
			B_1 = false;
		}
		if(B_2 == true)
		{
			GetComponent<AudioSource>().clip = B2_;
			GetComponent<AudioSource>().Play ();
			GameObject a = Instantiate(B2);
			a.transform.position = GameObject.Find ("tank").transform.position;
			Destroy(a, 1);
			// Follows the BZT pattern: ParaDis is 2 only while Paralyse runs and then goes back to
			// 8.
			UltimateManager.ParaDis = 2;
			GameObject.Find ("Ultimate").GetComponent<UltimateManager>().Paralyse();
			UltimateManager.ParaDis = 8;
			B_2 = false;
		}
		if(B_3 == true)
		{
			// The locator goes to the target's x and y with z forced to 0, while B3 keeps the
			// target's z.
			GameObject loc = Instantiate(GameObject.Find ("tank").GetComponent<WeaponManager>().Locator2);
			loc.transform.position = new Vector3(Target.transform.position.x, Target.transform.position.y, 0);
			GameObject B3_ = Instantiate(B3);
			B3_.transform.position = Target.transform.position;
			B_3 = false;
		}
		
		//C
		Vector3 Tan = GameObject.Find("tank").transform.position;
		// PosC[0] is re-rolled every frame within ±0.6 of the tank on x and y, whether or not a C
		// skill fires; PosC needs at least four slots.
		PosC[0] = new Vector3(Tan.x + UnityEngine.Random.Range(-0.6f, 0.6f), Tan.y + UnityEngine.Random.Range(-0.6f, 0.6f), -0.59f);
		if(C_1 == true)
		{
			GetComponent<AudioSource>().clip = C;
			GetComponent<AudioSource>().Play ();
			// Each level copies the roll into its own slot, so the delayed c1 spawns where c0 did
			// even though PosC[0] changes on the next frame.
			PosC[1] = PosC[0];
			GameObject c0 = Instantiate(C0);
			c0.transform.position = PosC[1];
			C_1 = false;
			Invoke("c1", 0.2f);
		}
		if(C_2 == true)
		{
			GetComponent<AudioSource>().clip = C;
			GetComponent<AudioSource>().Play ();
			PosC[2] = PosC[0];
			GameObject c0 = Instantiate(C0);
			c0.transform.position = PosC[2];
			C_2 = false;
			Invoke("c2", 0.2f);
		}
		if(C_3 == true)
		{
			GetComponent<AudioSource>().clip = C;
			GetComponent<AudioSource>().Play ();
			PosC[3] = PosC[0];
			GameObject c0 = Instantiate(C0);
			c0.transform.position = PosC[3];
			C_3 = false;
			Invoke("c3", 0.2f);
		}
		

		//D
		if(D_1 == true)
		{
			GetComponent<AudioSource>().clip = D;
			GetComponent<AudioSource>().Play ();
			GameObject.Find("tank").GetComponent<TankMove>().Life += 300;
			// The label stays shown until d1 empties it 1.5 s later.
			GUImain.A = "GetLife";
			Invoke ("d1", 1.5f);
			D_1 = false;
		}
		if(D_2 == true)
		{
			GetComponent<AudioSource>().clip = D;
			GetComponent<AudioSource>().Play ();
			// IsBullet is set only for a weapon that is fully out, with HN and N both 0. The check
			// reads N before the refill below.
			if(GameObject.Find("WeaponL1").GetComponent<Weapon>().HN == 0 && GameObject.Find("WeaponL1").GetComponent<Weapon>().N == 0)
				{GameObject.Find("WeaponL1").GetComponent<Weapon>().IsBullet = true;}
			if(GameObject.Find("WeaponL2").GetComponent<Weapon>().HN == 0 && GameObject.Find("WeaponL2").GetComponent<Weapon>().N == 0)
				{GameObject.Find("WeaponL2").GetComponent<Weapon>().IsBullet = true;}
			if(GameObject.Find("WeaponR1").GetComponent<Weapon>().HN == 0 && GameObject.Find("WeaponR1").GetComponent<Weapon>().N == 0)
				{GameObject.Find("WeaponR1").GetComponent<Weapon>().IsBullet = true;}
			if(GameObject.Find("WeaponR2").GetComponent<Weapon>().HN == 0 && GameObject.Find("WeaponR2").GetComponent<Weapon>().N == 0)
				{GameObject.Find("WeaponR2").GetComponent<Weapon>().IsBullet = true;}
				
			GameObject.Find("WeaponL1").GetComponent<Weapon>().N  = GameObject.Find("WeaponL1").GetComponent<Weapon>().BNum;
			GameObject.Find("WeaponL2").GetComponent<Weapon>().N  = GameObject.Find("WeaponL2").GetComponent<Weapon>().BNum;
			GameObject.Find("WeaponR1").GetComponent<Weapon>().N  = GameObject.Find("WeaponR1").GetComponent<Weapon>().BNum;
			GameObject.Find("WeaponR2").GetComponent<Weapon>().N  = GameObject.Find("WeaponR2").GetComponent<Weapon>().BNum;
			GUImain.A = "GetArmor";
			Invoke ("d1", 1.5f);
			D_2 = false;
		}
		if(D_3 == true)
		{
			// D_3 reuses the C clip, spawns D0 here and pushes this object's own Rigidbody2D with
			// 30000 along its local up.
			GetComponent<AudioSource>().clip = C;
			GetComponent<AudioSource>().Play ();
			GameObject D_ = Instantiate(D0);
			D_.transform.position = transform.position;
			GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up * 30000);
			D_3 = false;
		}
		
		
		//E
		if(E_1 == true)
		{
			GameObject e1 = Instantiate(E1);
			e1.transform.position = Target.transform.position + new Vector3(0.0f, 0.0f, 0.0f);
			// Parenting to Target makes the effect follow it, and e1 turns the flare off at the
			// same 5 s mark when the object is destroyed.
			e1.transform.parent = Target.transform;
			GameObject.Find("MouseFollow").transform.FindChild("Flare").transform.FindChild("flare 00").GetComponent<EllipsoidParticleEmitter>().emit = true;
			Invoke ("e1", 5);
			Destroy (e1, 5);
			E_1 = false;
		}
		if(E_2 == true)
		{
			GameObject e2 = Instantiate(E2);
			e2.GetComponent<mine>().enabled = false;
			e2.transform.position = Target.transform.position + new Vector3(0.0f, 0.0f, 0.0f);
			e2.transform.parent = Target.transform;
			GameObject.Find("MouseFollow").transform.FindChild("Flare").transform.FindChild("flare 10").GetComponent<EllipsoidParticleEmitter>().emit = true;
			Invoke ("e2", 5);
			Destroy (e2, 5);
			E_2 = false;
		}
		if(E_3 == true)
		{
			GetComponent<AudioSource>().clip = E3_;
			GetComponent<AudioSource>().Play ();
			// Money.IsActivated stays true for 5 s, until e3 clears it together with the tank's
			// flare.
			Money.IsActivated = true;
			GameObject.Find("tank").transform.FindChild("Light").transform.FindChild("flare 11").GetComponent<EllipsoidParticleEmitter>().emit = true;
			Invoke ("e3", 5);
			E_3 = false;
		}
		
		//F
		if(F_1 == true)
		{
			// The F levels only spawn their prefab at this object's position.
			GameObject f1 = Instantiate(F1);
			f1.transform.position = transform.position;
			F_1 = false;
		}
		if(F_2 == true)
		{
			GameObject f2 = Instantiate(F2);
			f2.transform.position = transform.position;
			F_2 = false;
		}
		if(F_3 == true)
		{
			GameObject f3 = Instantiate(F3);
			f3.transform.position = transform.position;
			F_3 = false;
		}
	}
	
	
	void c1()
	{
		GameObject C1_ = Instantiate(C1);
		// Offset by +0.5 on Z, so -0.59 becomes -0.09.
		C1_.transform.position = new Vector3(PosC[1].x , PosC[1].y, PosC[1].z + 0.5f);
	}
	void c2()
	{
		GameObject C1_ = Instantiate(C2);
		C1_.transform.position = new Vector3(PosC[2].x , PosC[2].y, PosC[2].z + 0.5f);
	}
	void c3()
	{
		GameObject C1_ = Instantiate(C3);
		C1_.transform.position = new Vector3(PosC[3].x , PosC[3].y, PosC[3].z + 0.5f);
	}
	
	void d1()
	{
		// Clears the label set by D_1 or D_2; if a second D skill fires within 1.5 s, the first
		// timer clears its label early.
		GUImain.A = string.Empty;
	}
	
	//e
	void e1()
	{
		GameObject.Find("MouseFollow").transform.FindChild("Flare").transform.FindChild("flare 00").GetComponent<EllipsoidParticleEmitter>().emit = false;
	}
	void e2()
	{
		GameObject.Find("MouseFollow").transform.FindChild("Flare").transform.FindChild("flare 10").GetComponent<EllipsoidParticleEmitter>().emit = false;
	}
	void e3()
	{
		Money.IsActivated = false;
		GameObject.Find("tank").transform.FindChild("Light").transform.FindChild("flare 11").GetComponent<EllipsoidParticleEmitter>().emit = false;
	}
}
