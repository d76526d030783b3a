using UnityEngine;

/// <summary>
/// One skill slot, skill1 to skill5. The slot's number key ("1" for skill1 ... "5" for skill5)
/// uses the skill it holds when the slot is ready, by raising the skillManager flag named by
/// SkillType; the slot then counts down from Num seconds and is ready again at zero.
/// </summary>
public class GUIskill : MonoBehaviour {

	/// <summary>
	/// An empty string is an empty slot; otherwise "A_1" to "F_3", the names of skillManager's
	/// static flags.
	/// </summary>
	public string SkillType = string.Empty;
	/// <summary>
	/// The skill's cooldown in seconds, handed over with the skill (TankManager, skillSpawner's
	/// coolD through CargoSkill).
	/// </summary>
	public int Num;
	/// <summary>
	/// Seconds left before the slot is ready; GUImain shows it as a whole number meanwhile.
	/// </summary>
	public float CountDown;
	public bool CanbeActive = true;

	private string Key;

	// Use this for initialization
	void Start () {
		// The key is the last character of the slot's name, so "skill3" listens to "3".
		Key = gameObject.name.Substring(gameObject.name.Length - 1);
	}
	
	// Update is called once per frame
	void Update () {
		if (CountDown > 0) {
			CountDown -= Time.deltaTime;
		}
		if (CountDown <= 0) {
			CountDown = 0;
			CanbeActive = true;
		}

		// An empty slot, or one still counting down, ignores its key.
		if (Input.GetKeyDown(Key) && CanbeActive && SkillType != string.Empty) {
			if (UseSkill()) {
				CanbeActive = false;
				CountDown = Num;
			}
		}
	}

	/// <summary>
	/// Raises the skillManager flag matching SkillType; skillManager runs that skill and clears the
	/// flag. Returns false for a code that names no skill, which leaves the slot ready.
	/// </summary>
	private bool UseSkill(){
		if (SkillType == "A_1") {
			skillManager.A_1 = true;
		} else if (SkillType == "A_2") {
			skillManager.A_2 = true;
		} else if (SkillType == "A_3") {
			skillManager.A_3 = true;
		} else if (SkillType == "B_1") {
			skillManager.B_1 = true;
		} else if (SkillType == "B_2") {
			skillManager.B_2 = true;
		} else if (SkillType == "B_3") {
			skillManager.B_3 = true;
		} else if (SkillType == "C_1") {
			skillManager.C_1 = true;
		} else if (SkillType == "C_2") {
			skillManager.C_2 = true;
		} else if (SkillType == "C_3") {
			skillManager.C_3 = true;
		} else if (SkillType == "D_1") {
			skillManager.D_1 = true;
		} else if (SkillType == "D_2") {
			skillManager.D_2 = true;
		} else if (SkillType == "D_3") {
			skillManager.D_3 = true;
		} else if (SkillType == "E_1") {
			skillManager.E_1 = true;
		} else if (SkillType == "E_2") {
			skillManager.E_2 = true;
		} else if (SkillType == "E_3") {
			skillManager.E_3 = true;
		} else if (SkillType == "F_1") {
			skillManager.F_1 = true;
		} else if (SkillType == "F_2") {
			skillManager.F_2 = true;
		} else if (SkillType == "F_3") {
			skillManager.F_3 = true;
		} else {
			return false;
		}
		return true;
	}
}
