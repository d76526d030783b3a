/*
 * Runs a random on/off cycle for a spinning body. After an idle time of 8 to 19 seconds, turnOn
 * applies RoateS torque every frame and plays sound for 3 to 5 seconds. The child sphere blinks
 * every Freq seconds and blinks faster from two seconds before switch-on.
 */
using UnityEngine;

public class fan : MonoBehaviour {

	public float RoateS;
	public bool IsActive;
	ForceMode2D mode;
	Vector3 torque;
	public float RaTimer;
	public float Freq;

	public float Time1;
	public float Time2;

	public bool temp;
	public bool temp2;

	void Update () {
		transform.FindChild ("Sphere").transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		if ( RaTimer <= 0) {
			transform.FindChild ("Sphere").GetComponent <MeshRenderer>().enabled = !transform.FindChild ("Sphere").
				GetComponent <MeshRenderer>().enabled;
			RaTimer = Freq;
		}
		RaTimer -= Time.deltaTime;
		
		if (IsActive) {
			GetComponent <Rigidbody2D>().AddTorque(RoateS, mode = ForceMode2D.Force);
		}

		// temp lets only one idle period be scheduled per cycle; turnOff clears it, which starts
		// the next cycle.
		if (!temp) {
			Time1 = Random.Range (8, 20);
			temp = true;
			Invoke ("turnOn", Time1);
			Invoke ("turnOn2", Time1 - 2);
		}
		// temp2 is set by turnOn, so the run time is chosen only once the fan is spinning.
		if (temp2) {
			Time2 = Random.Range (3, 6);
			temp2 = false;
			Invoke ("turnOff", Time2);
		}
	}

	void turnOn () {
		temp2 = true;
		IsActive = true;
		GetComponent <AudioSource>().Play();
	}

	void turnOn2 () {
		Freq = 0.3f;
	}
	void turnOff () {
		GetComponent <AudioSource>().Stop();
		temp = false;
		IsActive = false;
		Freq = 0.6f;
	}
}
