/*
 * Shows a text label that grows and fades out each frame, then destroys itself. Start takes size,
 * growth, fade and color presets from whichever kind flag is set. Update rebuilds the money, life
 * or charge text from game state and steps the font size and alpha, and OnGUI draws the text for
 * those three kinds.
 */
using UnityEngine;

public class Money_UI : MonoBehaviour
{
    
	public GUIStyle styleM = new GUIStyle();
	
	
	public bool IsMoney;
	public bool IsLife;
	public bool IsCharge;
	public bool IsItem;
    public float Size;
	public float MaxSize;
	
	public float M_Rate;
	public float Rate;
	
	public float R;
	public float G;
	public float B;
	
	public string M;
	public string L;
	public string Charg;
	public float Wdis;
	public float Hdis;
	public float W = 120f;
	public float H = 90f;
	
	public float Width;
	public float Height;
	
	void Start ()
	{
		Wdis = 30f;
		Hdis = 50f;
		
		Width = GetComponent<RectTransform>().sizeDelta.y;
		Width = GetComponent<RectTransform>().sizeDelta.x;
		
		// Each preset sets M_Rate to MaxSize minus Size, so alpha starts at exactly 1; if several
		// flags are set, the later block's values win.
		if (IsMoney)
		{
		    Size = 25f;
		    MaxSize = 75f;
		
		    M_Rate = 50f;
		    Rate = 3f;
		
		    R = 1f;
		    G = 1f;
		    B = 0f;
	    }
	    
	    if (IsLife)
	    {
		    Size = 35f;
		    MaxSize = 60f;
		
		    M_Rate = 25f;
		    Rate = 2f;

		    R = 1F;
		    G = 0f;
		    B = 0f;
	    }
	    
	    if (IsCharge)
	    {
		    Size = 20f;
		    MaxSize = 50f;
		
		    M_Rate = 30f;
		    Rate = 2f;

		    R = 1F;
		    G = 0F;
		    B = 0;
	    }
	    
	    if (IsItem)
	    {
		    Size = 35f;
		    MaxSize = 55f;
		
		    M_Rate = 20f;
		    Rate = 2f;

		    R = 0f;
		    G = 0f;
		    B = 0f;
	    }
	}
	
	void Update ()
	{
		if (IsMoney)
		{
			M = "$" + TankMove.Moneyt.ToString ();
		}
		
		if (IsLife)
		{
			L = TankMove.L.ToString () + " / " + ((int)TankMove.LifeLimit).ToString ();
		}
		
		if (IsCharge)
		{
			Charg = GameObject.Find ("Charge").GetComponent<Charge>().Life.ToString () + " / " + GameObject.Find ("Charge").GetComponent<Charge>().LifeLimit.ToString () ;
		}
		
		// The item kind skips this check and is never destroyed here. For money, Size goes from 25
		// by 3 a frame and reaches 76 after 17 frames; the next frame destroys the label.
		if (!IsItem)
		{
		    if (Size >= MaxSize)
		    {
			    Destroy (gameObject);
		    } 
		}
		
		
		Size += Rate;
		styleM.fontSize = (int)Size;
		// Alpha falls linearly and reaches 0 when Size equals MaxSize.
		styleM.normal.textColor = new Color (R, G, B, ((MaxSize - Size) / M_Rate));
	}
	
	void OnGUI ()
	{
		if (IsMoney)
		{
		    GUI.TextField (new Rect (Width - W, H + 20, 20, 20), M, 25, styleM);
		}

		if (IsLife)
		{
		    // The Hdis terms cancel, so y is H + 27.5, which is 117.5 with the default H.
		    GUI.TextField (new Rect (Width / 2 - 10, H - Hdis / 2 + 27.5f + (Hdis / 2), 20, 20), L, 25, styleM);
		}
		
		if (IsCharge)
		{
		    Charg = GUI.TextField (new Rect (Width / 2, H - Hdis / 2 + 37.5f - (Hdis / 2), 20, 20), Charg, 25, styleM);
		}
	}
}
