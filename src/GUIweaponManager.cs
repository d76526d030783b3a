using UnityEngine;


/// <summary>
/// The weapon panel's switch: GUIpannelManager turns this script on while the panel is open and
/// off when it closes, and raises the load and commit handshake with WeaponManager on each edge.
/// texture() shows each weapon button's sprite for its type; orin1 and orin2 are the return
/// points GUIbattery sets for a dragged button (GUIweapon).
/// </summary>
public class GUIweaponManager : MonoBehaviour {

	public Sprite w1;
	public Sprite w2;
	public Sprite w3;
	public Sprite w4;
	public Sprite w5;
	public Sprite w6;
	public Sprite w7;
	public Sprite w8;
	public Sprite w9;
	public Sprite w10;
	public Sprite w11;
	public Sprite w12;
	public Sprite w13;
	public Sprite w14;
	public Sprite w15;
	public Sprite w16;
	public Sprite w17;
	public Sprite w18;
	public Sprite w19;

	public static bool TransDataFrom = true;
	public static bool TransDataTo = false;

	/// <summary>
	/// orin2 is where a dragged button lands, orin1 where the button it displaces goes; both are
	/// slot localPositions pulled 0.01 towards the camera, so every button and slot must share one
	/// parent.
	/// </summary>
	public static Vector3 orin1;
	public static Vector3 orin2;

	private GameObject W;
	private string WT;

	/// <summary>
	/// Every weapon button (tag "UIweapon2") gets the sprite of its type.
	/// </summary>
	public void texture(){
		foreach (GameObject G in GameObject.FindGameObjectsWithTag("UIweapon2")) {
			W = G;
			WT = G.GetComponent<GUIweapon>().type;
			WeaponSet ();
		}
	}

	/// <summary>
	/// Maps a type code "1_SMG" to "19_MAG" onto w1 to w19 in order; an empty code clears the
	/// sprite and an unknown code leaves the sprite as it was.
	/// </summary>
	private void WeaponSet(){
		if (WT == "1_SMG") {
			W.GetComponent<SpriteRenderer>().sprite = w1;
		} else if (WT == "2_HMG") {
			W.GetComponent<SpriteRenderer>().sprite = w2;
		} else if (WT == "3_SSG") {
			W.GetComponent<SpriteRenderer>().sprite = w3;
		} else if (WT == "4_HSG") {
			W.GetComponent<SpriteRenderer>().sprite = w4;
		} else if (WT == "5_LRF") {
			W.GetComponent<SpriteRenderer>().sprite = w5;
		} else if (WT == "6_HRF") {
			W.GetComponent<SpriteRenderer>().sprite = w6;
		} else if (WT == "7_GTL") {
			W.GetComponent<SpriteRenderer>().sprite = w7;
		} else if (WT == "8_CAN") {
			W.GetComponent<SpriteRenderer>().sprite = w8;
		} else if (WT == "9_GRE") {
			W.GetComponent<SpriteRenderer>().sprite = w9;
		} else if (WT == "10_FRE") {
			W.GetComponent<SpriteRenderer>().sprite = w10;
		} else if (WT == "11_FRS") {
			W.GetComponent<SpriteRenderer>().sprite = w11;
		} else if (WT == "12_FMG") {
			W.GetComponent<SpriteRenderer>().sprite = w12;
		} else if (WT == "13_CAF") {
			W.GetComponent<SpriteRenderer>().sprite = w13;
		} else if (WT == "14_MIF") {
			W.GetComponent<SpriteRenderer>().sprite = w14;
		} else if (WT == "15_MEF") {
			W.GetComponent<SpriteRenderer>().sprite = w15;
		} else if (WT == "16_ROC") {
			W.GetComponent<SpriteRenderer>().sprite = w16;
		} else if (WT == "17_GRM") {
			W.GetComponent<SpriteRenderer>().sprite = w17;
		} else if (WT == "18_MIN") {
			W.GetComponent<SpriteRenderer>().sprite = w18;
		} else if (WT == "19_MAG") {
			W.GetComponent<SpriteRenderer>().sprite = w19;
		} else if (WT == "") {
			W.GetComponent<SpriteRenderer>().sprite = null;
		}
	}
}
