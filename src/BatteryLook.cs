/*
 * Each frame, turns this object about Z to face the target and stores the squared target-to-tank
 * distance in the static MoveSpeed.
 */
using UnityEngine;

public class BatteryLook : MonoBehaviour {

	public Transform target;
	public Transform self;
	public static float angle;
		
	public Transform Tank;
	public static Vector3 Ang;
	public Vector3 Tar;
	public Vector3 Tan;
	public float distance;
	public static float MoveSpeed;
	
	void Update () 
	{
		Ang = target.position - self.position;

		angle = Mathf.Atan (Ang.y / Ang.x)/Mathf.PI*180 ;
		
		// Atan alone gives -90 to 90 degrees, so for negative x 180 is added; for example (-1, 1)
		// gives -45, which becomes 135.
		if (Ang.x < 0)
		{
			angle = 180 + angle;
		}
		
		transform.eulerAngles = new Vector3(0,0,angle);
		
		Tar = target.position;
		Tan = Tank.position;
		
		Vector3 Dis = Tar - Tan;
		distance = Dis.x * Dis.x + Dis.y * Dis.y;
		
		MoveSpeed = 1 * distance;
	}
}
