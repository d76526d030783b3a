using UnityEngine;

/// <summary>
/// Tutorial hints that GUImain draws while they are true: GUIswitch the weapon-switch keys beside
/// the weapon icons, GUIswitch2 the skill keys under the skill bar. Like UltimateManager's
/// UltimateTorturial, each is raised once, when the thing first becomes usable, and cleared when
/// the player uses it.
/// </summary>
public class toturial : MonoBehaviour {

	public static bool GUIswitch;
	public static bool GUIswitch2;
	// one showing of each hint a run
	private bool switch_temp = true;
	private bool skill_temp = true;

	void Update () {
		// The weapons unlock in the first combat room.
		if (switch_temp && !MainManager.skip && !DoorManager.IsSafet && MainManager.CurrentStage != 0) {
			switch_temp = false;
			GUIswitch = true;
		}
		if (GUIswitch && (Input.GetKeyDown ("q") || Input.GetKeyDown ("e"))) {
			GUIswitch = false;
		}

		if (skill_temp && !MainManager.skip) {
			for (int i = 1; i <= 5; i++) {
				if (GameObject.Find ("skill" + i).GetComponent<GUIskill> ().SkillType != "") {
					skill_temp = false;
					GUIswitch2 = true;
				}
			}
		}
		if (GUIswitch2) {
			for (int i = 1; i <= 5; i++) {
				if (Input.GetKeyDown (i.ToString ())) {
					GUIswitch2 = false;
				}
			}
		}
	}
}
