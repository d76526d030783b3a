/*
 * Emits pooled projectiles in random directions at a fixed rate for a randomized lifetime. Start
 * stretches Timer to 0.75 to 1.35 times its set value, and after 0.5 seconds Cancle stops the
 * emitter's own motion and collider. Each time RaTimer runs out, Update takes a copy of source
 * from PoolItem, prepares it by its component type and pushes it along a random angle.
 */
using UnityEngine;

public class Fire : MonoBehaviour
{
	public float Timer;

	public float T2;

	public float Rate;

	public GameObject source;

	public float RaTimer;

	public float angle;

	public float BST;

	private void Start()
	{
		// A Timer of 0 stays 0 here, so the emitter is then never destroyed.
		Timer = Random.Range(0.75f * Timer, 1.35f * Timer);
		if (Timer != 0f)
		{
			Destroy(gameObject, Timer);
		}
		Invoke("Cancle", 0.5f);
	}

	private void Update()
	{
		if (RaTimer <= 0f)
		{
			RaTimer = Rate;
			GameObject pool = GameObject.Find("PoolItem").GetComponent<PoolItem>().GetPool(source, transform.position);
			if (pool.GetComponent<poolEnemy>() != null)
			{
				pool.GetComponent<poolEnemy>().ThisBorn = true;
			}
			pool.transform.position = transform.position;
			if (pool.GetComponent<Bullet>() != null)
			{
				pool.GetComponent<Bullet>().IsDead = false;
				pool.GetComponent<Bullet>().ori = transform.position;
				pool.GetComponent<Bullet>().pos = transform.position;
				pool.GetComponent<Bullet>().For = 0f;
				pool.GetComponent<Bullet>().Damage = 50f;
				// Integer ranges: 80 to 119 here and 50 to 59 below; BST keeps its last value when
				// the copy has neither bullet type.
				BST = Random.Range(80, 120);
			}
			if (pool.GetComponent<BulletEnemy>() != null)
			{
				pool.GetComponent<BulletEnemy>().ori = transform.position;
				pool.GetComponent<BulletEnemy>().Hajime();
				BST = Random.Range(50, 60);
			}
			if (pool.GetComponent<Fire>() != null)
			{
				pool.GetComponent<Fire>().Timer = T2;
			}
			angle = Random.Range(0, 360);
			pool.transform.eulerAngles = new Vector3(0f, 0f, angle);
			pool.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.down * BST);
		}
		RaTimer -= Time.deltaTime;
	}

	private void Cancle()
	{
		if (GetComponent<CircleCollider2D>() != null && GetComponent<Rigidbody2D>() != null)
		{
			GetComponent<CircleCollider2D>().enabled = false;
			GetComponent<Rigidbody2D>().velocity = new Vector3(0f, 0f, 0f);
		}
	}
}
