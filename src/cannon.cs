using UnityEngine;

/// <summary>
/// Buyable turret with life, damage tint and death; price 0 makes it active from the start.
/// </summary>
public class cannon : MonoBehaviour {

    // ActiveBuilding : realized. (Where we Get the Probe)
    public bool IsActive = false;
    public float price = 0f;

    // Cannon's Life
    public float Life;
    public GameObject explode;
    public bool IsDamage;
    public float da;

    // Flag Is Dead? (Seems Useless)
    public bool Isdead = false;

    // When Probe Get Closer, Shutdown the damaging basis formula.
    public float L;  // Full Gauge for ala-cannon
    public bool IsLimited = false;  // Flag
    public float RaTimer;
    public GameObject damage;   // Flash

	// Use this for initialization
	void Start () {
	    if (price == 0)
	    {
	        IsActive = true;
	    }

	    // Life / L below divides by this; a Life of 0 at start gives NaN colour.
	    L = Life;
	    tag = "Untagged";
	}
	
	// Update is called once per frame
	void Update () {
	    // Formula
	    if (IsLimited)
	    {
	        // Drains 2 life per frame, so the loss depends on frame rate.
	        Life = Life - 2;

	        if (RaTimer <= 0f)
	        {
	            GameObject clone = Instantiate(damage);
	            clone.transform.position = transform.position + new Vector3(0f, 0f, -0.2f);

	            // The damage flash repeats every 0.15 seconds while limited.
	            RaTimer = 0.15f;
	        }

	        RaTimer -= Time.deltaTime;
	    }

        // Is it active Cannon?
	    if (IsActive)
	    {
	        tag = "play";
	        transform.FindChild("cannon").FindChild("cannonBattery").GetComponent<probeLook>().enabled = true;

	        // When door open, Front Light on. why is this in Active strcut, cause Where we Get could be wether ActiveOrNotActive Building.
	        LightOn();
	    }
	    else
	    {
	        tag = "Untagged";
	        transform.FindChild("cannon").FindChild("cannonBattery").GetComponent<probeLook>().enabled = false;
	    }

        // Life Alpha
	    GetComponentInChildren<SpriteRenderer>().color = new Color(GetComponentInChildren<SpriteRenderer>().color.r, Life / L, Life / L, 1f);

        // Calculate Damage
        if (IsDamage)
        {
            Life = Life - da;
            IsDamage = false;
        }

        // DIE
        if (Life <= 0 && !Isdead)
        {
            // Isdead makes Die run once, 0.4 s after Life first reaches 0.
            Isdead = true;
            Invoke("Die", 0.4f);
        }

	    if (MainManager.turn)
	    {
	        Destroy(gameObject);
	    }
	}
	
	// I hit gameObject
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "bulletE") {
			// I hit gameObject with the enemyBullet tag.
			da = other.gameObject.GetComponent<BulletEnemy>().Da;	// Get Damage to get !
			IsDamage = true;
		}
	}
	
	// Same thing?!
	void OnCollisionEnter2D(Collision2D other){
		if (other.gameObject.tag == "bulletE") {
			da = other.gameObject.GetComponent<BulletEnemy>().Da;
			IsDamage = true;
		}
	}

	// FAKE LOVE!
    public void Die()
    {
        // Flick!
        GameObject clone = Instantiate(explode);
        clone.transform.position = transform.position;

        // Isdead is already set when Die is queued.
        Isdead = true;

        // SEE YOU AGAIN!
        Destroy(gameObject);
    }

    // High Beam!
    private void LightOn()
    {
        transform.FindChild("pivot").FindChild("alert").GetComponent<MeshRenderer>().enabled = true;
        transform.FindChild("pivot").FindChild("alert (1)").GetComponent<MeshRenderer>().enabled = true;
    }
}
