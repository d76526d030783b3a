using UnityEngine;

/// <summary>
/// A shield in front of an enemy, on a child tagged "enemy" with its own collider. Player and
/// probe bullets that hit it lose their damage here instead of on the enemy; at zero Life the
/// shield breaks (collider and sprite off). poolEnemy refills Life when the enemy goes back to the
/// pool and clears DieTemp when it is reborn, which brings the shield back.
/// </summary>
public class EnemyShiled : MonoBehaviour {

	public float Life;
	public float LifeLimit;
	/// <summary>
	/// The death latch, as in Enemy1: set when the shield breaks so it breaks only once.
	/// </summary>
	public bool DieTemp;

	// Use this for initialization
	void Start () {
		LifeLimit = Life;
	}
	
	// Update is called once per frame
	void Update () {
		if (Life <= 0) {
			if (DieTemp == false) {
				DieTemp = true;
				Show(false);
			}
		} else if (DieTemp == false) {
			// A refilled shield with the latch cleared is whole again.
			Show(true);
		}
	}

	void Show(bool on){
		GetComponent<Collider2D>().enabled = on;
		if (GetComponent<SpriteRenderer>() != null) {
			GetComponent<SpriteRenderer>().enabled = on;
		}
	}

	void OnCollisionEnter2D(Collision2D other){
		if (other.gameObject.tag == "bullet") {
			Damage(other.gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "bullet") {
			Damage(other.gameObject);
		}
	}

	/// <summary>
	/// Takes the hitting bullet's Da off Life, from bulletProbe for probe shots and Bullet for the
	/// rest, as Enemy1 reads them.
	/// </summary>
	void Damage(GameObject bullet){
		if (DieTemp) {
			return;
		}
		if (bullet.GetComponent<bulletProbe>() == null) {
			Life = Life - bullet.GetComponent<Bullet>().Da;
		} else {
			Life = Life - bullet.GetComponent<bulletProbe>().Da;
		}
	}
}
