/*
 * Once activated, plays a sound and explosion, then 0.6 seconds later spawns Enemy here and
 * destroys itself.
 */
using UnityEngine;

public class corpes : MonoBehaviour {
	public GameObject Enemy;
	/// <summary>
	/// Clone is static, shared by every corpes.
	/// </summary>
	public static GameObject Clone;
	public bool IsActivated;
	public bool temp;

	// Use this for initialization
	void Start () {
		temp = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (IsActivated && temp) {
			// Invoke finds the parameterless Instantiate method declared below by name.
			Invoke ("Instantiate", 0.6f);
			GetComponent<AudioSource>().Play();
			transform.FindChild("ExplodeEnemy1").FindChild("pivot").GetComponent<tk2dSpriteAnimator>().Play("ExplosionEnemy1");
			temp = false;
		}

		if (MainManager.turn) {
			Die();		
		}
	}

	void Instantiate () {
		Clone = Instantiate(Enemy);
		Clone.transform.position = transform.position;
		Die ();
	}

	void Die () {
		Destroy (gameObject);		
	}
}
