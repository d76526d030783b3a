/*
 * Buys one level of the stat named by type (A, B or C) on click. Buy takes the shared
 * GUI_UpgradeManager.cost from the player's TankMove.Money, raises that cost, and sets a
 * StatusN_IsUp flag that GUI_UpgradeManager applies in its next Update; hovering swaps sprites and
 * plays sounds.
 */
using UnityEngine;

public class GUI_UpgradeButton : MonoBehaviour {

	public bool IsLocked = false;
		
	public AudioClip Bought;
	public AudioClip over;
	public AudioClip warn;

	public string type;

	public Sprite NotActive;
	public Sprite IsActive;

	void Update(){
		Set ();
		if (IsLocked) {
			GetComponent<SpriteRenderer> ().sprite = NotActive;
		}
	}

	void OnMouseDown(){
		// Money equal to the cost is enough. A locked button ignores clicks, and a click without
		// enough money tints the uMoney label red for one second.
		if (GameObject.FindWithTag ("player").GetComponent<TankMove>().Money - GUI_UpgradeManager.cost >= 0 && !IsLocked) {
			GetComponent<AudioSource> ().clip = Bought;
			GetComponent<AudioSource> ().Play();
			Buy ();
		} else {
			if (!IsLocked) {
				GameObject.Find ("uMoney").GetComponent<TextMesh> ().color = new Color (1, 0.1f, 0.1f, 1);
				Invoke ("Enough", 1f);
				GetComponent<AudioSource> ().clip = warn;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

	private void Buy(){
		GameObject.FindWithTag ("player").GetComponent<TankMove>().Money =  GameObject.FindWithTag ("player").GetComponent<TankMove>().Money - GUI_UpgradeManager.cost; 
		// The price is shared by all three buttons, so with cost 10 and Rate 2 each purchase of
		// any stat doubles it: 10, 20, 40.
		GUI_UpgradeManager.cost *= GUI_UpgradeManager.Rate;
		if (type == "A") {
			GUI_UpgradeManager.Status1_IsUp = true;
		}
		if (type == "B") {	
			GUI_UpgradeManager.Status2_IsUp = true;
		}
		if (type == "C") {
			GUI_UpgradeManager.Status3_IsUp = true;
		}
	}

	private void Enough(){
		GameObject.Find ("uMoney").GetComponent<TextMesh> ().color = new Color (1, 1, 1, 1);
	}

	void OnMouseEnter(){

		GetComponent<AudioSource> ().clip = over;
		GetComponent<AudioSource> ().Play ();
		GetComponent<SpriteRenderer> ().sprite = IsActive;
	}

	void OnMouseStay(){
		GetComponent<SpriteRenderer> ().sprite = IsActive;
	}
	
	void OnMouseExit(){
		GetComponent<SpriteRenderer> ().sprite = NotActive;
	}

	/// <summary>
	/// Locks the button once its stat reaches level 3; this class never sets IsLocked back to
	/// false.
	/// </summary>
	private void Set(){
		if (type == "A") {
			if (GUI_UpgradeManager.Status1_Level >= 3) {
				IsLocked = true;
			}
		}
		if (type == "B") {
			if (GUI_UpgradeManager.Status2_Level >= 3) {
				IsLocked = true;
			}
		}
		if (type == "C") {
			if (GUI_UpgradeManager.Status3_Level >= 3) {
				IsLocked = true;
			}
		}
	}

}
