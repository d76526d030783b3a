using UnityEngine;

/// <summary>
/// Absorbing shield: draws in and eats enemy bullets, recharges on a timer and drops cubes when
/// charging or emptied.
/// </summary>
public class probeShiledC : MonoBehaviour {
	
	public bool Isdead = true;	// Absolute. You can not copy that.
	public float Life;	// Silly Life Value
	public float LifeLimit;		// Maximum Life
	public float ChargingRate;	// Probe Get When Hitted.
	public float ChargingTime;
	public bool IsRecharging;
	public bool chargeTemp = false;
    public bool temp1;
    public bool temp2;
    public bool temp3;
    /// <summary>
    /// Static: one charge signal shared by every shield and set by TurnOn.
    /// </summary>
    public static bool IsCharging;
	public bool IsDamage = false;	// When Get damage.
	public float da;			// Damaged.
	public float alpha = 1f;	// Alpha!

	public float angle;			// Random Angle value.
	public GameObject Clone;	// Something to copy.
	public GameObject Cube;		// Purple Glowing Cube
	public int CNum;			// How many cube born?
	public GameObject Spark;	// At MyPos, When crash Enemy Bullet.

	// Use this for initialization
	void Start () {
		temp3 = true;
	}
	
	// Update is called once per frame
	void Update () {
		Magnet ();	// Attract Enemy Bullet to ME!

		if (Life <= 0f) {
			// An empty shield shrinks its collider; hits are ignored anyway while Life is 0.
			GetComponent<CircleCollider2D>().radius = 0.33f;	// Make Small Collider2D if shield is Bursting.
		}else{
			GetComponent<CircleCollider2D>().radius = 0.55f;
		}

        if (temp3)
        {
            Invoke("StartCharge", ChargingTime);
            temp3 = false;
        }

        if (IsCharging && chargeTemp)
        {
            CubeBorn();
            // Each charge pulse adds ChargingRate once per TurnOn; the clamp below caps it at
            // LifeLimit.
            Life = Life + ChargingRate;
            chargeTemp = false;
        }

        if (IsRecharging)
        {
            if (temp1)
            {
                Invoke("TurnOn", 1.5f);
                temp1 = false;
                Invoke("OverCharge", 5f);
            }
        }
		else
		{
			temp1 = true;
        }

		alpha = Life / LifeLimit;	// Feel free to Wanna Damaging behavior.
		// Square root keeps the shield visible longer: a quarter of life shows as half alpha.
		GetComponent<SpriteRenderer>().color = new Color(0.1f, 1f, 0.6f, Mathf.Sqrt(alpha));	// Number grew, rectangle grew more. Number dec, rec more dec.

		if(IsDamage){
			Life = Life - da;	// Minus Life, U were born damaged!
			IsDamage = false;	// Once is enough! ONLY ONCE! (We do not still use Die System for Careless.)
		}

		// I could be Live.
		if (Life < 0) {
			// Clamped to 0 after a hit that goes below zero, with one cube burst.
			Life = 0f;
			CubeBorn ();	// If dieing, Release Pressure.
		}

		// Wotcha, should be Full gauge; never over 100%.
		if(Life >= LifeLimit){
			Life = LifeLimit;
		}
	}

	void TurnOn()
	{
		temp2 = true;
		chargeTemp = true;
		if (temp2)
		{
			IsCharging = true;
			temp2 = false;
		}
		transform.FindChild("alert").GetComponentInChildren<MeshRenderer>().enabled =
			!transform.FindChild("alert").GetComponentInChildren<MeshRenderer>().enabled;
		Invoke("TurnOff", 2.5f);
	}
	
	void TurnOff()
	{
		transform.FindChild("alert").GetComponentInChildren<MeshRenderer>().enabled =
			!transform.FindChild("alert").GetComponentInChildren<MeshRenderer>().enabled;
	}
	
	void OverCharge()
	{
		IsRecharging = false;
	}
	
	void StartCharge()
	{
		IsRecharging = true;
        temp3 = true;
	}
	
	// Hit Enemy Bullet.
	void OnTriggerEnter2D(Collider2D other){
		// The bullet is marked as spent so its own script removes it; damage is taken from its Da.
		if (other.gameObject.tag == "bulletE" && Life != 0f) {
			other.GetComponent<BulletEnemy>().IsDamage = true;		// IsDamage = true
			da = other.gameObject.GetComponent<BulletEnemy>().Da;	// Get Damaged!
			
			IsDamage = true;
	    }
	}

	// Pop!
	void CubeBorn(){
		// The first cube unturned, then the loop makes the other CNum - 1.
		if (CNum >= 1) {
			Clone = Instantiate(Cube);
			Clone.transform.position = transform.position;
		}

		for (int i = 1; i < CNum; i ++) {
			Clone = Instantiate(Cube);
			// Random rotation only; all cubes start at the shield's position.
			angle = Random.Range (-180, 180);
			Clone.transform.eulerAngles = new Vector3 (0, 0, angle);
			Clone.transform.position = transform.position;
		}
	}

	// Dyson Sphere like?
	void Magnet(){
		GameObject[] gos;
		gos = GameObject.FindGameObjectsWithTag("bulletE");
		var position = transform.position;
		foreach(GameObject go in gos){
			Vector3 diff = go.transform.position - position;
			float curDistance = diff.sqrMagnitude;
			// Squared radius 0.3 (about 0.55 units), matching the collider radius; each pulled
			// bullet makes a spark every frame.
			if (curDistance < 0.3f) {
				go.GetComponent<Rigidbody2D>().AddForce(-diff * (100f/curDistance));
				GameObject clone = Instantiate(Spark);
				clone.transform.position = go.transform.position;
			}
		}
	}
}
