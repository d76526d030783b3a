/*
 * A destructible box whose life falls as bullets, enemy bullets and explosions strike it, while
 * its sprite shifts from white to red. Collision handlers only add to da, and Update subtracts it.
 * At zero life Update plays the explosion animation and calls Die after 0.6 s. Die may drop a
 * Cargo, then spawns Expl and destroys the box. Boxes marked IsCargo2 are broken at once whenever
 * TankMove.IsSkillFull holds.
 */
using UnityEngine;

public class box : MonoBehaviour {
	public float Life;
	public GameObject Expl;
	public bool Isdead;
	public float da;
	public bool IsDamage;
	public GameObject Clone;
	public float C;
	public float Ct;


	public bool IsCargo;
	public bool IsCargo2;
	public GameObject Cargo;
	// Use this for initialization
	void Start () {
		// C keeps the starting life as the divisor for Ct.
		C = Life;
	}
	
	// Update is called once per frame
	void Update () {
		// For example, at half life Ct is 0.5, which puts green and blue at about 0.71.
		Ct = Mathf.Max(Life/C, 0f);
		GetComponent<SpriteRenderer>().color = new Color(1f, Mathf.Sqrt(Ct), Mathf.Sqrt(Ct), 1f);
		// Every hit of a frame adds to da, which is cleared once applied.
		if(IsDamage){Life = Life - da;
			da = 0;
			IsDamage = false;}

		if(Life <= 0){
			// Isdead makes Die run once, 0.6 seconds after life first reaches zero.
			if(!Isdead){Isdead = true;
			Invoke ("Die", 0.6f);}
			transform.FindChild("ExplodeEnemy1").FindChild("pivot").GetComponent<tk2dSpriteAnimator>().Play("ExplosionEnemy1");
			}

		if(MainManager.turn){

			Destroy(gameObject);
		}

		if(IsCargo2 && TankMove.IsSkillFull){Life = 0f;}
	}

	public void Die () {
		Isdead = true;
		// IsCargo2 boxes drop cargo only while the skill slot is not full, and plain IsCargo boxes
		// always drop it.
		if(IsCargo2 && !TankMove.IsSkillFull || IsCargo && !IsCargo2)
		{
			GameObject Clone1 = Instantiate(Cargo);
			Clone1.transform.position = transform.position;
		}
		Clone = Instantiate(Expl);
		Clone.transform.position = transform.position;
		Clone.transform.FindChild("pivot").GetComponent<tk2dSpriteAnimator>().PlayFromFrame(14);
		Clone.transform.FindChild("pivot").GetComponent<tk2dSpriteAnimator>().Play("ExplosionEnemy1");
		Isdead = false;
		Destroy(gameObject);
	}

	void OnCollisionEnter2D(Collision2D other){
		if(other.gameObject.tag == "bullet"){
			if(other.gameObject.GetComponent<Bullet>() != null){
			da += other.gameObject.GetComponent<Bullet>().Da;
			} else {
			// Objects tagged bullet that have no Bullet component are read as bulletProbe.
			da += other.gameObject.GetComponent<bulletProbe>().Da;
			}
			IsDamage = true;
		}
		if(other.gameObject.tag == "bulletE"){
			// The enemy bullet is flagged as having hit.
			other.gameObject.GetComponent<BulletEnemy>().IsDamage = true;
			da += other.gameObject.GetComponent<BulletEnemy>().Da;
			IsDamage = true;
		}
	}
	
	void OnTriggerExit2D(Collider2D other){
		// Explosion damage lands when the explosion's trigger leaves the box, not when it enters.
		if(other.gameObject.tag == "Explosion"){
			da += other.gameObject.GetComponent<Explosion>().Da;
			IsDamage = true;
		}
	}

}
