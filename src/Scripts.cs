/*
 * Three components run each frame and talk to other scripts only through public static fields, so
 * the Update order across scripts decides which frame a flag is seen. FireShake moves its object
 * by a random local offset whose size and decay depend on a mode tag taken from Bullet.BT,
 * spawner.shake or UltimateManager.UltimateShake, and it toggles the Noise and Glitch effects.
 * Generator spins a sprite, choosing its sprite, scale and spin speed from TankManager.TankType
 * and GUI_UpgradeManager.Status1_Level. GrooveSwitchLeft runs once per side: it turns mouse
 * buttons into firing on one of two child Weapon objects, swaps between them by key or when one
 * runs out, and plays reload, switch and empty-click sounds.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireShake : MonoBehaviour {
	
	public float FinalRate;
	public float Rate;
	/// <summary>
	/// Caps T in the MG, MG2 and GT modes, at 1.65, 2 and 6 times this value.
	/// </summary>
	public float N;
	public static int Num;
	public static Vector3 CP;
	public static Vector3 zero = new Vector3(0, 0, -1);
	/// <summary>
	/// T is the shake amplitude factor. It restarts at 0.02 whenever shaking stops, grows in the
	/// MG, MG2 and GT modes, and shrinks toward 0 in the other modes, clamped to the range 0 to
	/// 0.02.
	/// </summary>
	public static float xr, yr, T=0.02f;
	public static float RaTimer;
	public static float RaTimer2;
	bool shake;
	/// <summary>
	/// Gates the spawner-driven shake. In this file it is only ever written false, by Start and by
	/// StopShake.
	/// </summary>
	public static bool shakeT=true;
	/// <summary>
	/// Mode tag that picks which amplitude branch runs below; an empty string is its own mode.
	/// </summary>
	string BT;

	public static bool EnemyEff;
	
	void Start()
	{
		CP = new Vector3(0, 0, 0);
		xr = 0;
		yr = 0;
		RaTimer = 0;
		RaTimer2 = 0;
		T = 0.02f;
		shake = false;
		shakeT = false;
		BT = string.Empty;
		EnemyEff = false;
	}
	
	void Update()
	{
		// Noise turns on at 20 percent life or less, e.g. L 20 and LifeLimit 100 gives 0.2, which
		// enables it.
		if(TankMove.L / TankMove.LifeLimit <= 0.2f){
			(GetComponent("Noise") as MonoBehaviour).enabled = true;
		}else{
			(GetComponent("Noise") as MonoBehaviour).enabled = false;
		}

		if (EnemyEff) {
			(GetComponent("Glitch") as MonoBehaviour).enabled = true;
		} else {
			(GetComponent("Glitch") as MonoBehaviour).enabled = false;
		}
		
		// While Bullet.shake holds, RaTimer2 is refreshed to twice Rate each frame, so the shake
		// lingers after firing stops, e.g. Rate 0.1 keeps it for 0.2 s.
		if(Bullet.shake)
		{ 
			BT = Bullet.BT;
			shake = true;
			RaTimer2 = Rate * 2;
		}
		else
		{
			RaTimer2 -= Time.deltaTime;
			if (RaTimer2 <= 0)
			{
				shake = false;
				RaTimer2 = 0;
			}
		}
		// The stop delay is 15 frames' worth of the current frame time, about 0.24 s at 60 fps. A
		// new Invoke is queued on every frame the condition holds.
		if (spawner.shake && shakeT) 
		{
			BT = string.Empty;
			shake = true;
            Invoke("StopShake", Time.deltaTime * 15);
        }

		// StopShake clears UltimateShake, so this mode lasts about 80 frames, roughly 1.3 s at 60
		// fps.
		if (UltimateManager.UltimateShake) {
			BT = "u";
			shake = true;
			Invoke("StopShake", Time.deltaTime * 80);
		}

		// Only the branch whose tag equals BT changes xr and yr. With any other tag, the last
		// offset is reused.
		if (shake)
		{
			// Random.Range is given its bounds as high then low, which still yields a value
			// between them. T climbs 0.002 per frame, so from 0.02 with N at 1 it reaches the 1.65
			// cap after about 815 frames.
			if (BT == "MG")
			{
				xr = Random.Range(0.275f * T, -0.275f * T);
				yr = Random.Range(0.275f * T, -0.275f * T);
				T += 0.002f;
				if (T >= 1.65f * N) 
				{
					T = 1.65f * N;
				}
			}
			if (BT == "MG2")
			{
                // A new offset is drawn only after RaTimer, set to two frame times, has run out,
                // so this mode jitters at about half the frame rate.
                if(RaTimer <= 0)
                {
                    RaTimer = Time.deltaTime * 2;
                    xr = Random.Range(0.18f * T, -0.18f * T);
	    			yr = Random.Range(0.18f * T, -0.18f * T);

					T += 0.003f;
					if (T >= 2 * N) {
						T = 2 * N;
					}	
				}
				RaTimer -= Time.deltaTime * 1;
			}
			if(BT == "GT")
			{
				xr = Random.Range(0.3f * T, -0.3f * T);
				yr = Random.Range(0.3f * T, -0.3f * T);
				T += 0.001f;
				if(T >= 6 * N)
				{
					T = 6 * N;
				}
			}
			// The decaying modes shrink T each frame, so a burst fades out. The two clamps keep T
			// within 0 to 0.02 even when it arrives larger from a growing mode.
			if (BT == "RF2")
			{
				xr = Random.Range(10f * T, -10f * T);
				yr = Random.Range(10f * T, -10f * T);
				RaTimer = Rate;
				T -= 0.00225f;
				if (T <= 0)
				{
					T = 0;
				}
				if (T >= 0.02f)
				{
					T = 0.02f;
				}
			}
			if (BT == "RF")
			{
				xr = Random.Range(15f * T, -15f * T);
				yr = Random.Range(15f * T, -15f * T);
				RaTimer = Rate;
				T -= 0.00125f;
				if (T <= 0)
				{
					T = 0;
				}
				if (T >= 0.02f)
				{
					T = 0.02f;
				}
			}
			if (BT == "SG")
			{
				xr = Random.Range(25f * T, -25f * T);
				yr = Random.Range(25f * T, -25f * T);
				RaTimer = Rate;
				T -= 0.004f;
				if (T <= 0)
				{
					T = 0;
				}
				if (T >= 0.02f)
				{
					T = 0.02f;
				}
			}
			if (BT == "CA")
			{
				xr = Random.Range(30f * T, -30f * T);
				yr = Random.Range(30f * T, -30f * T);
				T -= 0.007f;
				if (T <= 0)
				{
					T = 0;
				}
				if (T >= 0.02f)
				{
					T = 0.02f;
				}
			}
			// RaTimer is set to two frame times and then reduced by the same amount in the same
			// frame, so it is usually back at zero by the next frame and a new offset is drawn
			// almost every frame. T is only capped here, not changed.
			if (BT == string.Empty)
			{
				if (RaTimer <= 0)
				{
					xr = Random.Range(12f * T, -12f * T);
					yr = Random.Range(12f * T, -12f * T);
					RaTimer =Time.deltaTime * 2;
				}
				if (T >= 0.02f)
				{
					T = 0.02f;
				}
				RaTimer -= Time.deltaTime * 2;
			}
			if (BT == "u") {
				xr = Random.Range(25f * T, -25f * T);
				yr = Random.Range(25f * T, -25f * T);
				T -= 0.0006f;
				if (T <= 0)
				{
					T = 0;
				}
				if (T >= 0.02f)
				{
					T = 0.02f;
				}
			}
			
			// z stays at -1, the same as the rest position, so only x and y move.
			CP = new Vector3(xr*FinalRate, yr*FinalRate, -1);
			transform.localPosition = CP;
		}
		else
		{
			// Resetting T and RaTimer makes the next shake start from the base amplitude and draw
			// an offset at once.
			transform.localPosition = zero;
			T = 0.02f;
			RaTimer = 0;
		}
	}

	/// <summary>
	/// Clears every trigger, so it also ends a Bullet-driven or ultimate shake that is still
	/// running; the next Bullet.shake frame starts it again.
	/// </summary>
	void StopShake()
	{
		shakeT = false;
		shake = false;
		UltimateManager.UltimateShake = false;
	}
}

public class Generator : MonoBehaviour {

	public Sprite G1;
	public Sprite G2;
	public Sprite G3;
	public Sprite G4;
	public float angle;
	public float anglePlus = 4;
	
	/// <summary>
	/// The angle grows by anglePlus degrees per frame, so spin speed follows the frame rate. The
	/// wrap test runs before the increment, so the angle can pass 360 by up to one step.
	/// </summary>
	void Update () {
		transform.eulerAngles = new Vector3(0, 0, angle);

		if(angle >= 360){
			angle = 0;
		}
		angle += anglePlus;

		if (TankManager.TankType == 1) {
			transform.localPosition = new Vector3 (0f, -1.15f, -0.01f);
			// Level 0 sets no scale, so after a higher level the last scale stays in place.
			if (GUI_UpgradeManager.Status1_Level == 0) {
				GetComponent<SpriteRenderer> ().sprite = G1;
				anglePlus = 6;
			}
			if (GUI_UpgradeManager.Status1_Level == 1) {
				transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
				GetComponent<SpriteRenderer> ().sprite = G2;
				anglePlus = 12;
			}
			if (GUI_UpgradeManager.Status1_Level == 2) {
				transform.localScale = new Vector3 (1.35f, 1.35f, 1.35f);
				GetComponent<SpriteRenderer> ().sprite = G3;
				anglePlus = 20f;
			}
			if (GUI_UpgradeManager.Status1_Level == 3) {
				transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
				GetComponent<SpriteRenderer> ().sprite = G4;
				anglePlus = 30;
			}
		}
		// Same level table as type 1, with the tank-type-2 mount position.
		if(TankManager.TankType == 2){
			transform.localPosition = new Vector3(-0.385f, -0.585f, -0.01f);
			if (GUI_UpgradeManager.Status1_Level == 0) {
				GetComponent<SpriteRenderer> ().sprite = G1;
				anglePlus = 6;
			}
			if (GUI_UpgradeManager.Status1_Level == 1) {
				transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
				GetComponent<SpriteRenderer> ().sprite = G2;
				anglePlus = 12;
			}
			if (GUI_UpgradeManager.Status1_Level == 2) {
				transform.localScale = new Vector3 (1.35f, 1.35f, 1.35f);
				GetComponent<SpriteRenderer> ().sprite = G3;
				anglePlus = 20f;
			}
			if (GUI_UpgradeManager.Status1_Level == 3) {
				transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
				GetComponent<SpriteRenderer> ().sprite = G4;
				anglePlus = 30;
			}
		}
		// Type 3 hides both renderers, and nothing here turns them back on.
		if(TankManager.TankType == 3){
			GetComponent<SpriteRenderer>().enabled = false;
			GetComponentInChildren<MeshRenderer>().enabled = false;
		}
	}
}


/// <summary>
/// IsLeft picks the side: the left instance reads the right mouse button and the e key, and the
/// right instance reads the left mouse button and the q key. Each side owns two child weapons, 1
/// and 2, and IsLA or IsRA says which one is active.
/// </summary>
public class GrooveSwitchLeft : MonoBehaviour {

	public bool IsLeft;
	public static bool IsLA = true;
	public static bool IsRA = true;
	public static bool LeftGrooveActive;
	public static bool RightGrooveActive;
	/// <summary>
	/// Cooldown for the empty-click sound, 0.3 s between plays; both sides' branches use it.
	/// </summary>
	public float RaTimer;
	
	public AudioClip reaload;
	public AudioClip switch_;
	public AudioClip bulletOut;
	/// <summary>
	/// Latches so the reload sound plays once after Weapon.ol or Weapon.or turns true; they are not
	/// reset here.
	/// </summary>
	public static bool tl;
	public static bool tr;

	public static bool Reload_L;
	public static bool Reload_R;
	
	void Update(){
		
		if(IsLeft)
		{
			if(Input.GetMouseButton(1))
			{
				LeftGrooveActive = true;
			}
			else
			{
				LeftGrooveActive = false;
			}
		}
		else
		{
			if(Input.GetMouseButton(0))
			{
				RightGrooveActive = true;
			}
			else
			{
				RightGrooveActive = false;
			}
		}
		

		if(IsLeft)
		{
			if (Weapon.ol && !tl) 
			{
				GetComponent<AudioSource>().clip = reaload;
				GetComponent<AudioSource>().Play();
				tl = true;
			}

			// A manual swap is refused while Weapon.RL is set or while the button is held. Each
			// swap plays a GUI animation on the W_R_G pivots.
			if(Input.GetKeyDown("e") && !Weapon.RL && !LeftGrooveActive)
			{
				IsLA = !IsLA;
				GetComponent<AudioSource>().clip = switch_;
				GetComponent<AudioSource>().Play();
				if(IsLA)
				{
					GameObject.Find("W_R_G").transform.FindChild("Pivot").GetComponent<GUI_Animator>().IsPlay = true;
				}
				else
				{
					GameObject.Find("W_R_G").transform.FindChild("Pivot2").GetComponent<GUI_Animator>().IsPlay = true;
				}
			}
		
			if(IsLA)
			{
				// The inactive weapon is forced off every frame, so only one weapon per side can
				// fire.
				transform.FindChild("WeaponL2").GetComponent<Weapon>().IsFire = false;
				
				if(LeftGrooveActive)
				{
					transform.Find("WeaponL1").GetComponent<Weapon>().IsFire = true;

					if(!transform.Find("WeaponL1").GetComponent<Weapon>().IsBullet)
					{
						// An automatic swap happens only when this weapon's N is 0 or below and
						// the other weapon's N is not 0. If both are empty, the indicator shows
						// and the click repeats, e.g. when held at 0, 0.3 and 0.6 s.
						if (transform.FindChild("WeaponL2").GetComponent<Weapon>().N != 0 && (transform.FindChild("WeaponL1").GetComponent<Weapon>().N <= 0))
						{
							IsLA = !IsLA;
							GetComponent<AudioSource>().clip = switch_;
							GetComponent<AudioSource>().Play();
						}
						else
						{
							GameObject.Find("MouseFollow").transform.FindChild("pivot").FindChild("RLRB").GetComponent<MeshRenderer>().enabled = true;

							if (RaTimer <= 0)
							{
								GetComponent<AudioSource>().clip = bulletOut;
								GetComponent<AudioSource>().Play();
								RaTimer = 0.3f;
							}
							RaTimer -= Time.deltaTime;
						}
					}
					else
					{
						GameObject.Find("MouseFollow").transform.FindChild("pivot").FindChild("RLRB").GetComponent<MeshRenderer>().enabled = false;
					}
				}
				else
				{
					// On release, the weapon's own RaTimer keeps counting down and is floored at
					// zero.
					GameObject.Find("MouseFollow").transform.FindChild("pivot").FindChild("RLRB").GetComponent<MeshRenderer>().enabled = false;
					transform.FindChild("WeaponL1").GetComponent<Weapon>().IsFire = false;
					transform.FindChild("WeaponL1").GetComponent<Weapon>().RaTimer -= Time.deltaTime;
					if(transform.FindChild("WeaponL1").GetComponent<Weapon>().RaTimer <= 0)
					{
						transform.FindChild("WeaponL1").GetComponent<Weapon>().RaTimer = 0;
					}
				}

				// A reload request waits until WeaponState.RL is false, then goes to whichever
				// weapon is active and is consumed.
				if(Reload_L && !WeaponState.RL)
				{
					transform.FindChild("WeaponL1").GetComponent<Weapon>().R = true;
					Reload_L = false;
				}
			}
			else
			{
				transform.FindChild("WeaponL1").GetComponent<Weapon>().IsFire = false;
				
				if(LeftGrooveActive)
				{
					transform.FindChild("WeaponL2").GetComponent<Weapon>().IsFire = true;
					
					if(!transform.Find("WeaponL2").GetComponent<Weapon>().IsBullet)
					{
						if (transform.FindChild("WeaponL1").GetComponent<Weapon>().N != 0 && (transform.FindChild("WeaponL2").GetComponent<Weapon>().N <= 0))
						{
							IsLA = !IsLA;
							GetComponent<AudioSource>().clip = switch_;
							GetComponent<AudioSource>().Play();
						}
						else
						{
							GameObject.Find("MouseFollow").transform.FindChild("pivot").FindChild("RLRB").GetComponent<MeshRenderer>().enabled = true;
							if (RaTimer <= 0)
							{
								GetComponent<AudioSource>().clip = bulletOut;
								GetComponent<AudioSource>().Play();
								RaTimer = 0.3f;
							}
							RaTimer -= Time.deltaTime;
						}
					}
					else
					{
						GameObject.Find("MouseFollow").transform.FindChild("pivot").FindChild("RLRB").GetComponent<MeshRenderer>().enabled = false;
					}
				}
				else
				{
					GameObject.Find("MouseFollow").transform.FindChild("pivot").FindChild("RLRB").GetComponent<MeshRenderer>().enabled = false;
					transform.FindChild("WeaponL2").GetComponent<Weapon>().IsFire = false;
					transform.FindChild("WeaponL2").GetComponent<Weapon>().RaTimer -= Time.deltaTime;
					if(transform.FindChild("WeaponL2").GetComponent<Weapon>().RaTimer <= 0)
					{
						transform.FindChild("WeaponL2").GetComponent<Weapon>().RaTimer = 0;
					}
				}
				
				if(Reload_L && !WeaponState.RL)
				{
					transform.FindChild("WeaponL2").GetComponent<Weapon>().R = true;
					Reload_L = false;
				}
			}
		}
		else
		{
			// The right side mirrors the left, using Weapon.or, Weapon.RR, W_L_G, the RLLB
			// indicator and Reload_R.
			if (Weapon.or && !tr)
			{
				GetComponent<AudioSource>().clip = reaload;
				GetComponent<AudioSource>().Play();
				tr = true;
			}

			if(Input.GetKeyDown("q") && !Weapon.RR && !RightGrooveActive)
			{
				IsRA = !IsRA;
				GetComponent<AudioSource>().clip = switch_;
				GetComponent<AudioSource>().Play();
				if(IsRA)
				{
					GameObject.Find("W_L_G").transform.FindChild("Pivot").GetComponent<GUI_Animator>().IsPlay = true;
				}
				else
				{
					GameObject.Find("W_L_G").transform.FindChild("Pivot2").GetComponent<GUI_Animator>().IsPlay = true;
				}
			}
			
			if(IsRA)
			{
				transform.FindChild("WeaponR2").GetComponent<Weapon>().IsFire = false;
				
				if(RightGrooveActive)
				{
					transform.FindChild("WeaponR1").GetComponent<Weapon>().IsFire = true;
					
					if(!transform.Find("WeaponR1").GetComponent<Weapon>().IsBullet)
					{
						// Same swap rule as on the left: swap only if R1 has run out and R2 has
						// not.
						if (transform.FindChild("WeaponR2").GetComponent<Weapon>().N != 0 && (transform.FindChild("WeaponR1").GetComponent<Weapon>().N <= 0))
						{
							IsRA = !IsRA;
							GetComponent<AudioSource>().clip = switch_;
							GetComponent<AudioSource>().Play();
						}
						else
						{
							GameObject.Find("MouseFollow").transform.FindChild("pivot").FindChild("RLLB").GetComponent<MeshRenderer>().enabled = true;

							if (RaTimer <= 0)
							{
								GetComponent<AudioSource>().clip = bulletOut;
								GetComponent<AudioSource>().Play();
								RaTimer = 0.3f;
							}
							RaTimer -= Time.deltaTime;
						}
					}
					else
					{
						GameObject.Find("MouseFollow").transform.FindChild("pivot").FindChild("RLLB").GetComponent<MeshRenderer>().enabled = false;
					}
				}
				else
				{
					GameObject.Find("MouseFollow").transform.FindChild("pivot").FindChild("RLLB").GetComponent<MeshRenderer>().enabled = false;
					transform.FindChild("WeaponR1").GetComponent<Weapon>().IsFire = false;
					transform.FindChild("WeaponR1").GetComponent<Weapon>().RaTimer -= Time.deltaTime;
					if(transform.FindChild("WeaponR1").GetComponent<Weapon>().RaTimer <= 0)
					{
						transform.FindChild("WeaponR1").GetComponent<Weapon>().RaTimer = 0;
					}
				}
				
				// A pending Reload_R is applied only when WeaponState.RR is false.
				if(Reload_R && !WeaponState.RR)
				{
					transform.FindChild("WeaponR1").GetComponent<Weapon>().R = true;
					Reload_R = false;
				}
			}
			else
			{
				transform.FindChild("WeaponR1").GetComponent<Weapon>().IsFire = false;
				
				if(RightGrooveActive)
				{
					transform.FindChild("WeaponR2").GetComponent<Weapon>().IsFire = true;

					if(!transform.Find("WeaponR2").GetComponent<Weapon>().IsBullet)
					{
						if (transform.FindChild("WeaponR1").GetComponent<Weapon>().N != 0 && (transform.FindChild("WeaponR2").GetComponent<Weapon>().N <= 0))
						{
							IsRA = !IsRA;
							GetComponent<AudioSource>().clip = switch_;
							GetComponent<AudioSource>().Play();
						}
						else
						{
							GameObject.Find("MouseFollow").transform.FindChild("pivot").FindChild("RLLB").GetComponent<MeshRenderer>().enabled = true;

							if (RaTimer <= 0)
							{
								GetComponent<AudioSource>().clip = bulletOut;
								GetComponent<AudioSource>().Play();
								RaTimer = 0.3f;
							}
							RaTimer -= Time.deltaTime;
						}
					}
					else
					{
						GameObject.Find("MouseFollow").transform.FindChild("pivot").FindChild("RLLB").GetComponent<MeshRenderer>().enabled = false;
					}
				}
				else
				{
					GameObject.Find("MouseFollow").transform.FindChild("pivot").FindChild("RLLB").GetComponent<MeshRenderer>().enabled = false;
					transform.FindChild("WeaponR2").GetComponent<Weapon>().IsFire = false;
					transform.FindChild("WeaponR2").GetComponent<Weapon>().RaTimer -= Time.deltaTime;
					if(transform.FindChild("WeaponR2").GetComponent<Weapon>().RaTimer <= 0)
					{
						transform.FindChild("WeaponR2").GetComponent<Weapon>().RaTimer = 0;
					}
				}
				
				if(Reload_R && !WeaponState.RR)
				{
					transform.FindChild("WeaponR2").GetComponent<Weapon>().R = true;
					Reload_R = false;
				}
			}
		}

		
	}
}
