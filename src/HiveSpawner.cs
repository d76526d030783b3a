/*
 * Places hives for a room after a 0.1 second delay. Hajime copies the room's resource and respawn
 * time. It then either spawns Num hives at random spots, or, when NotStatic is false, spawns one
 * at its own position and removes itself a second later. HiveBorn builds each hive and passes it
 * those values and the room's enemy types.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class HiveSpawner : MonoBehaviour
{
	public float TYPE;

	public GameObject Hive1;

	public GameObject Hive2;

	public float resource;

	public float respawnT;

	public GameObject Clone;

	public float x;

	public float y;

	public float z;

	public bool NotStatic;

	private float X_;

	private float Y_;

	private int i_;

	private int j_;

	public static int Num = 2;

	private void Start()
	{
		Invoke("Hajime", 0.1f);
	}

	private void HiveBorn()
	{
		if (TYPE == 1f)
		{
			Clone = Instantiate(Hive1);
			EnemyManager.HiveNum++;
		}
		if (TYPE == 2f)
		{
			Clone = Instantiate(Hive2);
		}
		Clone.transform.position = transform.position;
		Clone.GetComponent<spawner>().resource = resource;
		Clone.GetComponent<spawner>().respawnT = respawnT;
		for (int i = 1; i <= RoomManager.TypeNum; i++)
		{
			Clone.GetComponent<spawner>().Hi[RoomManager.List[i]] = true;
		}
	}

	private void Die()
	{
		Destroy(gameObject);
	}

	private void Hajime()
	{
		resource = RoomManager.resource;
		respawnT = RoomManager.respawnT;
		x = transform.position.x + Random.Range(-1f, 1f);
		y = transform.position.y + Random.Range(-1f, 1f);
		z = transform.position.z;
		transform.position = new Vector3(x, y, z);
		if (NotStatic)
		{
			// Each pass moves the spawner to a point whose x and y each lie 3 to 7 units from zero
			// on a random side, replacing the jitter above; i_ 0 and j_ 1 give the upper left.
			for (int i = 1; i <= Num; i++)
			{
				i_ = Random.Range(0, 2);
				j_ = Random.Range(0, 2);
				if (i_ == 0)
				{
					X_ = Random.Range(-7f, -3f);
				}
				if (i_ == 1)
				{
					X_ = Random.Range(3f, 7f);
				}
				if (j_ == 0)
				{
					Y_ = Random.Range(-7f, -3f);
				}
				if (j_ == 1)
				{
					Y_ = Random.Range(3f, 7f);
				}
				transform.position = new Vector3(X_, Y_, 0f);
				HiveBorn();
			}
		}
		else
		{
			HiveBorn();
			Invoke("Die", 1f);
		}
	}
}
