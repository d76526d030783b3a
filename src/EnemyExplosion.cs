/*
 * Runs an enemy that lunges at the nearest object tagged "play", takes damage from bullets and
 * explosions, and dies in an explosion that drops cubes and money. Each Update first reads damage
 * queued in da by the collision callbacks in earlier frames. It then tints the sprite by remaining
 * health and every Rate seconds turns toward the target and pushes forward with Espeed. Once Life
 * reaches 0 the lights come on, and Die runs 0.6 seconds later. Die spawns the explosion and
 * drops, destroys the object, and updates the static EnemyManager and GameOver counters.
 * MainManager.turn sets Life to 0 every frame it is set.
 */
using UnityEngine;

public class EnemyExplosion : MonoBehaviour {
	public float Life;
	public float accuracy;
	public float Espeed;
	public float Rate;
	
	public Rigidbody2D projectile;
	public GameObject Clone;
	public GameObject Expl;
	public string ExplosionEnemy;
	public GameObject Cube;
	public int CNum;
	
	public float MoneyNum;
	public GameObject Money;
	public float RaTimer;

	public bool addforce = false;
	public float angle = 0;
	public float Ac;
	public bool Isdead;
	public bool DieTemp;
	public bool IsDamage;
	public bool IsDamagetemp;
	public float da;
	
	public GameObject Player;
	public GameObject ClosestTarget;

	public float distance ;

	public bool LightOn;

	public float C;
	public float Ct;

	public bool IsParalised;
	public float Estemp;
	public float RateT;

	public GameObject paraLy;

	// Use this for initialization
	void Start () {
		EnemyManager.EneNum ++;
		// C keeps the starting Life, so Ct = Life / C is 1 at full health.
		C = Life;
		int num = Random.Range (1, 4);
	}

	void ReS () {
		Espeed = Estemp;
	}
	
	// Update is called once per frame
	void Update () {
		// One-shot stun: the flag is cleared at once, speed is stored in Estemp and ReS restores
		// it after UltimateManager.ParalyT. A stun that comes while stunned waits for ReS, so
		// Estemp never saves the zero speed.
		if (IsParalised && Espeed != 0) {
			Estemp = Espeed;
			IsParalised = false;
			Espeed = 0;
			Invoke ("ReS", UltimateManager.ParalyT);
			
			GameObject clone = Instantiate(paraLy);
			clone.transform.position = transform.position + new Vector3 (0, 0, -0.1f);
			clone.transform.parent = this.transform;
			Destroy(clone, UltimateManager.ParalyT);
		}
		Ct = Life / C;
		// Life can drop below 0, and Mathf.Sqrt of a negative gives NaN, so Ct is held at 0.
		if (Ct < 0) {
			Ct = 0;		
		}



		if (IsDamagetemp) {
			transform.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1); 
		} else {
			// The colour fades from white toward dark red as health falls: Ct 0.25 gives sqrt 0.5
			// and colour (0.75, 0.5, 0.5), and Ct 0 gives (0.5, 0, 0).
			transform.GetComponent<SpriteRenderer>().color = new Color(0.5f + Mathf.Sqrt(Ct) * 0.5f, Mathf.Sqrt(Ct), Mathf.Sqrt(Ct), 1); 
		}
		
		if (LightOn) {
			transform.FindChild ("Light").FindChild ("Sphere").GetComponentInChildren<MeshRenderer> ().enabled = true;
			transform.FindChild ("Light").FindChild ("Sphere (1)").GetComponentInChildren<MeshRenderer> ().enabled = true;
			transform.FindChild ("Light").FindChild ("Sphere (2)").GetComponentInChildren<MeshRenderer> ().enabled = true;
			transform.FindChild ("Light").FindChild ("Sphere (3)").GetComponentInChildren<MeshRenderer> ().enabled = true;
		} else {
			transform.FindChild ("Light").FindChild ("Sphere").GetComponentInChildren<MeshRenderer> ().enabled = false;
			transform.FindChild ("Light").FindChild ("Sphere (1)").GetComponentInChildren<MeshRenderer> ().enabled = false;
			transform.FindChild ("Light").FindChild ("Sphere (2)").GetComponentInChildren<MeshRenderer> ().enabled = false;
			transform.FindChild ("Light").FindChild ("Sphere (3)").GetComponentInChildren<MeshRenderer> ().enabled = false;
		}


		
		// If no "play" object exists, ClosestTarget keeps its earlier value.
		FindClosestTarget();
		Player = ClosestTarget;
		Vector3 EnemyToPlayer = Player.transform.position - gameObject.transform.position;
		distance = Mathf.Sqrt(EnemyToPlayer.x * EnemyToPlayer.x + EnemyToPlayer.y * EnemyToPlayer.y);


