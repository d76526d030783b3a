/*
 * Drops bursts of target markers around the tank, or around MagnetFollow when IsAlie is set. After
 * a 3 or 0.1 second start delay, each active phase places one marker every 0.5 seconds. After
 * countLimit markers it switches off and waits between half and twice timer.
 */
using UnityEngine;

public class MillsileLauncher : MonoBehaviour
{
	public bool IsAlie;

	public int countLimit;

	public bool IsActivated;

	public GameObject MT;

	public float timer;

	public GameObject player;

	public Vector3 target;

	public int count;

	public float RaTimer;

	public float Freq;

	private void Start()
	{
		count = 0;
		if (!IsAlie)
		{
			player = GameObject.Find("tank");
			Invoke("On", 3f);
		}
		else
		{
			player = GameObject.Find("MagnetFollow");
			Invoke("On", 0.1f);
		}
	}

	private void Update()
	{
		target = player.transform.position;
		if (IsActivated && (RoomManager.IA || IsAlie))
		{
			if (RaTimer <= 0f && count <= countLimit)
			{
				Launch();
				RaTimer = 0.5f;
				count++;
			}
			RaTimer -= Time.deltaTime;
			if (count == countLimit)
			{
				IsActivated = false;
				count = 0;
				Freq = Random.Range(timer / 2f, timer * 2f);
				Invoke("On", Freq);
			}
		}
	}

	private void Launch()
	{
		GameObject marker = Instantiate(MT);
		// Scatter grows with burst size: countLimit 5 allows up to 0.45 units on each axis.
		marker.transform.position = new Vector2(target.x + Random.Range(-0.09f, 0.09f) * countLimit, target.y + Random.Range(-0.09f, 0.09f) * countLimit);
	}

	private void On()
	{
		IsActivated = true;
	}
}
