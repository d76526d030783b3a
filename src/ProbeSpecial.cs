/*
 * Gives a probe one of three behaviours, chosen by SpaecialType. "A" attaches a splash effect, and
 * on touching an enemy it plays a sound, sets IsParalised on any Enemy1, EnemyAround or
 * EnemyExplosion component, and spins the enemy. "B" cycles a child fire object, on for timer1
 * seconds and off for timer2 seconds, endlessly. "C" spawns a small shock effect every frame and
 * flings touching enemies away from the probe.
 */
using UnityEngine;

public class ProbeSpecial : MonoBehaviour {
	public string SpaecialType;
	public GameObject Splash;	
	public AudioClip Paral;	
	public GameObject fire;	
	public bool temp;
	public float timer1;
	public float timer2;
	public GameObject Clone;
	public float ang=1f;
	public GameObject shock;
	public AudioClip shoc;
	// Use this for initialization
	void Start () {
		if (SpaecialType=="A") {
		GameObject S = Instantiate(Splash);
		
		S.transform.position = transform.position + new Vector3(0f,0f,-0.1f);
		S.transform.parent = this.transform;
		}
		if (SpaecialType=="B") {
			temp=true;
			// OnF_ and OffF_ schedule each other through Invoke. Because temp flips in each, a
			// repeated call cannot add a second fire clone.
			OnF_();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (SpaecialType=="C") {
			GameObject S = Instantiate(shock);
		// Every frame adds a new, smaller, short-lived shock emitter at the probe.
		S.GetComponent<EllipsoidParticleEmitter>().maxSize=0.25f;
		S.GetComponent<EllipsoidParticleEmitter>().maxEnergy=0.35f;
		S.transform.position = transform.position + new Vector3(0f,0f,-0.1f);		
		}
	}
	void OnF_(){
		if (temp) {
			temp=false;
		Clone = Instantiate(fire);
		Clone.transform.position = transform.position + new Vector3(0f,0f,-0.1f);
		Clone.transform.parent = this.transform;
		Invoke("OffF_",timer1);
		}
	}
	void OffF_(){
		if (!temp) {
			temp=true;
			Destroy(Clone);
			Invoke("OnF_",timer2);
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag=="enemy" && SpaecialType=="A") {
			GetComponent<AudioSource>().clip = Paral;
			GetComponent<AudioSource>().Play();
			if(other.gameObject.GetComponent<Enemy1>()!=null){
				other.gameObject.GetComponent<Enemy1>().IsParalised=true;
			}
			if(other.gameObject.GetComponent<EnemyAround>()!=null){
				other.gameObject.GetComponent<EnemyAround>().IsParalised=true;
			}
			if(other.gameObject.GetComponent<EnemyExplosion>()!=null){
				other.gameObject.GetComponent<EnemyExplosion>().IsParalised=true;
			}
			if(other.gameObject.GetComponent<Rigidbody2D>()!=null){
				other.gameObject.GetComponent<Rigidbody2D>().AddTorque(100f);
			}
		}
		if (other.tag == "enemy" && SpaecialType=="C") {
			if(other.gameObject.GetComponent<Rigidbody2D>()!=null){
				
				GetComponent<AudioSource>().clip = shoc;
				GetComponent<AudioSource>().Play();
				GameObject S = Instantiate(shock);
		
		S.transform.position = transform.position + new Vector3(0f,0f,-0.1f);		
				Vector3 Center = transform.position;
				Vector3 target = other.transform.position;
				Vector3 offset = target - Center;
				// The push grows with distance: an enemy 0.5 units away gets a force of 4500.
				other.gameObject.GetComponent<Rigidbody2D>().AddForce(offset*9000f);
			}
		}
	}
}
