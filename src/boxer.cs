/*
 * While IsStart is set, spawns a box at its own position on a random interval, choosing among four
 * prefabs with a weighted roll in Gamble. Before IsStart is set, it deletes objects tagged things
 * that overlap it.
 */
using UnityEngine;

public class boxer : MonoBehaviour {

	public bool IsStart;
	public GameObject Box;
	public GameObject Box0;
	public GameObject Box1;
	public GameObject Box2;
	public GameObject Box3;
	public float RaTimer;
	public float Rate;
	public int temp;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(IsStart){
		// A new interval of 2.5 to 12.5 s is drawn every frame, but only the one drawn on a spawn
		// frame is used.
		Rate = Random.Range(2.5f, 12.5f);
		if(RaTimer <= 0){ 
			Gamble();
				GameObject Clone = Instantiate(Box);
				// On spawned copies, NotStatic on CargoR_Spawner is cleared when that component is
				// present.
				if(Clone.GetComponent<CargoR_Spawner>() != null){
				Clone.GetComponent<CargoR_Spawner>().NotStatic = false;
				}
				Clone.transform.position = transform.position + new Vector3(0, 0, 0.01f);
				RaTimer = Rate;}
		RaTimer -= Time.deltaTime;
		}
		
	}

	void OnTriggerStay2D(Collider2D other) {
		if(other.tag == "things" && !IsStart){
			Destroy(other.gameObject);
		}
	}

	void Gamble (){

		// The range excludes 120, so temp runs from 1 to 119, giving Box3 10 chances, Box2 15,
		// Box1 15 and Box0 79.
		temp = Random.Range(1, 120);

		if(temp <= 10){Box = Box3;}
		if(temp >10 && temp <= 25){Box = Box2;}
		if(temp >25 && temp <= 40){Box = Box1;}
		if(temp >40 && temp <= 120){Box = Box0;}

	}
}