		if ( RaTimer <= 0 ) {
			RaTimer = Rate;
			// Atan only returns -90..90 degrees, so targets to the left get 180 added: a target at
			// (-1, 1) gives -45 + 180 = 135.
			angle = Mathf.Atan(EnemyToPlayer.y/EnemyToPlayer.x)/Mathf.PI *180;
			
			if(EnemyToPlayer.x<0){
				angle = 180 + angle;
			}
			Ac = Random.Range(-accuracy,accuracy);
			// Subtracting 90 turns local up toward the target, e.g. angle 0 gives z -90, which
			// points up along +x, the axis AddRelativeForce uses below.
			gameObject.transform.eulerAngles = new Vector3(0,0,angle - 90 +Ac);
			// The force is applied once per Rate seconds as a lunge, not every frame.
			GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up * Espeed);
		}
		RaTimer -= Time.deltaTime;

		if (IsDamage) {
			// da is cleared once applied, so all hits queued since the last Update count together.
			Life -= da;
			da = 0;
			IsDamage = false;
			IsDamagetemp = true;
			// The red flash lasts about ten frames at the current frame time.
			Invoke ("cancle", 10 * Time.deltaTime);
		}
		
		// DieTemp makes death run once: Die follows 0.6 seconds after Life first reaches 0.
		if (Life <= 0) {
			LightOn = true;
			if (!DieTemp) {
				DieTemp = true;
				Invoke ("Die", 0.6f);
			}
			// The explosion animation is played every frame while Life stays at or below 0.
			transform.FindChild("ExplodeEnemy1").FindChild("pivot").GetComponent<tk2dSpriteAnimator>().Play("ExplosionEnemy1");
		}

		if (MainManager.turn) {
			Life = 0;
		}
	}

	void cancle() {
		IsDamagetemp = false;
	}

	public void Die () {
		Isdead = true;
		Clone = Instantiate(Expl);
		Clone.transform.position = transform.position;
		if(Expl.name == "ExplodeEnemy1"){
			Clone.transform.FindChild("pivot").GetComponent<tk2dSpriteAnimator>().PlayFromFrame(15);
		}
		Clone.transform.FindChild("pivot").GetComponent<tk2dSpriteAnimator>().Play("ExplosionEnemy1");
		Isdead = false;
		// The drops spawn at this position before the object is destroyed.
		CubeBorn ();
		MoneyBorn ();
		Destroy (gameObject);
		GameOver.EnemyKill ++;
		EnemyManager.EneNum --;
	}

	void OnCollisionEnter2D(Collision2D other){
		if(other.gameObject.tag == "bullet") {
			if(other.gameObject.GetComponent<bulletProbe>() == null)	{
				// Bullets without a bulletProbe must carry a Bullet component for their Da.
				da += other.gameObject.GetComponent<Bullet>().Da;
			}	else	{
				da += other.gameObject.GetComponent<bulletProbe>().Da;
			}
			IsDamage =  true;
		}
		if(other.gameObject.tag == "player"){
			// Touching the player kills this enemy at once.
			Life = 0;
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "bullet") {
			if(other.gameObject.GetComponent<bulletProbe>() == null)	{
				da += other.gameObject.GetComponent<Bullet>().Da;
			}	else	{
				da += other.gameObject.GetComponent<bulletProbe>().Da;
			}
			IsDamage =  true;
		}
	}

	void CubeBorn() {
		// A CNum of 1 drops one cube. Larger values drop CNum - 2 cubes, e.g. 4 gives two, each
		// with a random z rotation.
		if (CNum == 1) {
			Clone = Instantiate(Cube);
			Clone.transform.position = transform.position;
		}
		for (int i=2; i<CNum; i++) {
			Clone = Instantiate(Cube);
			angle = Random.Range(-180,180);
			Clone.transform.eulerAngles = new Vector3(0,0,angle);
			Clone.transform.position = transform.position;
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.tag == "Explosion") {
			// Blast damage is taken when this enemy leaves the blast's trigger.
			da += other.gameObject.GetComponent<Explosion>().Da;
			IsDamage = true;
		}

	}

	void MoneyBorn() {
		if (MoneyNum == 1) {
			Clone = Instantiate(Money);
			Clone.transform.position = transform.position;
		}
		// MoneyNum is a float, so 3.5 also gives i = 2 and 3, two coins, each pushed with force 10
		// along its random heading.
		for(int i=2;i<MoneyNum;i++)
		{
			Clone = Instantiate(Money);
			angle = Random.Range(-180,180);
			Clone.transform.eulerAngles = new Vector3(0,0,angle);
			Clone.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up * 10);
			Clone.transform.position = transform.position;
		}

	}
	GameObject FindClosestTarget(){
		GameObject[] gos;
		gos = GameObject.FindGameObjectsWithTag("play");
		float distance = Mathf.Infinity;
		Vector3 position = transform.position;
		foreach (GameObject go in gos){
			Vector3 diff = (go.transform.position - position);
			// Squared distances compare in the same order as distances without a square root.
			float cur_distance = diff.sqrMagnitude;
			if(cur_distance < distance)
			{
			   ClosestTarget = go;
			   distance = cur_distance;
			}
		}
		return ClosestTarget;
	}

}
