/*
 * Shows a spinning red target marker, launches a missile at it and explodes when it expires. Start
 * spawns the missile 10 to 19 units out on each axis and schedules dead after 1.5 seconds. Until
 * then Update fades the marker in; afterwards Die fades and enlarges it each frame until Dying
 * spawns the explosion and destroys it.
 */
using UnityEngine;

public class MIssileTarget : MonoBehaviour
{
	public GameObject Miss;

	public float alp;

	public float Sc;

	public float a;

	public bool IsDead;

	public float angle;

	public bool Isdebug;

	public GameObject explode;

	private void Start()
	{
		Isdebug = true;
		IsDead = false;
		alp = 0f;
		Sc = 0.5f;
		Missl();
	}

	private void Update()
	{
		GetComponent<SpriteRenderer>().color = new Color(0.7f, 0f, 0f, alp);
		a++;
		if (a >= 15f)
		{
			a = 15f;
		}
		angle -= a;
		transform.eulerAngles = new Vector3(0f, 0f, angle);
		if (!IsDead)
		{
			born();
		}
		else
		{
			Die();
		}
	}

	private void Die()
	{
		alp -= 0.05f;
		Sc *= 1.1f;
		transform.localScale = new Vector3(Sc, Sc, 1f);
		Invoke("Dying", 0.5f);
	}

	private void born()
	{
		alp += 0.05f;
		if (alp >= 1f)
		{
			alp = 1f;
		}
	}

	private void Missl()
	{
		Invoke("dead", 1.5f);
		GameObject rocket = Instantiate(Miss);
		rocket.transform.position = new Vector3(Random.Range(10, 20), Random.Range(10, 20), -0.2f);
		rocket.GetComponent<missile>().Target = gameObject;
	}

	private void dead()
	{
		IsDead = true;
	}

	private void Dying()
	{
		if (Isdebug)
		{
			boom();
		}
		Destroy(gameObject);
	}

	private void boom()
	{
		GameObject blast = Instantiate(explode);
		blast.transform.position = transform.position;
	}
}
