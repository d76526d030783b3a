/*
 * Animates the HUD icons every frame, driven by static request flags that other scripts set, such
 * as GUIpannelManager's pickup and panel switches. Update first consumes the one-shot show/hide
 * flags. It then fades the pickup flashes and applies their alpha and scale, and handles the round
 * indicator, the life icon, the Pivot animations and a shared blink. Icons are found by name with
 * GameObject.Find on every call.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIpicture : MonoBehaviour
{
	//全黑白
	#region
	public static bool TurnOffAll = false; //全黑白 (用來關閉背包按鈕)
	/// <summary>
	/// Update clears each of these flags before acting. The off checks run after the on checks, so
	/// an on and an off request in the same frame leave the pictures hidden.
	/// </summary>
	public static bool TurnOnAll = false; //全黑白關(用來開啟背包按鈕)
	public static bool TurnOnW = false; //圖片置底呈現(顯示武器欄)
	public static bool TurnOffW = false;//圖片置底呈現(隱藏武器欄)
	#endregion

	//物品閃
	#region
	public static bool IsGetItem1;
	/// <summary>
	/// The IsGetItem flags are static so other scripts can request a flash. Each AlphaN is this
	/// instance's fade value: 1 just after a pickup, falling to 0.
	/// </summary>
	public float Alpha1;
	public static bool IsGetItem2;
	public float Alpha2;
	public static bool IsGetItem3;
	public float Alpha3;
	public static bool IsGetItem4;
	public float Alpha4;
	public static bool IsGetItem5;
	public float Alpha5;
	public static bool IsReadyUltimate;
	/// <summary>
	/// While IsReadyUltimate is set, Alpha6 counts down and refills, and temp1 counts the refills.
	/// temp2 stops the Item_G_ flash from restarting until TurnOn2 runs.
	/// </summary>
	public float Alpha6;
	public float temp1 = 0f;
	public bool temp2 = false;
	//鬧鐘圖片閃
	public static float AlphV = 0f;
	/// <summary>
	/// Step added to AlphV each frame; Spark flips its sign at the ends of the blink range.
	/// </summary>
	public static float Al = 0.1f;
	#endregion

	//UI動畫
	#region
	public bool[] Alp_On = new bool[6];
	/// <summary>
	/// Index 0 is the ultimate icon and indices 1 to 5 are the item icons. Set_ acts on each set
	/// entry and clears it.
	/// </summary>
	public bool[] Alp_Off = new bool[6];
	#endregion

	// Use this for initialization
	void Start ()
	{
		// The flags are static, so they are reset here for each new instance; AlphV is not reset.
		Al = 0.1f;
		TurnOffAll = false;
		TurnOnAll = false;
		TurnOnW = false;
		TurnOffW = false;
	}

	// Update is called once per frame
	void Update ()
	{
		if(TurnOnW)
		{
			TurnOnW = false;
			TurnOn_W();
		}
		if(TurnOffW)
		{
			TurnOffW = false;
			TurnOff_W();
		}
		if(TurnOnAll)
		{
			TurnOnAll = false;
			TurnOn_All();
		}
		if(TurnOffAll)
		{
			TurnOffAll = false;
			TurnOff_All();
		}
		GetItem ();
		Anime ();
		Set ();
		// Shows Item_G_ for 1.5 s while MainManager.turn is true. If turn stays true, TurnOn2
		// hides it and the next frame shows it again.
		if(MainManager.turn && !temp2)
		{
			GameObject.Find("Item_G_").GetComponent<Image>().enabled = true;
			temp2 = true;
			Invoke("TurnOn2",1.5f);
		}
		SetLife ();

		Set_ ();
		Spark ();
	}
	/// <summary>
	/// On entries enable the "(1)" image and start the GUI_Animator on its Pivot; Off entries only
	/// disable the image. On is handled first, so if both are set in one frame the image ends
	/// hidden while its animator is started.
	/// </summary>
	void Set_()
	{
		if(Alp_On[1])
		{
			GameObject.Find("Item_1_ (1)").GetComponent<Image>().enabled = true;
			GameObject.Find("Item_1_ (1)").transform.FindChild("Pivot").GetComponent<GUI_Animator>().IsPlay = true;
			Alp_On[1] = false;
		}
		if(Alp_On[2])
		{
			GameObject.Find("Item_2_ (1)").GetComponent<Image>().enabled = true;
			GameObject.Find("Item_2_ (1)").transform.FindChild("Pivot").GetComponent<GUI_Animator>().IsPlay = true;
			Alp_On[2] = false;
		}
		if(Alp_On[3])
		{
			GameObject.Find("Item_3_ (1)").GetComponent<Image>().enabled = true;
			GameObject.Find("Item_3_ (1)").transform.FindChild("Pivot").GetComponent<GUI_Animator>().IsPlay = true;
			Alp_On[3] = false;
		}
		if(Alp_On[4])
		{
			GameObject.Find("Item_4_ (1)").GetComponent<Image>().enabled = true;
			GameObject.Find("Item_4_ (1)").transform.FindChild("Pivot").GetComponent<GUI_Animator>().IsPlay = true;
			Alp_On[4] = false;
		}
		if(Alp_On[5])
		{
			GameObject.Find("Item_5_ (1)").GetComponent<Image>().enabled = true;
			GameObject.Find("Item_5_ (1)").transform.FindChild("Pivot").GetComponent<GUI_Animator>().IsPlay = true;
			Alp_On[5] = false;
		}
		if(Alp_On[0])
		{
			GameObject.Find("Ultimate_G_ (1)").GetComponent<Image>().enabled = true;
			GameObject.Find("Ultimate_G_ (1)").transform.FindChild("Pivot").GetComponent<GUI_Animator>().IsPlay = true;
			Alp_On[0] = false;
		}

		if(Alp_Off[1])
		{
			GameObject.Find("Item_1_ (1)").GetComponent<Image>().enabled = false;
			Alp_Off[1] = false;
		}
		if(Alp_Off[2])
		{
			GameObject.Find("Item_2_ (1)").GetComponent<Image>().enabled = false;
			Alp_Off[2] = false;
		}
		if(Alp_Off[3])
		{
			GameObject.Find("Item_3_ (1)").GetComponent<Image>().enabled = false;
			Alp_Off[3] = false;
		}
		if(Alp_Off[4])
		{
			GameObject.Find("Item_4_ (1)").GetComponent<Image>().enabled = false;
			Alp_Off[4] = false;
		}
		if(Alp_Off[5])
		{
			GameObject.Find("Item_5_ (1)").GetComponent<Image>().enabled = false;
			Alp_Off[5] = false;
		}
		if(Alp_Off[0])
		{
			GameObject.Find("Ultimate_G_ (1)").GetComponent<Image>().enabled = false;
			Alp_Off[0] = false;
		}
	}
	void Spark()
	{
		// Paused or in the safe state, the blink holds at 0. Otherwise AlphV rises by 0.1 per
		// frame until it reaches 1.3, then falls until -0.5; from 0 that is about 13 frames up,
		// then about 18 down.
		if(PauseManager.Pause || DoorManager.IsSafet)
		{
			AlphV = 0;
		}
		else
		{
			AlphV += Al;
			if(AlphV >= 1.3f)
			{
				Al = -0.1f;
			}
			if(AlphV <= -0.5f)
			{
				Al = 0.1f;
			}
		}
		GameObject.Find("Item_1_ (1)").GetComponent<Image>().color = new Color(1f,1f,1f,AlphV);
		GameObject.Find("Item_2_ (1)").GetComponent<Image>().color = new Color(1f,1f,1f,AlphV);
		GameObject.Find("Item_3_ (1)").GetComponent<Image>().color = new Color(1f,1f,1f,AlphV);
		GameObject.Find("Item_4_ (1)").GetComponent<Image>().color = new Color(1f,1f,1f,AlphV);
		GameObject.Find("Item_5_ (1)").GetComponent<Image>().color = new Color(1f,1f,1f,AlphV);
		// The ultimate icons are only driven outside stage 0, here and in Set.
		if(MainManager.CurrentStage != 0)
		{
			GameObject.Find("Ultimate_G_ (1)").GetComponent<Image>().color = new Color(1f,1f,1f,AlphV);
		}
	}
	void TurnOn2()
	{
		GameObject.Find("Item_G_").GetComponent<Image>().enabled = false;
		temp2 = false;
	}
	/// <summary>
	/// Life_G (1) is visible only while DoorManager.IsSafet holds outside stage 0, and this is
	/// checked again every frame.
	/// </summary>
	void SetLife()
	{
		if(DoorManager.IsSafet && MainManager.CurrentStage != 0)
		{
			((MonoBehaviour)GameObject.Find("Life_G (1)").GetComponent("Image")).enabled = true;
		}
		else
		{
			((MonoBehaviour)GameObject.Find("Life_G (1)").GetComponent("Image")).enabled = false;
		}
	}
	/// <summary>
	/// Shows the speed gauge and its pointer, both weapon icons, the ultimate icon and the life
	/// icon; TurnOff_W hides the same six.
	/// </summary>
	public void TurnOn_W()
	{
		((MonoBehaviour)GameObject.Find("Speeder_").GetComponent("Image")).enabled = true;
		((MonoBehaviour)GameObject.Find("Speeder_").transform.FindChild("Pointer").GetComponent("Image")).enabled = true;
		((MonoBehaviour)GameObject.Find("W_L_G").GetComponent("Image")).enabled = true;
		((MonoBehaviour)GameObject.Find("W_R_G").GetComponent("Image")).enabled = true;
		((MonoBehaviour)GameObject.Find("Ultimate_G").GetComponent("Image")).enabled = true;
		((MonoBehaviour)GameObject.Find("Life_G").GetComponent("Image")).enabled = true;
	}
	public void TurnOff_W()
	{
		((MonoBehaviour)GameObject.Find("Speeder_").GetComponent("Image")).enabled = false;
		((MonoBehaviour)GameObject.Find("Speeder_").transform.FindChild("Pointer").GetComponent("Image")).enabled = false;
		((MonoBehaviour)GameObject.Find("W_L_G").GetComponent("Image")).enabled = false;
		((MonoBehaviour)GameObject.Find("W_R_G").GetComponent("Image")).enabled = false;
		((MonoBehaviour)GameObject.Find("Ultimate_G").GetComponent("Image")).enabled = false;
		((MonoBehaviour)GameObject.Find("Life_G").GetComponent("Image")).enabled = false;
	}
	public void TurnOn_All()
	{
		((MonoBehaviour)GameObject.Find("Item_G").GetComponent("Image")).enabled = true;
		((MonoBehaviour)GameObject.Find("Coin_G").GetComponent("Image")).enabled = true;
		((MonoBehaviour)GameObject.Find("Timer").GetComponent("Image")).enabled = true;
	}
	public void TurnOff_All()
	{
		((MonoBehaviour)GameObject.Find("Item_G").GetComponent("Image")).enabled = false;
		((MonoBehaviour)GameObject.Find("Coin_G").GetComponent("Image")).enabled = false;
		((MonoBehaviour)GameObject.Find("Timer").GetComponent("Image")).enabled = false;
	}
	public void GetItem()
	{
		if(IsGetItem1)
		{
			IsGetItem1 = false;
			Alpha1 = 1;
		}
		if(IsGetItem2)
		{
			IsGetItem2 = false;
			Alpha2 = 1;
		}
		if(IsGetItem3)
		{
			IsGetItem3 = false;
			Alpha3 = 1;
		}
		if(IsGetItem4)
		{
			IsGetItem4 = false;
			Alpha4 = 1;
		}
		if(IsGetItem5)
		{
			IsGetItem5 = false;
			Alpha5 = 1;
		}
		// Ends the ultimate pulse once Anime has counted five refills, leaving Alpha6 at 0.
		if(IsReadyUltimate && temp1 >= 5)
		{
			IsReadyUltimate = false;
			Alpha6 = 0;
			temp1 = 0;
		}
	}
	public void Set()
	{
		GameObject.Find("Item_1_").GetComponent<Image>().color = new Color(1f,1f,1f,Alpha1);
		// Scale is 3.5 - 2.5 × alpha: at alpha 1 it is 1, at 0.5 it is 2.25, and at 0 it is 3.5,
		// so the icon grows as it fades.
		GameObject.Find("Item_1_").GetComponent<RectTransform>().localScale = new Vector3((float)3.5 - Alpha1*(float)2.5,(float)3.5 - Alpha1*(float)2.5,1);
		GameObject.Find("Item_2_").GetComponent<Image>().color = new Color(1f,1f,1f,Alpha2);
		GameObject.Find("Item_2_").GetComponent<RectTransform>().localScale = new Vector3((float)3.5 - Alpha2*(float)2.5,(float)3.5 - Alpha2*(float)2.5,1);
		GameObject.Find("Item_3_").GetComponent<Image>().color = new Color(1f,1f,1f,Alpha3);
		GameObject.Find("Item_3_").GetComponent<RectTransform>().localScale = new Vector3((float)3.5 - Alpha3*(float)2.5,(float)3.5 - Alpha3*(float)2.5,1);
		GameObject.Find("Item_4_").GetComponent<Image>().color = new Color(1f,1f,1f,Alpha4);
		GameObject.Find("Item_4_").GetComponent<RectTransform>().localScale = new Vector3((float)3.5 - Alpha4*(float)2.5,(float)3.5 - Alpha4*(float)2.5,1);
		GameObject.Find("Item_5_").GetComponent<Image>().color = new Color(1f,1f,1f,Alpha5);
		GameObject.Find("Item_5_").GetComponent<RectTransform>().localScale = new Vector3((float)3.5 - Alpha5*(float)2.5,(float)3.5 - Alpha5*(float)2.5,1);
		if(MainManager.CurrentStage != 0)
		{
			// Scale is 3 - 2 × alpha: 1 when opaque and 3 when fully faded.
			GameObject.Find("Ultimate_G_").GetComponent<RectTransform>().localScale = new Vector3(3 - Alpha6*2,3 - Alpha6*2,1);
			GameObject.Find("Ultimate_G_").GetComponent<Image>().color = new Color(1f,1f,1f,Alpha6);
		}
	}
	public void Anime()
	{
		// Each item icon fades by 0.05 per frame and clamps at 0, so a flash lasts 20 frames.
		Alpha1 -= 0.05f;
		if(Alpha1 <= 0f)
		{
			Alpha1 = 0;
		}
		Alpha2 -= 0.05f;
		if(Alpha2 <= 0f)
		{
			Alpha2 = 0;
		}
		Alpha3 -= 0.05f;
		if(Alpha3 <= 0f)
		{
			Alpha3 = 0;
		}
		Alpha4 -= 0.05f;
		if(Alpha4 <= 0f)
		{
			Alpha4 = 0;
		}
		Alpha5 -= 0.05f;
		if(Alpha5 <= 0f)
		{
			Alpha5 = 0;
		}
		// Drops 0.1 per frame and refills to 1 on reaching 0, which is about ten frames per pulse.
		// Starting from 0, the very first frame already counts as a refill.
		if(IsReadyUltimate)
		{
			Alpha6 -= 0.1f;
			if(Alpha6 <= 0f)
			{
				Alpha6 = 1;
				temp1 ++;
			}
		}
	}
}
