using System;
using UnityEngine;

/// <summary>
/// Collectible drone: flies to the player when near, then orbits its center; enemy drones blow up
/// when their spawner dies.
/// </summary>
public class probe : MonoBehaviour {
	// Setting
    public bool IsEnemy;                // Are you an Enemy?
    public bool Die;                    // Guess what?
    public GameObject Expl;             // That.

    // Enemy Probe plays Type two.
    public bool IsTypeTwo;              // Describe at Boss's
    public float _radius_length;        // Radius Value
    public float _angle_speed;          // Angle Value
    private float temp_angle;  // Angle Value
    private Vector3 _pos_new; // STANDARD!
	public GameObject center;				// Centerized Point.
    public Vector3 _center_pos;			// Describe at Boss's
    public bool _round_its_center;		// Bool
    public float Ran;           // When Probe get this close, Probe plays.
    public Vector3 Tar;         // POS of TARGET to where PROBE RUSH TO attack.
    public Vector3 pos;         // Standard POS. (THIS OBJECT)
    public float distance;      // Yo.Dis(tar - pos) 
    public float angle;         // Angle(Tar - pos).
    public float MoveS;         // Same as distane. Move Fast if distance is close and vice versa.
    public AudioClip probeGet;

    public bool temp;

	// Use this for initialization
	void Start ()
	{
	    if (!IsEnemy)
	    {
			// PlayerProbe get pos of player object.
			if(!IsTypeTwo){
            	center = GameObject.FindGameObjectWithTag("player");
			} else {
				center = GameObject.FindGameObjectWithTag("Target");
			}

            // Stores the local position, but orbiting replaces it every frame with the center's
            // world position.
            _center_pos = gameObject.transform.localPosition;
            Ran = 10f;
            GetComponent<AudioSource>().Play();
	    }

	    temp = true;	// when it Rush to player object, make soundeffect.
		// Small random changes keep drones from orbiting in lockstep.
		_radius_length = _radius_length + UnityEngine.Random.Range(-0.1f, 0.1f);
		_angle_speed = _angle_speed + UnityEngine.Random.Range(-0.3f, 0.3f);
	}
	
	// Update is called once per frame
	void Update ()
	{
        // IsEnemy = EnemyProbe. and ! = Probe which is having fun with you.
        if (!_round_its_center && !IsEnemy)
        {
            // Get TAR position.
            Tar = GameObject.FindGameObjectWithTag("player").transform.position;

            // Get POS position.
            pos = gameObject.transform.position;

            Vector3 dis = Tar - pos;    // (Tar - Pos)

            // Theory
            distance = dis.x*dis.x + dis.y*dis.y;
            if (distance == 0)
            {
                // Avoids dividing by zero in MoveS.
                distance = 0.1f;
            }
            // Force grows as the drone gets closer: squared distance 4 gives 2.5, squared distance
            // 1 gives 10.
            MoveS = 10f/distance;
            // Atan of y/x covers only -90..90; the fix below handles the left half. With dis.x of
            // 0 the division gives infinity, so the angle becomes 90 or -90.
            angle = Mathf.Atan(dis.y/dis.x)/Mathf.PI*180;
            if (dis.x < 0)
            {
                angle = 180f + angle;   // local f + f, f # int
            }
            // \Theory

            if (distance < Ran)
            {
                TrunOff();
                // The sprite faces up, so the heading is rotated by -90 to match the world angle.
                gameObject.transform.eulerAngles = new Vector3(0, 0, angle - 90f);
                GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up*MoveS);
            }
        }

		// This always triggers if game starts. These PROBE will work admirableably.
		if(_round_its_center){
			// center was only found for player drones in Start; enemy drones that orbit need it
			// set before this runs.
			_center_pos = center.transform.position;	// Description above.

			// Angle in radians; _angle_speed is radians per second.
			temp_angle += _angle_speed * Time.deltaTime;	// Running! NO.1

            // Making Round.
			_pos_new.x = _center_pos.x + Mathf.Cos (temp_angle) * _radius_length;	// Different between last_round and now.
			_pos_new.y = _center_pos.y + Mathf.Sin (temp_angle) * _radius_length;
			// Fixed z keeps the drone drawn in front of the 2D scene.
			_pos_new.z = -0.1f;

			transform.position = _pos_new;	// Apply Calculation.
		}

        if (IsEnemy)
        {
            // Enemy Probe Slow move, Graze Target's pos before rush!
            if (GetComponentInParent<spawner>().Life <= 0f && temp)
            {
                temp = false;
                Invoke("Dead", 0.7f);
            }
        }
	}
	
	// What the?
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "player" && !IsEnemy) {

			// Start Round!!!11
			_round_its_center = true;

		    // temp makes each drone count toward TankMove.probeNum only once.
		    if (temp)
		    {
		        // Play Sound Upon Rush!!111
		        GetComponent<AudioSource>().clip = probeGet;
                GetComponent<AudioSource>().Play();

		        TankMove.probeNum++;
		        temp = false;
		    }
		}
	}

	// All least alert on!3!1!12!?!??!1!!1
    void TrunOff()
    {
        transform.FindChild("alert").GetComponent<MeshRenderer>().enabled = false;
        transform.FindChild("alert (1)").GetComponent<MeshRenderer>().enabled = false;
        transform.FindChild("alert (2)").GetComponent<MeshRenderer>().enabled = false;
        transform.FindChild("alert (3)").GetComponent<MeshRenderer>().enabled = false;
    }

	// Annoymous died. L0L?
    void Dead()
    {
        GameObject clone = Instantiate(Expl);
        clone.transform.position = transform.position;
    }
}
