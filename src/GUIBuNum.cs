/*
 * Draws BL1 textured GUI buttons in a row running left from the panel's right edge, each step
 * sized so that BL1Max of them span 480 pixels.
 */
using UnityEngine;

public class GUIBuNum : MonoBehaviour {

	public float H = 90;
	public float Hdis = 50;
	public float W = 120;
	public float Wdis = 30;// 水平间隔
	public float Height;
	public float Width;

	public GUIStyle	styleButton = new GUIStyle();

	public Texture cube;
	public float BL1;
	public float BL1Max;
	public int BL1_Basic_Length;

	// Use this for initialization
	void Start () {
		Height = GetComponent<RectTransform>().sizeDelta.y;
		Width = GetComponent<RectTransform>().sizeDelta.x;
	}
	
	// Update is called once per frame
	void Update () {
		// BL1Max must be at least 1 for this integer division; at 10 each step is 48 and each
		// button 46 wide.
		BL1_Basic_Length = 480/(int)BL1Max;
	}

	void OnGUI()
	{
		for (int i = 1; i <= (int)BL1; i++)
		{
			GUI.Button(new Rect(Width - W - 10 - i*BL1_Basic_Length, Height - H+5, BL1_Basic_Length-2 , 20), new GUIContent(cube),styleButton);
		}
	}
}
