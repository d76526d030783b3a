using UnityEngine;

/// <summary>
/// Turret aim: turns toward the nearest visible enemy and enables its weapon in range.
/// </summary>
public class probeLook : MonoBehaviour {
	public float range;		// Max range (My eyes are so good!)
	public float minRange = 0f;	// Min Range?
	public GameObject target;	// Target to where my eye see.
	private GameObject ClosestEnemy;	// Describe below.
	public float angle;			// Something that I use it (Angle of (Pivot - Target) )
	public float angleS;		// Angle of (direction of this object) (this is Cannon Component update Every calculate)
	public Vector3 Ang;			// (Ang1 - Ang2)
	public GameObject Ang1;		// Copy of target
	public GameObject Ang2;		// Copy of base.gameObject
	public Vector3 Tar;			// ???
	public Vector3 Tan;			// ???
	public float distance;		// Just Distance between (Target - BaseGameObject(This gameObject) )
	public bool temp = false;	// Useless? I tink so... Boyaaah

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update ()
	{
        // Find Angles.
        angleS = transform.eulerAngles.z;

        // Find Closest Target.
        FindClosestEnemy();

        if (ClosestEnemy != null)
        {
            target = ClosestEnemy;

            // I need 2 gameObject....
            Ang1 = target;
            Ang2 = gameObject;

            // Forgive me?
            Ang1.transform.position = new Vector3(target.transform.position.x, target.transform.position.y,
                target.transform.position.z);
            Ang2.transform.position = new Vector3(transform.position.x, transform.position.y,
                transform.position.z);	// Why am I Keep Doing This? Improve, UR a human, UR a human, a human, a human...

            Ang = Ang1.transform.position - Ang2.transform.position;    // (Afternic - Beforenic) 

            // Math
            angle = Mathf.Atan(Ang.y/Ang.x)/Mathf.PI*180f;  // Angle of (Ang.y/Ang.z) 360 to 90 degree
            if (Ang.x < 0)
            {
                angle = 180f + angle;   // Angle of (Ang.y/Ang.z) 180 to 360 degree
            }
            if (angle < 0)
            {
                angle = 360f + angle;   // angle of (ANg.y/Ang.z) -90 to 0 = 0 to 90
            }

            // Find Closest One!
            distance = Mathf.Sqrt(Ang.x*Ang.x + Ang.y*Ang.y) + 0.2f + Random.Range(-0.3f, 0.6f);   // Distance = raw Distance + 0.2F and Randomed. why am I doing this...
        }
        else
        {
            // Nothing to see: drop the target and put it out of range.
            target = null;
            distance = Mathf.Infinity;
        }

        // Shut the gun against close target.
        if (distance <= range)
        {
            // Inside the room.
            transform.FindChild("pivot").transform.FindChild("Pweapon").GetComponent<probeWeapon>().enabled = true;

            // Farlook !
            if (Mathf.Abs(angleS - angle) < 180)
            {
                // I thought it should be Ksaetable...
                if (angleS - angle <= -5f)
                {
                    // Turns 7.5 degrees per frame with a 5 degree dead zone; steps larger than
                    // twice the dead zone can overshoot and jitter.
                    transform.eulerAngles = new Vector3(0, 0, angleS + 7.5f);
                }
                if (angleS - angle >= 5f)
                {
                    transform.eulerAngles = new Vector3(0, 0, angleS - 7.5f);
                }
            }
            // Because back, Turn 0+nic.
            else
            {
                if (angleS - angle >= -5f)
                {
                    transform.eulerAngles = new Vector3(0, 0, angleS + 7.5f);
                }
                if (angleS - angle <= 5f)
                {
                    transform.eulerAngles = new Vector3(0, 0, angleS - 7.5f);
                }
            }
        }
        else
        {
            // Turn off the probeWeapon which is intensively dangerous.
            transform.FindChild("pivot").transform.FindChild("Pweapon").GetComponent<probeWeapon>().enabled = false;
        }
	}

	// I was born, I am about to find the closest one.
	private GameObject FindClosestEnemy(){
		GameObject[] gos;	// Temp Location for GameObjects; Every Objects Tagged with "enemy"
		gos = GameObject.FindGameObjectsWithTag("enemy");	// replace it.
		// The starting value lets any first match win.
		float closestDistance = Mathf.Infinity;	// Very Very long Distance
		Vector3 position = transform.position;	// position of this object.
		ClosestEnemy = null;	// Found again each time, so a hidden or gone enemy drops out.

		// find closest object.
		foreach(GameObject go in gos){
			Vector3 diff = go.transform.position - position;
			float curDistance = diff.sqrMagnitude;
		    // minRange is compared with a squared distance, so minRange 4 excludes enemies within
		    // 2 units.
		    if (curDistance < closestDistance && curDistance >= minRange && go.GetComponent<spawner>() == null)
		    {
                // Enemy1 and EnemyAround count only when not hidden; EnemyExplosion and enemyB
                // always count; other types are skipped.
                if (go.GetComponent<Enemy1>() == null)
                {
                    if (go.GetComponent<EnemyAround>() != null && !go.GetComponent<EnemyAround>().IsHide)
                    {
                        ClosestEnemy = go;
                        closestDistance = curDistance;
                    }
                    else if (go.GetComponent<EnemyExplosion>() != null || go.GetComponent<enemyB>() != null)
                    {
                        ClosestEnemy = go;
                        closestDistance = curDistance;
                    }
                }
                else
                {
                    if (!go.GetComponent<Enemy1>().IsHide)
                    {
                        ClosestEnemy = go;
                        closestDistance = curDistance;
                    }
                }
		    }
		}
		return ClosestEnemy;
	}
}
