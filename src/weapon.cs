/*
 * Aims at `target` each frame and, while `IsFire` and `IsBullet` are both true, spawns projectiles
 * on a cooldown in a pattern chosen by `BulletType`, taking one round from the magazine count `N`
 * per trigger. When `N` runs out and spare magazines remain in `HN`, a timed `Invoke` of `ReloadL`
 * or `ReloadR` refills firing after `ReloadTime * ReloadTimePlusrate`. Reload status is shared
 * through static flags read by `CountDown` and `GrooveSwitchLeft`, so all instances see the same
 * left and right values. `Start` schedules `LoadStart` 0.1 s later to load `N` and `HN` from
 * `BNum` and `BHolderNum`.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
	public bool IsLeft;

	public string WeaponType;

	public GameObject projectile;

	public GameObject Openfire;

	public GameObject Case;

	public float accuracy;

	public float accuracyPlusRate;

	public float Bspeed;

	public float BNum;

	public float BNumPlusrate;

	public float BHolderNum;

	public float BHolderNumPlusrate;

	public string BulletType;

	public float Rate;

	public float ShotNum;

	public float ShotNumPlusrate;

	public float RatePlusrate = 1f;

	public float ReloadTime;

	public float ReloadTimePlusrate = 1f;

	public AudioClip FireSound;

	public float Ac;

	public float Act;

	public float At;

	public static Vector3 point;

	public static Vector3 velocity;

	public static bool ol;

	public static bool or;

	public bool R;

	public float RaTimer;

	public static float BST;

	public bool IsFire;

	public static bool IF;

	public static bool IB;

	public static bool A;

	public static bool ReloadingLeft;

	public static bool ReloadingRight;

	public float N;

	public float HN;

	public static bool RL;

	public static bool RR;

	public float Cspeed;

	public static bool TransDataTo;

	public static bool TransDataFrom = true;

	public Transform target;

	public float TarDistance;

	public static float angle;

	public static Vector3 Ang;

	public Vector3 Tar;

	public Vector3 Tan;

	public bool Wt;

	public bool IsBullet = true;

	public static float plusNum;

	private void Start()
	{
		// Placeholder counts that keep the empty-magazine check from firing before `LoadStart`
		// replaces them with the configured values.
		N = 128f;
		HN = 128f;
		RL = false;
		RR = false;
		ReloadingLeft = false;
		ReloadingRight = false;
		Invoke("LoadStart", 0.1f);
		plusNum = 0f;
		At = 0f;
		ShotNumPlusrate = 1f;
	}
	private void Update()
	{
		TarDistance = BatteryLook.MoveSpeed / 12f;
		Ang = target.position - transform.position;
		// `Atan` only returns -90..90 degrees, so a negative x is shifted by 180 to cover the full
		// circle; for Ang = (-1, 1), atan gives -45 and the result is 135.
		angle = Mathf.Atan(Ang.y / Ang.x) / Mathf.PI * 180f;
		if (Ang.x < 0f)
		{
			angle = 180f + angle;
		}
		if (IsFire && IsBullet)
		{
			if (BulletType == "MG" || BulletType == "MG2" || BulletType == "RF" || BulletType == "RF2" || BulletType == "GT")
			{
				if (RaTimer <= 0f)
				{
					GetComponent<AudioSource>().Play();
					// The cooldown only counts down while firing is allowed, so it pauses while
					// reloading or not firing.
					RaTimer = Rate * RatePlusrate;
					GameObject bullet = GameObject.Find("PoolItem").GetComponent<PoolItem>().GetPool(projectile, transform.position);
					bullet.GetComponent<poolEnemy>().ThisBorn = true;
					bullet.GetComponent<Bullet>().Hajime();
					GameOver.BulletShot++;
					// This sets the spread bound in degrees; accuracy 2, accuracyPlusRate 1 and
					// Rate 0.1 give 2 + 0.5 = 2.5 (MG2 gives 3).
					Ac = accuracy + accuracyPlusRate * Rate * 5f;
					if (BulletType == "MG2")
					{
						Ac = accuracy + accuracyPlusRate * Rate * 10f;
					}
					// `At` does a bounded random walk. Each step is Ac/18 to Ac in size and keeps
					// the sign of the previous step until `At` passes ±Ac, then turns back, so the
					// aim swings around the centre line.
					if (Act >= 0f)
					{
						if (At <= Ac)
						{
							Act = Random.Range(Ac / 18f, Ac);
						}
						else
						{
							Act = Random.Range(-Ac, -Ac / 18f);
						}
					}
					else if (At >= -Ac)
					{
						Act = Random.Range(-Ac, -Ac / 18f);
					}
					else
					{
						Act = Random.Range(Ac / 18f, Ac);
					}
					At += Act;
					// `At` is cleared after the walk step but before it is used, so rifle shots
					// have no drift at all.
					if (BulletType == "RF" || BulletType == "RF2")
					{
						At = 0f;
					}
					if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
					{
						At = 0f;
					}
					// Force is applied along local down. Turning local down by angle + 90 points
					// it exactly along `angle`, toward the target.
					bullet.transform.eulerAngles = new Vector3(0f, 0f, angle + 90f + At);
					bullet.GetComponent<Bullet>().EuAngle = new Vector3(0f, 0f, angle + 90f + At);
					bullet.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.down * Bspeed / 2f);
					N -= 1f;
					GameObject flash = Instantiate(Openfire);
					flash.transform.eulerAngles = new Vector3(0f, 0f, angle + 180f);
					flash.transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
					Cspeed = Random.Range(50, 100);
					GameObject casing = Instantiate(Case);
					casing.transform.position = transform.position;
					casing.transform.eulerAngles = new Vector3(0f, 0f, angle + 120f + 2f * Ac);
					casing.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up * Cspeed);
				}
				RaTimer -= Time.deltaTime;
			}
			if (BulletType == "SG" || BulletType == "CA")
			{
				if (RaTimer <= 0f)
				{
					GetComponent<AudioSource>().Play();
					RaTimer = Rate * RatePlusrate;
					// Every pellet in the volley gets its own spread and speed, but the whole
					// volley uses one round of `N`. The casing angle uses the last pellet's `Ac`.
					for (int i = 0; i < ShotNum * ShotNumPlusrate; i++)
					{
						GameObject pellet = GameObject.Find("PoolItem").GetComponent<PoolItem>().GetPool(projectile, transform.position);
						pellet.GetComponent<poolEnemy>().ThisBorn = true;
						pellet.GetComponent<Bullet>().Hajime();
						GameOver.BulletShot++;
						// Spread is uniform in ±accuracy·(1 + accuracyPlusRate); accuracy 5 with
						// rate 0.2 gives ±6 degrees.
						Ac = Random.Range(-accuracy - accuracyPlusRate * accuracy, accuracy + accuracyPlusRate * accuracy);
						BST = Bspeed / 2f + Random.Range(-50, 50);
						pellet.transform.eulerAngles = new Vector3(0f, 0f, angle + 90f + Ac);
						pellet.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.down * BST);
					}
					N -= 1f;
					GameObject flash = Instantiate(Openfire);
					flash.transform.eulerAngles = new Vector3(0f, 0f, angle + 180f);
					flash.transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
					Cspeed = Random.Range(50, 100);
					GameObject casing = Instantiate(Case);
					casing.transform.position = transform.position;
					casing.transform.eulerAngles = new Vector3(0f, 0f, angle + 120f + 2f * Ac);
					casing.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up * Cspeed);
				}
				RaTimer -= Time.deltaTime;
			}
			// This pattern uses plain `ShotNum`, with no multiplier, and plays no sound on the
			// weapon. Each flame's own `AudioSource` is given `FireSound` instead.
			if (BulletType == "FR")
			{
				if (RaTimer <= 0f)
				{
					RaTimer = Rate * RatePlusrate;
					for (int j = 0; j < ShotNum; j++)
					{
						GameObject flame = GameObject.Find("PoolItem").GetComponent<PoolItem>().GetPool(projectile, transform.position);
						flame.GetComponent<poolEnemy>().ThisBorn = true;
						flame.GetComponent<Bullet>().Hajime();
						GameOver.BulletShot++;
						flame.transform.position = transform.position;
						Ac = Random.Range(-accuracy - 10f, accuracy + 10f);
						BST = Bspeed + Random.Range(-200, 200);
						flame.GetComponent<AudioSource>().clip = FireSound;
						flame.transform.eulerAngles = new Vector3(0f, 0f, angle + 90f + Ac);
						flame.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.down * BST);
					}
					N -= 1f;
					GameObject flash = Instantiate(Openfire);
					flash.transform.eulerAngles = new Vector3(0f, 0f, angle + 180f);
					flash.transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
				}
				RaTimer -= Time.deltaTime;
			}
			// A new object is created here instead of taken from the pool. `ShotNum` sets both how
			// many the launcher may fire and its lifetime; the muzzle flash appears at the target
			// 0.125 s later through `Target`.
			if (BulletType == "RC")
			{
				if (RaTimer <= 0f)
				{
					RaTimer = Rate * RatePlusrate;
					GameObject launcher = Instantiate(projectile);
					GameOver.BulletShot++;
					launcher.transform.position = transform.position;
					launcher.GetComponent<MillsileLauncher>().countLimit = (int)(ShotNum * ShotNumPlusrate);
					launcher.GetComponent<DestroyTime>().Timer = ShotNum;
					N -= 1f;
					Invoke("Target", 0.125f);
				}
				RaTimer -= Time.deltaTime;
			}
			if (BulletType == "ME")
			{
				if (RaTimer <= 0f)
				{
					GameObject flash = Instantiate(Openfire);
					// Mines spawn at the target position, not at the weapon.
					flash.transform.position = new Vector3(target.position.x, target.position.y, 0f);
					RaTimer = Rate * RatePlusrate;
					GameObject mines = Instantiate(projectile);
					GameOver.BulletShot++;
					mines.transform.position = flash.transform.position;
					mines.GetComponent<mineSpawner>().spawnNum = (int)(ShotNum * ShotNumPlusrate);
					mines.GetComponent<DestroyTime>().Timer = ShotNum;
					N -= 1f;
				}
				RaTimer -= Time.deltaTime;
			}
		}
		if (IsLeft)
		{
			// `R` forces a reload by emptying the magazine.
			if (R)
			{
				N = 0f;
				R = false;
			}
			// With spare magazines a reload starts; with none the weapon just stops firing.
			if ((N <= 0f) & (HN > 0f))
			{
				IsBullet = false;
				ReloadingLeft = true;
			}
			else if (N <= 0f)
			{
				IsBullet = false;
			}
			if (ReloadingLeft)
			{
				// `N` is refilled at once, but `IsBullet` stays false until `ReloadL` runs after
				// the delay. Because `ol` is static, it is shared with every other `Weapon`.
				N = BNum;
				ol = true;
				ReloadingLeft = false;
				CountDown.CurrentTimeL = ReloadTime * ReloadTimePlusrate;
				Invoke("ReloadL", ReloadTime * ReloadTimePlusrate);
				RL = true;
			}
		}
		else
		{
			if (R)
			{
				N = 0f;
				R = false;
			}
			if ((N <= 0f) & (HN > 0f))
			{
				IsBullet = false;
				ReloadingRight = true;
			}
			else if (N <= 0f)
			{
				IsBullet = false;
			}
			if (ReloadingRight)
			{
				N = BNum;
				or = true;
				ReloadingRight = false;
				CountDown.CurrentTimeR = ReloadTime * ReloadTimePlusrate;
				Invoke("ReloadR", ReloadTime * ReloadTimePlusrate);
				RR = true;
			}
		}
		// `Wt` runs once and is then cleared. The weapon whose name matches the side's current
		// groove state gets one extra magazine and is disabled; any other gets the normal count
		// and is enabled. Both reload flags are set whichever side this is.
		if (Wt)
		{
			if (IsLeft && GrooveSwitchLeft.IsLA && name == "WeaponL1")
			{
				HN = BHolderNum + 1f;
				IsBullet = false;
			}
			else if (IsLeft && !GrooveSwitchLeft.IsLA && name == "WeaponL2")
			{
				HN = BHolderNum + 1f;
				IsBullet = false;
			}
			else if (!IsLeft && GrooveSwitchLeft.IsRA && name == "WeaponR1")
			{
				HN = BHolderNum + 1f;
				IsBullet = false;
			}
			else if (!IsLeft && !GrooveSwitchLeft.IsRA && name == "WeaponR2")
			{
				HN = BHolderNum + 1f;
				IsBullet = false;
			}
			else
			{
				HN = BHolderNum;
				IsBullet = true;
			}
			N = BNum;
			GrooveSwitchLeft.Reload_R = true;
			GrooveSwitchLeft.Reload_L = true;
			Wt = false;
		}
	}
	/// <summary>
	/// Called with a delay from the RC pattern so that the flash marks the target after the
	/// launcher spawns.
	/// </summary>
	private void Target()
	{
		GameObject flash = Instantiate(Openfire);
		flash.transform.position = new Vector3(target.position.x, target.position.y, 0f);
	}
	/// <summary>
	/// Firing is only enabled here when `CurrentStage` is 0; otherwise `IsBullet` keeps its current
	/// value.
	/// </summary>
	public void LoadStart()
	{
		N = BNum;
		HN = BHolderNum;
		if (MainManager.CurrentStage == 0f)
		{
			IsBullet = true;
		}
	}
	/// <summary>
	/// Takes one spare magazine (HN 3 becomes 2) and re-enables firing. It only acts if `ol` was
	/// set when the reload started.
	/// </summary>
	private void ReloadL()
	{
		if (ol)
		{
			HN -= 1f;
			R = false;
			ol = false;
			IsBullet = true;
			RL = false;
			GrooveSwitchLeft.tl = false;
		}
	}
	/// <summary>
	/// This is the right-side version of `ReloadL`, guarded by `or`, and it clears `RR` and
	/// `GrooveSwitchLeft.tr`.
	/// </summary>
	private void ReloadR()
	{
		if (or)
		{
			HN -= 1f;
			R = false;
			or = false;
			IsBullet = true;
			RR = false;
			GrooveSwitchLeft.tr = false;
		}
	}
}
