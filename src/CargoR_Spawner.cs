/*
 * After a 0.1 s delay, either scatters NumR * TYPE copies of CR by moving this spawner to random
 * spots and cloning at each, or spawns one clone in place and destroys itself a second later.
 */
using UnityEngine;

public class CargoR_Spawner : MonoBehaviour {

	public int TYPE;
	public GameObject CR;
	public static int NumR;
	public GameObject Clone;
	public float x;
	public float y;
	public float z;
	public bool NotStatic;
	public int temp;
	public bool IsRandomAll;

	// Use this for initialization
	void Start () {
		Invoke ("Hajime", 0.1f);
	}
	
	// Update is called once per frame
	void Update () {

	}

	void Hajime(){

		if (NotStatic) {

			// This jitter is overwritten as soon as the loop below runs at least once.
			x = this.transform.position.x + Random.Range (-1f, 1f);
			y = this.transform.position.y + Random.Range (-1f, 1f);
			z = this.transform.position.z;

			transform.position = new Vector3 (x, y, z);

			for (int i = 1; i <= NumR * TYPE; i++) {

				if (!IsRandomAll) {

					// Integer Range excludes 5, giving 1 to 4: left, bottom, top and right bands,
					// each lying 4 to 7 units from the centre on one axis.
					temp = Random.Range (1, 5);
					if (temp == 1) {
						transform.position = new Vector3 (Random.Range (-7f, -4), Random.Range (-7f, 7f), 0);
					} else if (temp == 2) {
						transform.position = new Vector3 (Random.Range (-7f, 7), Random.Range (-4f, -7f), 0);
					} else if (temp == 3) {
						transform.position = new Vector3 (Random.Range (-7f, 7), Random.Range (4f, 7f), 0);
					} else {
						transform.position = new Vector3 (Random.Range (4f, 7), Random.Range (-7f, 7f), 0);
					}

				} else {
					transform.position = new Vector3 (Random.Range (-7f, 7), Random.Range (-7f, 7f), 0);
				}
				Born ();
			}

		} else {

			Born ();
			Invoke ("Die", 1f);

		}
	}

	void Born(){
		Clone = Instantiate (CR);
		Clone.transform.position = this.transform.position;
	}

	void Die(){
		Destroy (gameObject);
	}
}
