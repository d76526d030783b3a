/*
 * A magnet that, while RoomManager.IA holds and it is activated, gathers nearby "enemy" and "play"
 * objects into the fixed slot lists Targs and Targs2. Stretch then pulls or pushes those objects
 * and draws in the tank. Update runs an on/off cycle on Invoke timers unless NotTimer keeps the
 * magnet on, and it blinks three child spheres.
 */
using UnityEngine;
using System.Collections.Generic;

public class magnet : MonoBehaviour {

	public bool NotTimer;
	public bool IsAlie;

	public bool IsActivated;
	public bool IsOut;
	public float Sspeed;

	public int i;
	public int i2;
	public int j;
	public int j2;
	public int max;
	public int max2;

	public List<GameObject> Targs;
	public List<GameObject> Targs2;
	public GameObject tank;

	public float distance;
	public float distance2;
	public float angle;


	public float RaTimer;
	public float Freq;
	
	public float Time1;
	public float Time2;
	
	public bool temp;
	public bool temp2;

	// Use this for initialization
	void Start () {
		Freq = 0.5f;
		temp = false;
		IsActivated = false;
		tank = GameObject.Find ("tank");
	}
	
	// Update is called once per frame
	void Update () {
		if (RoomManager.IA) {
			if (IsActivated) {
				FindTarget ();
				FindTarget2 ();
				Stretch ();
				transform.Find ("Sphere").GetComponent <MeshRenderer> ().enabled = true;
			} else {
				// Dropping max and max2 to 1 means the next active frame's Stretch visits only
				// slot 0 until FindTarget records a hit.
				i = 0;
				max = 1;
				i2 = 0;
				max2 = 1;
				transform.Find ("Sphere").GetComponent <MeshRenderer> ().enabled = false;
			}
			// j and j2 index the Targs lists and keep counting across frames. They restart at 0
			// when the counts reach 16 and 8, or the end of their list.
			if (max >= 16) {
				j = 0;
			}
			if (max2 >= 8) {
				j2 = 0;
			}
			// Toggles the three outer spheres every Freq seconds; turnOn2 and turnOff switch Freq
			// to 0.1 and 0.6.
			if (RaTimer <= 0) {
				RaTimer = Freq;
				transform.Find ("Sphere (1)").GetComponent <MeshRenderer> ().enabled = !transform.FindChild ("Sphere (1)").GetComponent <MeshRenderer> ().enabled;
				transform.Find ("Sphere (2)").GetComponent <MeshRenderer> ().enabled = !transform.FindChild ("Sphere (2)").GetComponent <MeshRenderer> ().enabled;
				transform.Find ("Sphere (3)").GetComponent <MeshRenderer> ().enabled = !transform.FindChild ("Sphere (3)").GetComponent <MeshRenderer> ().enabled;
			}
			RaTimer -= Time.deltaTime;
			
			// With NotTimer set, Update starts the sound when it is not playing and sets
			// IsActivated every frame while RoomManager.IA holds.
			if (!NotTimer) {
				// Integer Random.Range gives an idle time of 5 to 19 seconds. turnOn2 fires 2.5
				// seconds earlier to speed up the blink, and turnOff clears temp to start the next
				// cycle.
				if (!temp) {
					Time1 = Random.Range (5, 20);
					temp = true;
					Invoke ("turnOn", Time1);
					Invoke ("turnOn2", Time1 - 2.5f);
				}
				// temp2 is set by turnOn, so the active period of 3 to 5 seconds is scheduled only
				// after the magnet switches on.
				if (temp2) {
					Time2 = Random.Range (3, 6);
					temp2 = false;
					Invoke ("turnOff", Time2);
				}
			} else {
				if (!GetComponent <AudioSource> ().isPlaying) {
					GetComponent <AudioSource> ().Play ();
				}
				IsActivated = true;
			}
		} else {
			transform.Find ("Sphere (1)").GetComponent <MeshRenderer> ().enabled = false;
			transform.Find ("Sphere (2)").GetComponent <MeshRenderer> ().enabled = false;
			transform.Find ("Sphere (3)").GetComponent <MeshRenderer> ().enabled = false;
			transform.Find ("Sphere").GetComponent <MeshRenderer> ().enabled = false;
		}
	}

	void turnOn () {
		GetComponent <AudioSource>().Play();
		temp2 = true;
		IsActivated = true;
	}
	
	void turnOn2 () {
		Freq = 0.1f;
	}
	void turnOff () {
		temp = false;
		IsActivated = false;
		Freq = 0.6f;
	}


	GameObject FindTarget () {
		GameObject[] objs = GameObject.FindGameObjectsWithTag ("enemy");
		Vector3 pos = transform.position;

		// Each hit is written into slot j as in a ring buffer, and max is set to j before any
		// wrap. With 4 slots and 5 hits, slots 0 to 3 and then slot 0 are written, and max ends at
		// 1.
		foreach (GameObject obj in objs) {
			Vector3 dis = obj.transform.position - pos;
			float dist1 = dis.sqrMagnitude;

			// The squared range of 0.5 to 4 keeps hits between about 0.71 and 2 units away.
			if (dist1 <= 4 && dist1 >= 0.5f) {
				Targs[j] = obj;
				j += 1;
				max = j;
				if (j >= Targs.Count) {
					j = 0;
				}
			}
		}
		// Reads the next slot to be written.
		return Targs [j];
	}
	GameObject FindTarget2 () {
		GameObject[] objs = GameObject.FindGameObjectsWithTag ("play");
		Vector3 pos = transform.position;
		
		foreach (GameObject obj in objs) {
			Vector3 dis = obj.transform.position - pos;
			float dist1 = dis.sqrMagnitude;
			
			if (dist1 <= 4 && dist1 >= 0.5f) {
				Targs2[j2] = obj;
				j2 += 1;
				max2 = j2;
				if (j2 >= Targs2.Count) {
					j2 = 0;
				}
			}
		}
		return Targs2 [j2];
	}

