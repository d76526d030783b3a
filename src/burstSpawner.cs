/*
 * Spawns one burst of a random type: 0.1 s after Start it copies RoomManager's MinB and MaxB, and
 * the next Update picks a number in that range, maps it to a type letter and spawns the Cargo
 * prefab with it.
 */
using UnityEngine;

public class burstSpawner : MonoBehaviour {

	public GameObject Cargo;
	public string type;
	public int Num;
	public int max;
	public int min;
	public bool temp;
	public static int k = 0;
	public static int i = 0;

	// Use this for initialization
	void Start () {
		Invoke ("Hajime",0.1f);
	}

	void Hajime() {

		max = RoomManager.MaxB;
		min = RoomManager.MinB;
		temp = true;
	}

	// Update is called once per frame
	void Update () {

		if (temp) {

			// max + 1 because integer Range excludes its upper bound.
			Num = Random.Range (min, max + 1);

			Number ();

			var clone = Instantiate (Cargo);
			clone.GetComponent<burst> ().type = type;
			clone.transform.position = this.transform.position;

			temp = false;

		}

	}

	void Number(){
		
		if (Num == 1) {
			type = "A";
		}

		if (Num == 2) {
			type = "B";
		}

		if (Num == 3) {
			type = "C";
		}

		if (Num == 4) {
			type = "D";
		}

		if (Num == 5) {
			type = "E";
		}

		if (Num == 6) {
			type = "F";
		}

		if (Num == 7) {
			type = "G";
		}

	}

}
