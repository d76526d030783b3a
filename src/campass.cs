/*
 * Points an arrow sprite at a target chosen by RoomManager.IA. Outside that state, when IsOn is
 * set, the target is the nearest "door"-tagged object. Inside it, the target is the nearest
 * non-static spawner among "enemy"-tagged objects. When no spawner is found, it falls back to the
 * nearest enemy without a spawner and sets ShutDownSpawner. Rotation comes from the angle of the
 * offset to the target. The sprite alpha pulses between 0 and 1.2 through the static black flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class campass : MonoBehaviour {
	
	public static bool IsOn = true;
	public GameObject target;
	public static bool ShutDownSpawner ;
	
	/// <summary>
	/// These are fields, not locals, so a search that finds no candidate returns whatever the
	/// previous search stored.
	/// </summary>
	GameObject closestDoor;
	GameObject ClosestHive;
	GameObject ClosestEnemy;
	public static float angle;
	public static Vector3 Ang;
	
	public float distance;
	
	public Sprite S1;
	public Sprite S2;
	public static float AlphaValue;
	public float Time;
	private static bool _state = false;
	public static bool black;
	public bool SDS = true;
	
	GameObject FindClosestDoor () {
		GameObject[] doors = GameObject.FindGameObjectsWithTag ("door");
		// Comparing squared distances keeps the same order as true distances without taking square
		// roots.
		float closestDistance = Mathf.Infinity;
		Vector3 position = transform.position;
		foreach (GameObject door in doors) { Vector3 diff = door.transform.position - position;
			float curdistance = diff.sqrMagnitude;
			if(curdistance < closestDistance){
				closestDoor = door;
				closestDistance = curdistance;
			}
  		}
		return closestDoor;
	}
	
	GameObject FindClosestHive () {
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ("enemy");
		float closestDistance = Mathf.Infinity;
		Vector3 position = transform.position;
		foreach (GameObject enemy in enemies) { Vector3 diff = enemy.transform.position - position;
			float curdistance = diff.sqrMagnitude;
			// ShutDownSpawner is cleared whenever a qualifying spawner is found. Update sets it
			// again only when this search returns null.
			if(curdistance < closestDistance && enemy.GetComponent<spawner>() != null && !enemy.GetComponent<spawner>().IsStatic){
				ClosestHive = enemy;
				closestDistance = curdistance;
				ShutDownSpawner = false;
			}
  		}
		return ClosestHive;
	}
	
	GameObject FindClosestEnemy () {
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ("enemy");
		float closestDistance = Mathf.Infinity;
		Vector3 position = transform.position;
		foreach (GameObject enemy in enemies) { 
		Vector3 diff = enemy.transform.position - position;
		float curdistance = diff.sqrMagnitude;
		if(curdistance < closestDistance && enemy.GetComponent<spawner>() == null){
				ClosestEnemy = enemy;
				closestDistance = curdistance;
			}
  		}
		return ClosestEnemy;
	}
	
	void Update () {
		SDS = ShutDownSpawner;

		// && binds tighter than ||, so this reads turn || (turn2 && CurrentStage == 0).
		if (MainManager.turn || MainManager.turn2 && MainManager.CurrentStage == 0) {
			IsOn = true;
		}
		if (Input.GetKeyDown ("x")) {
			Debug.Log (target);
		}
		
		if (!RoomManager.IA) {
			if(IsOn){
				target = FindClosestDoor ();
				GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, AlphaValue);
				GetComponent<SpriteRenderer>().sprite = S1;
				
			}
			else{
				GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
			}
			
		}
		
		else if (RoomManager.IA) {
			target = FindClosestHive ();
			GetComponent<SpriteRenderer>().color = new Color(1, .2f, .2f, AlphaValue);
			GetComponent<SpriteRenderer>().sprite = S1;

			if (target == null) {
				ShutDownSpawner = true;
				target = FindClosestEnemy ();
				GetComponent<SpriteRenderer>().color = new Color(1, .2f, .2f, AlphaValue);
				GetComponent<SpriteRenderer>().sprite = S2;

			}
		}
		
		if (target != null) {
		Ang = target.transform.position - this.transform.position;
		// Atan of y/x lies between -90 and 90 degrees, and adding 180 when x is negative covers
		// the left half. For example, offset (-1,1) gives atan(-1) = -45, then +180 = 135.
		angle = Mathf.Atan(Ang.y/Ang.x)/ Mathf.PI *180;
		
			if (Ang.x < 0) {
				angle = 180 + angle;
			}
			
			// With the -90 offset, a target straight above (angle 90) gives a z rotation of 0.
			transform.eulerAngles = new Vector3(0, 0, angle-90) ;
			distance = Ang.x*Ang.x + Ang.y*Ang.y;
		}
		else{
			GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		}
		
		// The two blocks run in sequence, so on the frame black turns false at 1.2, the fade-down
		// block also runs.
		if (black){
			// UnityEngine.Time is written in full because the field Time hides the class.
			Time += UnityEngine.Time.deltaTime;
			if (Time > 0.2f) {
				_state = true;
				Time = 0;
			}
			if (_state) {
				AlphaValue += 0.1f;
			}
			if(AlphaValue >= 1.2f){
					AlphaValue = 1.2f;
					black = false;
			}
		}
		
		if (!black){
			Time += UnityEngine.Time.deltaTime;
			if (Time > 0.2f) {
				_state = true;
				Time = 0;
			}
			if (_state) {
				AlphaValue -= 0.1f;
			}
			if(AlphaValue <= 0){
					AlphaValue = 0;
					black = true;
			}
		}
	}
}
