/*
 * Shows IsActive once the level of the stat named by U_Type reaches U_Code, else NotActive, so
 * U_Code 2 lights after the second purchase. Other U_Type values leave the sprite unchanged.
 */
using UnityEngine;

public class GUI_UpgradeCube : MonoBehaviour {

	public string U_Type;	
	public int U_Code;

	public Sprite NotActive;
	public Sprite IsActive;

	// Update is called once per frame
	void Update () {
		if (U_Type == "A") {
			if (GUI_UpgradeManager.Status1_Level >= U_Code) {
				GetComponent<SpriteRenderer> ().sprite = IsActive;
			} else {
				GetComponent<SpriteRenderer> ().sprite = NotActive;
			}
		}
		if (U_Type == "B") {
			if (GUI_UpgradeManager.Status2_Level >= U_Code) {
				GetComponent<SpriteRenderer> ().sprite = IsActive;
			} else {
				GetComponent<SpriteRenderer> ().sprite = NotActive;
			}
		}
		if (U_Type == "C") {
			if (GUI_UpgradeManager.Status3_Level >= U_Code) {
				GetComponent<SpriteRenderer> ().sprite = IsActive;
			} else {
				GetComponent<SpriteRenderer> ().sprite = NotActive;
			}
		}
	}

}
