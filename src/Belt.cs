using UnityEngine;

/// <summary>
/// Conveyor floor: pushes things along the sprite's facing, turned 90 degrees.
/// </summary>
public class Belt : MonoBehaviour
{
	public float Speed;

	public Vector3 accelerate;

	public Vector3 Direct;

	private void Start()
	{
		accelerate = transform.eulerAngles + new Vector3(0f, 0f, 90f);
		// Rounded to whole degrees, so a right angle that reads slightly off still matches; only
		// right-angle rotations set Direct. Any other angle leaves it zero, so the belt pushes nothing.
		accelerate.z = Mathf.Repeat(Mathf.Round(accelerate.z), 360f);
		if (accelerate.z == 90f)
		{
			Direct = new Vector3(0f, 1f, 0f);
		}
		if (accelerate.z == 180f)
		{
			Direct = new Vector3(-1f, 0f, 0f);
		}
		if (accelerate.z == 270f)
		{
			Direct = new Vector3(0f, -1f, 0f);
		}
		if (accelerate.z == 0f || accelerate.z == 360f)
		{
			Direct = new Vector3(1f, 0f, 0f);
		}
	}

	private void OnTriggerStay2D(Collider2D other)
	{
		if (other.tag == "player" && other.GetComponent<Rigidbody2D>() != null)
		{
			// The player force scales with mass, so the belt gives the same acceleration whatever
			// the tank's mass.
			other.GetComponent<Rigidbody2D>().AddForce(Direct * Speed * 2f * other.GetComponent<Rigidbody2D>().mass / 25f);
		}
		if (other.tag == "things" && other.GetComponent<Rigidbody2D>() != null)
		{
			other.GetComponent<Rigidbody2D>().AddForce(Direct * other.GetComponent<Rigidbody2D>().mass * other.GetComponent<Rigidbody2D>().drag * Speed / 50f);
		}
		if (other.tag == "enemy" && other.GetComponent<Rigidbody2D>() != null)
		{
			other.GetComponent<Rigidbody2D>().AddForce(Direct * Speed / 7.5f);
		}
		if (other.tag == "play" && other.GetComponent<Rigidbody2D>() != null)
		{
			other.GetComponent<Rigidbody2D>().AddForce(Direct * Speed / 5f);
		}
	}
}
