/*
 * Runs the player's death sequence once IsDead is set. It disables the turret and weapon
 * components on the object named tank and plays an explosion. On timers it then drops in a dummy
 * renamed tank, hides the real tank and starts BG's black fade. Update watches BG.AlphaValue,
 * turning off the GUI at 0.75 and loading the GameOver scene at 1. DeadTemp guards the one-time
 * part, and Start resets both flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DeadManager : MonoBehaviour {

	public static bool IsDead;
	public static bool DeadTemp;
	public GameObject explode;
	public GameObject explode2;
	public GameObject dummy;
	public GameObject tank;
	// Use this for initialization
	void Start () {
	IsDead = false;
	DeadTemp = false;
	// The original tank is kept as a reference because Die1 later creates a second object with the
	// same name.
	tank = GameObject.Find("tank");
	}
	
	// Update is called once per frame
	void Update () {
		// DeadTemp lets this block run only once even though IsDead stays true.
		if(IsDead && !DeadTemp){ 
			DeadTemp = true;
			GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").GetComponent<GrooveSwitchLeft>().enabled = false;
			GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").GetComponent<GrooveSwitchLeft>().enabled = false;
			GameObject.Find("tank").transform.FindChild("batteryL").GetComponent<BatteryLook>().enabled = false;
			GameObject.Find("tank").transform.FindChild("batteryR").GetComponent<BatteryLook>().enabled = false;
			GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").FindChild("WeaponL1").GetComponent<Weapon>().enabled = false;
			GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").FindChild("WeaponL2").GetComponent<Weapon>().enabled = false;
			GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR1").GetComponent<Weapon>().enabled = false;
			GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR2").GetComponent<Weapon>().enabled = false;
			GameObject Clone = Instantiate(explode);
			Clone.transform.position = tank.transform.position;

			// Die1 at 0.5 s places the dummy 5 units above the tank. Die2 at 1.1 s adds a second
			// explosion, hides the tank and starts the black fade.
			Invoke("Die1", 0.5f);
			Invoke("Die2", 1.1f);

		}

		if(DeadTemp){
			// The GUI shuts off partway through the fade, before the scene change.
			if(BG.AlphaValue >= 0.75f){
				GUIpicture.TurnOffW = true;
				GUIpicture.TurnOffAll = true;
				GameObject.Find("Canvas").GetComponent<GUImain>().enabled = false;
			}


			if(BG.AlphaValue >= 1f){Die3();}
		}
		
	}

	void Die1(){
		GameObject Clone = Instantiate(dummy);
		Clone.name = "tank";
		Clone.transform.position = tank.transform.position + new Vector3(0f,5f,0f);

	}

	void Die2(){

		FireShake.shakeT = true;

		GameObject Clone = Instantiate(explode2);
		// The second explosion is placed at this manager's own position, not at the tank's.
		Clone.transform.position = transform.position;
		Clone.transform.parent = GameObject.Find("tank").transform;

		// Only the original is hidden, through the reference stored in Start.
		tank.gameObject.SetActive(false);
		BG.black = true;
	}

	void Die3(){
		PauseManager.Cont_Init = true;
		SceneManager.LoadScene("GameOver");
	}
}
