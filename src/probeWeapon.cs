/*
 * Fires bursts from a probe at the target held by the probeLook component in its parent. An active
 * target seen while temp is set starts a burst. Turn1 ends it after Rate times BulletNum seconds,
 * and Turn2 re-arms temp RateTime seconds later. While IsFire holds, every Rate seconds Update
 * shoots ShotNum pooled bulletProbe rounds along probeLook's angleS, with one muzzle flash and one
 * casing.
 */
using UnityEngine;

public class probeWeapon : MonoBehaviour
{
	public string WeaponType;

	public GameObject projectile;

	public GameObject Openfire;

	public GameObject Case;

	public float accuracy;

	public float Bspeed;

	public bool temp = true;

	public string BulletType;

	public float Rate;

	public int BulletNum;

	public float RateTime;

	public float ShotNum;

	public Transform target;

	public float Cspeed;

	public bool IsFire;

	public float Ac;

	public float RaTimer;

	public float BST;

	public float TarDistance;

	public float angle;

	public Vector3 Ang;

	public bool IsF;

	private void Update()
	{
		if (GetComponentInParent<probeLook>().target != null)
		{
			if (GetComponentInParent<probeLook>().target.active)
			{
				target = GetComponentInParent<probeLook>().target.transform;
				Ang = target.position - transform.position;
				angle = Mathf.Atan(Ang.y / Ang.x) / Mathf.PI * 180f;
				// Atan covers only -90 to 90 degrees, so targets to the left get 180 added; Ang
				// (-1, 1) gives -45 + 180 = 135.
				if (Ang.x < 0f)
				{
					angle = 180f + angle;
				}
				if (temp)
				{
					IsFire = true;
					temp = false;
				}
				if (IsFire && !IsF)
				{
					// IsF holds until Turn1 lands, so one Turn1 ends the burst after about
					// Rate * BulletNum seconds.
					IsF = true;
					Invoke("Turn1", Rate * BulletNum);
				}
				// Distance plus a random -0.1 to 0.8 margin; it scales the spread below, so
				// farther targets get wider shots.
				TarDistance = Mathf.Sqrt(Ang.x * Ang.x + Ang.y * Ang.y) + 0.2f + Random.Range(-0.3f, 0.6f);
			}
		}
		else
		{
			temp = true;
		}
		// Losing the target re-arms temp but does not end a running burst; firing continues until
		// Turn1.
		if (!IsFire)
		{
			return;
		}
		if (RaTimer <= 0f)
		{
			for (int i = 0; i < ShotNum; i++)
			{
				RaTimer = Rate;
				GameObject item = GameObject.Find("PoolItem").GetComponent<PoolItem>().GetPool(projectile, transform.position);
				item.GetComponent<bulletProbe>().Hajime();
				item.GetComponent<poolEnemy>().ThisBorn = true;
				item.GetComponent<bulletProbe>().shotNum = ShotNum;
				item.GetComponent<bulletProbe>().ori = transform.position;
				item.GetComponent<bulletProbe>().range = GetComponentInParent<probeLook>().range + Random.Range(-0.2f, 0.5f);
				item.transform.position = transform.position;
				// Spread in degrees: accuracy 2 at TarDistance 5 gives up to 10 degrees either
				// side; the casing reuses the last round's Ac.
				Ac = Random.Range(-accuracy, accuracy) * TarDistance;
				item.transform.eulerAngles = new Vector3(0f, 0f, GetComponentInParent<probeLook>().angleS + 90f + Ac);
				item.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.down * Bspeed);
			}
			GameObject flash = Instantiate(Openfire);
			flash.transform.eulerAngles = new Vector3(0f, 0f, GetComponentInParent<probeLook>().angleS + 180f);
			flash.transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
			Cspeed = Random.Range(50, 100);
			GameObject casing = Instantiate(Case);
			casing.transform.position = transform.position;
			casing.transform.eulerAngles = new Vector3(0f, 0f, GetComponentInParent<probeLook>().angleS + 120f + 2f * Ac);
			casing.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up * Cspeed);
		}
		RaTimer -= Time.deltaTime;
	}

	private void Turn1()
	{
		IsFire = false;
		IsF = false;
		Invoke("Turn2", RateTime);
	}

	private void Turn2()
	{
		temp = true;
	}
}
