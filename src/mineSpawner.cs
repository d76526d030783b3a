/*
 * Moves to the MagnetFollow object, plays the born clip, and places spawnNum sparks at random
 * offsets. 0.65 seconds later, M swaps each spark for a mine at the same point. Pos and clone must
 * hold at least spawnNum entries, because both loops index them directly.
 */
using UnityEngine;

public class mineSpawner : MonoBehaviour {

	//オブジェクトのプロパティ
	public AudioClip born;
	public GameObject mine;
	public GameObject Spark;


	//PublicVal
	public int spawnNum;

	//Targetの場所を認識させる
	public Transform target;


	//InstansObject
	public GameObject[] clone;

	//CloneMaterial
	public Vector3[] Pos;

	public float RaTimer;

	public float scal;


	// Use this for initialization
	void Start () {
		target = GameObject.Find ("MagnetFollow").transform;
		transform.position = target.position;
		GetComponent <AudioSource>().clip = born;
		GetComponent <AudioSource>().Play ();
		for (var i = 0; i < spawnNum; i += 1) {
			// The spread widens with spawnNum: with 4 mines, each axis is offset by up to 0.6
			// units in either direction.
			Pos [i] = new Vector3 (transform.position.x + Random.Range (-0.15f * spawnNum, 0.15f * spawnNum), transform.position.y + Random.Range (-0.15f * spawnNum, 0.15f * spawnNum), 0.001f);
			clone [i] = Instantiate (Spark);
			clone [i].gameObject.transform.position = Pos [i];
			clone [i].transform.FindChild ("pivot").GetComponent <tk2dSpriteAnimator>().playAutomatically = true;
			clone [i].transform.localScale = new Vector3 (0.4f * scal, 0.4f * scal, 0.4f * scal);
		}
		Invoke ("M", 0.65f);
	}
	
	void Update () {
	}

	void M () {
		for (var i = 0; i < spawnNum; i += 1) {
			Destroy (clone[i]);
			// Reuses Pos so that each mine appears exactly where its spark stood.
			Instantiate (mine, Pos[i], Quaternion.identity);
		}
	}
}
