/*
 * Makes bodies slide further by pushing each along its own velocity. For the player, TankMove.S of
 * 30 gives 50000 / 100 = 500, times mass squared over 1200: about 1.67 times velocity at mass 2.
 */
using UnityEngine;

public class Ice : MonoBehaviour
{
	private void OnTriggerStay2D(Collider2D other)
	{
		if (other.tag == "player")
		{
			other.GetComponent<Rigidbody2D>().AddForce(other.GetComponent<Rigidbody2D>().velocity * 5f * 10000f / (TankMove.S / 3f * (TankMove.S / 3f)) * (other.GetComponent<Rigidbody2D>().mass * other.GetComponent<Rigidbody2D>().mass) / 1200f);
		}
		if (other.tag == "play" && other.GetComponent<Rigidbody2D>() != null)
		{
			other.GetComponent<Rigidbody2D>().AddForce(other.GetComponent<Rigidbody2D>().velocity * 35f);
		}
		if (other.tag == "enemy" && other.GetComponent<Rigidbody2D>() != null)
		{
			other.GetComponent<Rigidbody2D>().AddForce(other.GetComponent<Rigidbody2D>().velocity * 8f * other.GetComponent<Rigidbody2D>().drag);
		}
	}
}
