using UnityEngine;

public class test : MonoBehaviour {
	public GameObject empty;

	void Start () {
	}
	
	/// <summary>
	/// Spawns a copy of empty every frame and pushes it along its local up with force 100. empty
	/// must carry a Rigidbody2D.
	/// </summary>
	void Update () {
		GameObject T = Instantiate (empty);
		T.transform.position = this.transform.position;
		T.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up*100);
	}
}
