/*
 * Moves a boss-like object in a circle around the world origin, with the radius held between 4 and
 * 8. It reads health and a damage flag from the spawner on the same object. In the non-fleet mode,
 * taking damage speeds up a child's spin and widens the orbit, and lower health slows the orbit.
 * In fleet mode it turns toward the nearest "play"-tagged object by a fixed step each frame and
 * spins two child pivots.
 */
using UnityEngine;

public class EnemyC : MonoBehaviour {

	public bool _round_its_center = true;
	/// <summary>
	/// Orbit radius, clamped to 4..8 at the end of each Update. The clamp runs after the position
	/// is set, so one frame can use a value slightly outside that range.
	/// </summary>
	public float _radius_length = 4; //半径
	public float _angle_speed = 0.5f;

	public bool IsFleet;

	public GameObject ClosestTarget;
	public GameObject target;
	public float angleS;
	public Vector3 Angl;
	public GameObject Ang1;
	public GameObject Ang2;
	public float distance;
	public float RotRate;
	public float A;
	public float angle;
	public float Ang = 4;

	public Vector3 _pos_new;
	public Vector3 _center_pos;
	public float temp_angle = 0;
	public bool IsDamage;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(!IsFleet)
		{
			if(GetComponent<spawner>().IsDamagetemp)
			{
				// Ang is degrees per frame for the "bossB" spin. It is added to angle before being
				// clamped to 1..10, so one frame may add up to 10.5.
				Ang = Ang + 0.5f;
				_radius_length = _radius_length + 0.008f;
			}
			else
			{
				Ang = Ang - 0.4f;
				_radius_length = _radius_length - 0.002f;
			}
			
			if(angle >= 360)
			{
				angle = angle - 360;
			}
			angle = angle + Ang;
			if(Ang > 10)
			{
				Ang = 10;
			}
			if(Ang < 1)
			{
				Ang = 1;
			}
			if(GetComponent<spawner>().Life <= 4000)
			{
				// At or below 4000 life, orbit speed scales with life. Life 2000 gives 0.5 rad/s
				// and life 0 stops the orbit. Above 4000 it is at least 0.5, and it is capped at
				// 2.
				_angle_speed = 0.00025f*GetComponent<spawner>().Life;
				if(_angle_speed <= 0)
				{
					_angle_speed = 0;
				}
			}
			else
			{
				if(_angle_speed < 0.5f)
				{
					_angle_speed = 0.5f;
				}
			}
			transform.FindChild("bossB").transform.eulerAngles = new Vector3(0,0,angle);
			
			if(_angle_speed > 2)
			{
				_angle_speed = 2;
			}
		}
		else
		{
			if(GetComponent<spawner>().Life <= 4000)
			{
				_angle_speed = 0.00001f*GetComponent<spawner>().Life;
				if(_angle_speed <= 0)
				{
					_angle_speed = 0;
				}
			}
			
			FindClosestTarget();
			if(ClosestTarget != null)
			{
				target = ClosestTarget;
				Ang1 = target;
				Ang2 = this.gameObject;
				
				Ang1.transform.position = new Vector3(target.transform.position.x,target.transform.position.y,target.transform.position.z);
				Ang2.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z);
				
				Angl = Ang1.transform.position - Ang2.transform.position;
				angle = Mathf.Atan(Angl.y/Angl.x)/Mathf.PI*180;
				if(Angl.x < 0){
					angle = 180 + angle;
				}
				
				if(angle < 0)
				{
					angle = 360 + angle;
				}
				distance = Mathf.Sqrt(Angl.x*Angl.x+Angl.y*Angl.y) + 0.2f + Random.Range(-0.3f,0.6f);
			}
			angleS = this.transform.eulerAngles.z;
			
			// Turns by RotRate per frame, with a 2° dead zone so it does not jitter. When the gap
			// is 180° or more, the turn direction is reversed so the rotation goes the shorter way
			// around 0/360.
			if(Mathf.Abs(angleS - angle) < 180)
			{
				if(angleS - angle <= -2)
				{
					this.transform.eulerAngles = new Vector3(0,0,angleS+RotRate);
				}
				if(angleS - angle >= 2)
				{
					this.transform.eulerAngles = new Vector3(0,0,angleS-RotRate);
				}
			}
			else
			{
				if(angleS - angle >= -2)
				{
					this.transform.eulerAngles = new Vector3(0,0,angleS+RotRate);
				}
				if(angleS - angle <= 2)
				{
					this.transform.eulerAngles = new Vector3(0,0,angleS-RotRate);
				}
			}
			
			transform.FindChild("P").transform.FindChild("pivot3a").transform.eulerAngles = new Vector3(0,0,A);
			transform.FindChild("P").transform.FindChild("pivot3b").transform.eulerAngles = new Vector3(0,0,A);
			A = A + 10;
			if(A >= 360)
			{
				A = 0;
			}

		}
		
		if( _round_its_center )
		{
			
			_center_pos = new Vector3(0,0,0);
			
			// temp_angle is in radians because it feeds Cos and Sin, so _angle_speed is radians
			// per second.
			temp_angle += _angle_speed * Time.deltaTime;
			
			//算出した角度から、位置を求める。
			_pos_new.x = _center_pos.x + Mathf.Cos( temp_angle ) * _radius_length;
			_pos_new.y = _center_pos.y + Mathf.Sin( temp_angle ) * _radius_length;
			_pos_new.z = -0.1f;
			
			//自分の位置を更新しているだけ。
			transform.position = _pos_new;
		}
		
		
		if(_radius_length > 8)
		{
			_radius_length = 8;
		}
		
		if(_radius_length < 4)
		{
			_radius_length = 4;
		}
		
		
	}
	
	GameObject FindClosestTarget()
	{
		GameObject[] targets;
		targets = GameObject.FindGameObjectsWithTag("play");
		
		float minDis = Mathf.Infinity;
		Vector3 position = transform.position;
		
		foreach(GameObject target in targets) {
			Vector3 diff = target.transform.position - position;
			float curDis = diff.sqrMagnitude;
			if(curDis < minDis) {
				ClosestTarget = target;
				minDis = curDis;
			}
		}
		return ClosestTarget;
	}
	
}
