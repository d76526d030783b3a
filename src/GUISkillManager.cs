/*
 * While GUIpannelManager.IsOpen is set, refreshes every frame the sprites of the objects named
 * skill1 to skill5 from their GUIskill.SkillType codes. texture puts each object into the static W
 * and its code into the static WT, then SkillSet turns that pair into a sprite, so the two must be
 * set together before each SkillSet call.
 */
using UnityEngine;


public class GUISkillManager : MonoBehaviour {

	public bool IsActive;



	public Sprite s1;
	public Sprite s2;
	public Sprite s3;
	public Sprite s4;
	public Sprite s5;
	public Sprite s6;
	public Sprite s7;
	public Sprite s8;
	public Sprite s9;
	public Sprite s10;
	public Sprite s11;
	public Sprite s12;
	public Sprite s13;
	public Sprite s14;
	public Sprite s15;
	public Sprite s16;
	public Sprite s17;
	public Sprite s18;

	public Sprite s;

	public static bool TransDataFrom = true;
	public static string WT;
	public static GameObject W;

	public static bool TransDataTo = false;
	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
		if (GUIpannelManager.IsOpen) {
			texture();
		}
	}

	/// <summary>
	/// Each lookup is followed by a SkillSet call for that object. The first call re-applies the
	/// pair left from the previous frame, and does nothing before any lookup because WT is still
	/// null and matches no branch. Each skill object must exist, as W is used without a check.
	/// </summary>
	public void texture(){
		SkillSet ();
		W = GameObject.Find("skill1");
		WT = W.GetComponent<GUIskill>().SkillType;
		SkillSet ();
		W = GameObject.Find("skill2");
		WT = W.GetComponent<GUIskill>().SkillType;
		SkillSet ();
		W = GameObject.Find("skill3");
		WT = W.GetComponent<GUIskill>().SkillType;
		SkillSet ();
		W = GameObject.Find("skill4");
		WT = W.GetComponent<GUIskill>().SkillType;
		SkillSet ();
		W = GameObject.Find("skill5");
		WT = W.GetComponent<GUIskill>().SkillType;
		SkillSet ();

	}

	/// <summary>
	/// Codes A to F with suffix 1 to 3 map in order to s1 to s18: C_2 gives 2*3+2, so s8. An empty
	/// code clears the sprite, and any other code leaves it as it was.
	/// </summary>
	private void SkillSet(){
		if (WT == "A_1") {
			W.GetComponent<SpriteRenderer>().sprite = s1;

		}
		if (WT == "A_2") {
			W.GetComponent<SpriteRenderer>().sprite = s2;

		}
		if (WT == "A_3") {
			W.GetComponent<SpriteRenderer>().sprite = s3;
		}
		if (WT == "B_1") {
			W.GetComponent<SpriteRenderer>().sprite = s4;
		}
		if (WT == "B_2") {
			W.GetComponent<SpriteRenderer>().sprite = s5;
		}
		if (WT == "B_3") {
			W.GetComponent<SpriteRenderer>().sprite = s6;
		}
		if (WT == "C_1") {
			W.GetComponent<SpriteRenderer>().sprite = s7;
		}
		if (WT == "C_2") {
			W.GetComponent<SpriteRenderer>().sprite = s8;
		}
		if (WT == "C_3") {
			W.GetComponent<SpriteRenderer>().sprite = s9;
		}
		if (WT == "D_1") {
			W.GetComponent<SpriteRenderer>().sprite = s10;
		}
		if (WT == "D_2") {
			W.GetComponent<SpriteRenderer>().sprite = s11;
		}
		if (WT == "D_3") {
			W.GetComponent<SpriteRenderer>().sprite = s12;
		}
		if (WT == "E_1") {
			W.GetComponent<SpriteRenderer>().sprite = s13;
		}
		if (WT == "E_2") {
			W.GetComponent<SpriteRenderer>().sprite = s14;
		}
		if (WT == "E_3") {
			W.GetComponent<SpriteRenderer>().sprite = s15;
		}
		if (WT == "F_1") {
			W.GetComponent<SpriteRenderer>().sprite = s16;
		}
		if (WT == "F_2") {
			W.GetComponent<SpriteRenderer>().sprite = s17;
		}
		if (WT == "F_3") {
			W.GetComponent<SpriteRenderer>().sprite = s18;
		}
		if (WT == "") {
			W.GetComponent<SpriteRenderer> ().sprite = null;
		}
	}


}
