/*
 * Spawns one of two prefabs at random, then loads the Choose scene once BG.AlphaValue reaches 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleStart : MonoBehaviour {

	public GameObject R;
	public GameObject R1;
	public GameObject R2;


	void Start () {
		
		// The int overload of Random.Range excludes its upper bound, so Rad is 1 or 2.
		int Rad = Random.Range (1, 3);
		if (Rad == 1) {
			R = R1;
		}
		if (Rad == 2) {
			R = R2;
		}
			
		Instantiate (R);
	}
	
	void Update () {
	
		if (BG.AlphaValue >= 1) {
			SceneManager.LoadScene("Choose");
			GameObject.Find("MouseFollow").GetComponent<SpriteRenderer>().enabled = false;
		}
	}
}