	void Stretch () {
		i = 0;
		while (i < max) {
			if (Targs[i] != null) {
				Vector3 tarPos = Targs [i].transform.position;
				Vector3 magPos = transform.position;
				Vector3 Dis = tarPos - magPos;
				distance = Mathf.Sqrt (Dis.x * Dis.x + Dis.y * Dis.y);
				angle = Mathf.Atan (Dis.y / Dis.x) / Mathf.PI * 180;
				if (Dis.x < 0) {
					angle = 180 + angle;
				}
				// angle points from the magnet to the target, so angle - 90 turns the target's
				// local up away from the magnet; relative down then pulls it inward and relative
				// up pushes it out.
				Targs [i].transform.eulerAngles = new Vector3 (0, 0, angle - 90);
				// The pull grows with distance (Sspeed times 2 at 2 units) and collapses to a
				// factor of 0.1 within 0.6 units.
				if (distance <= 0.6f) {
					distance = 0.1f;
				}
				if (Targs[i].GetComponent <Rigidbody2D>() != null && distance <= 4) {
                    if (!IsOut) {
						Targs [i].GetComponent <Rigidbody2D> ().AddRelativeForce (Vector3.down * Sspeed * distance);
					} else {
						// The push falls off as Sspeed / distance. Distance was already set to 0.1
						// within 0.6 units, so the 0.5 floor caps the push at twice Sspeed.
						if (distance <= 0.5f) {
							distance = 0.5f;
						}
						Targs [i].GetComponent <Rigidbody2D> ().AddRelativeForce (Vector3.up * Sspeed / (distance));
					}
				}
			}
			i += 1;
		}
		i2 = 0;
		while (i2 < max2) {
			if (Targs2[i2] != null) {
				Vector3 tarPos = Targs2 [i2].transform.position;
				Vector3 magPos = transform.position;
				Vector3 Dis = tarPos - magPos;
				distance2 = Mathf.Sqrt (Dis.x * Dis.x + Dis.y * Dis.y);
				angle = Mathf.Atan (Dis.y / Dis.x) / Mathf.PI * 180;
				if (Dis.x < 0) {
					angle = 180 + angle;
				}
				// Play objects are turned and pulled only when they carry a Rigidbody2D and sit
				// within 3.5 units.
				if (Targs2[i2].GetComponent <Rigidbody2D>() != null && distance2 <= 3.5f) {
					Targs2 [i2].transform.eulerAngles = new Vector3 (0, 0, angle - 90);
					if (distance2 <= 0.6f) {
						distance2 = 0.1f;
					}
						Targs2 [i2].GetComponent <Rigidbody2D> ().AddRelativeForce (Vector3.down * Sspeed * distance2);
				}
			}
			i2 += 1;
		}
		// -Dis points from the tank to the magnet in world space. The force is Sspeed / 2 from 0.6
		// to 3 units; at 0.5 units distance2 becomes 0.1, which gives 2.5 times Sspeed.
		if (tank != null && !IsAlie) {
			Vector3 tarPos = tank.transform.position;
			Vector3 magPos = transform.position;
			Vector3 Dis = tarPos - magPos;
			distance2 = Mathf.Sqrt (Dis.x * Dis.x + Dis.y * Dis.y);
			if (distance2 <= 0.6f) {
				distance2 = 0.1f;
			}
			if (distance2 <= 3) {
				tank.GetComponent <Rigidbody2D>().AddForce(-Dis * Sspeed / (distance2*2));
			}
			
		}
	}

	/// <summary>
	/// Enemy or play bodies that hit at speed 10 or more get a relative-up push of Sspeed times
	/// their speed.
	/// </summary>
	void OnCollisionEnter2D(Collision2D other) {
		if (other.gameObject.tag == "enemy") {
			if (other.gameObject.GetComponent <Rigidbody2D>() != null) {
				if (other.gameObject.GetComponent <Rigidbody2D> ().velocity.magnitude >= 10) {
					other.gameObject.GetComponent <Rigidbody2D> ().AddRelativeForce (Vector3.up * Sspeed * other.gameObject.GetComponent <Rigidbody2D> ().velocity.magnitude);
				}
			}
		}
		if (other.gameObject.tag == "play") {
			if (other.gameObject.GetComponent <Rigidbody2D>() != null) {
				if (other.gameObject.GetComponent <Rigidbody2D> ().velocity.magnitude >= 10) {
					other.gameObject.GetComponent <Rigidbody2D> ().AddRelativeForce (Vector3.up * Sspeed * other.gameObject.GetComponent <Rigidbody2D> ().velocity.magnitude);
				}
			}
		}
	}
}
