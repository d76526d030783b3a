/*
 * Drives the weapon panel and the pickup slots each frame. Update first copies the weapon textures
 * held by the Canvas GUImain into this panel's sprites. It then watches whether GUIweaponManager
 * is enabled and raises the TransData flags for one frame after that changes. The static IsActive
 * and IsActive2 flags are one-shot requests that switch the panel mode on or off; each switch
 * toggles the camera's ContrastVignette, the shop colliders, tank movement and the cannon switches
 * together, and signals GUIpicture through its static flags. Cargo and skill pickups reported by
 * TankMove go into the first empty of five slots, with guard flags that Invoke reopens.
 */
using UnityEngine;

public class GUIpannelManager : MonoBehaviour
{
	//weapons
	#region
	public static bool Wt = true; //防呆1
	/// <summary>
	/// Sl, Slt and Wt (just above) are gates for skill, skillCheck and cargo. Each scan closes its
	/// gate and a delayed Invoke reopens it, which limits how often a scan can run while a pickup
	/// flag stays set.
	/// </summary>
	public static bool Sl = true;
	public static bool Slt = true;
	#endregion

	//清空面板
	#region
	public static bool IsOpen = false;
	/// <summary>
	/// One-shot requests read by Update: IsActive enters weapon-panel mode and IsActive2 restores
	/// normal play, and each is cleared before its work runs. IsOpen, just above, is read every
	/// frame and decides where the panel sits.
	/// </summary>
	public static bool IsActive = false;
	public static bool IsActive2 = false;
	#endregion

	//取放TextureData
	#region
	public static bool TransDataTo = false;
	/// <summary>
	/// TransDataTo and TransDataFrom are true only on the frame after GUIweaponManager becomes
	/// disabled or enabled. t1 (just above) and t2 hold its enabled state for the current and
	/// previous frame.
	/// </summary>
	public static bool TransDataFrom = false;
	//偵
	public static bool t1 = false;
	public static bool t2 = false;
	#endregion

	//RayCaset
	public static float RaTimer = 0f;

	/// <summary>
	/// Scratch reference shared by the slot scans; it holds whichever slot object was looked up
	/// last.
	/// </summary>
	public static GameObject W;
	public Texture RT1,RT2,RT3,RN1,RN2,RN3; //這是W面板上的原始Texture
	/// <summary>
	/// Kept between calls, so Set returns the previous result when a texture matches none of the
	/// six.
	/// </summary>
	private Sprite RS;//用來做切換的Sprite物件

	public Sprite RT1_,RT2_,RT3_,RN1_,RN2_,RN3_;//這是W面板上的Sprite

	// Use this for initialization
	void Start ()
	{
		// Queues the restore path, so the first Update puts the HUD, colliders and cannons into
		// normal play and disables GUIweaponManager.
		IsActive2 = true;
	}

	// Update is called once per frame
	void Update ()
	{
		Datas ();
		// The state is shifted before it is read, so t2 != t1 is true for exactly one frame per
		// toggle. Example: enabled goes from false to true, and that frame sets both From flags;
		// on the next frame t2 == t1 and TransDataFrom drops back to false.
		t2 = t1;
		t1 = GetComponent<GUIweaponManager>().enabled;// 偵測GUIweaponManager被關或開
		if(GetComponent<GUIweaponManager>().enabled)
		{
			if(t2 != t1)
			{
				GUIweaponManager.TransDataFrom = true;
				GUIweaponManager.TransDataTo = false;
				TransDataFrom = true;
			}
			else
			{
				TransDataFrom = false;
			}
		}
		else
		{
			if(t2 != t1)
			{
				TransDataTo = true;
			}
			else
			{
				TransDataTo = false;
				TransDataFrom = false;
			}
		}

		if(IsActive)
		{
			// Cleared first so the switch runs once per request.
			IsActive = false;
			GetComponent<GUIweaponManager>().enabled = true;
			((MonoBehaviour)GameObject.Find("Main Camera").GetComponent("ContrastVignette")).enabled = false; //黑白背景關!
			GUIpicture.TurnOffAll = true;
			if(MainManager.CurrentStage == 0)
			{
				GUIpicture.TurnOffW = true;
			}
			ShutDownAll ();
			TankMove.IsMove = false; //車定住不移動
			GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").GetComponent<GrooveSwitchLeft>().enabled = false;//武器開關關
			GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").GetComponent<GrooveSwitchLeft>().enabled = false;
			GameObject.Find("MagnetFollow").transform.FindChild("pivot").GetComponent<SpriteRenderer>().enabled = false;
		}
		if(IsActive2)
		{
			IsActive2 = false;
			GetComponent<GUIweaponManager>().enabled = false;
			((MonoBehaviour)GameObject.Find("Main Camera").GetComponent("ContrastVignette")).enabled = true;
			GameObject.Find("Canvas").GetComponent<GUImain>().enabled = true;
			GUIpicture.TurnOnAll = true;
			// Tank movement is re-enabled here only on stage 0; on other stages IsMove is left
			// unchanged.
			if(MainManager.CurrentStage == 0)
			{
				GUIpicture.TurnOnW = true;
				TankMove.IsMove = true;
			}
			StartUpAll ();
			GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").GetComponent<GrooveSwitchLeft>().enabled = true;
			GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").GetComponent<GrooveSwitchLeft>().enabled = true;
			GameObject.Find("MagnetFollow").transform.FindChild("pivot").GetComponent<SpriteRenderer>().enabled = true;
		}
		if(IsOpen)
		{
			// The panel moves on screen only once BG reports an alpha of at most 1.1 and is not
			// black. Until then it stays where it was, because the else branch runs only when
			// IsOpen is false.
			if(BG.AlphaValue <= 1.1f && !BG.black)
			{
				GameObject.Find("Canvas").GetComponent<GUImain>().enabled = false; //讓Weapon面板底下的Icon隱藏
				transform.localPosition = new Vector3(0,0,-0.4f);//移動面板至主畫面
				GetComponent<GUIweaponManager>().texture();
			}
		}
		else
		{
			// When closed, the panel is parked 30 units above its open spot rather than
			// deactivated, so this Update keeps running.
			transform.localPosition = new Vector3(0,30,-0.4f);
		}
		//跟GUI 貨物欄位溝通
		if(TankMove.GetCargot)
		{
			cargo();
		}
		//跟GUI 技能欄位溝通
		if(TankMove.GetSkillt)
		{
			skill();
		}
		//技能滿偵測
		skillCheck();
	}
	/// <summary>
	/// Fills the first of skill1..skill5 whose SkillType is empty with the picked-up skill name and
	/// count, and raises that slot's GUIpicture flash flag. Example: with skill1 and skill2 filled,
	/// skill3 is written and IsGetItem3 is set. When all five are filled, the sound plays,
	/// IsSkillFull becomes true and no slot is overwritten.
	/// </summary>
	void skill()
	{
		if(Sl)
		{//技能欄位防呆計時
			W = GameObject.Find("skill1");
			if(W.GetComponent<GUIskill>().SkillType == string.Empty)
			{//當第一個欄位空時
				W.GetComponent<GUIskill>().SkillType = TankMove.GetSkillNamet; //貨物類型互動
				W.GetComponent<GUIskill>().Num = TankMove.GetSkillNumt;//貨物數量互動
				TankMove.IsSkillFull = false;//貨物滿flag關閉
				Sl = false;//防呆開啟
				GUIpicture.IsGetItem1 = true;
			}
			else
			{//改找下一個
				W = GameObject.Find("skill2");
				if(W.GetComponent<GUIskill>().SkillType == string.Empty)
				{
					W.GetComponent<GUIskill>().SkillType = TankMove.GetSkillNamet;
					W.GetComponent<GUIskill>().Num = TankMove.GetSkillNumt;
					TankMove.IsSkillFull = false;
					Sl = false;
					GUIpicture.IsGetItem2 = true;
				}
				else
				{
					W = GameObject.Find("skill3");
					if(W.GetComponent<GUIskill>().SkillType == string.Empty)
					{
						W.GetComponent<GUIskill>().SkillType = TankMove.GetSkillNamet;
						W.GetComponent<GUIskill>().Num = TankMove.GetSkillNumt;
						TankMove.IsSkillFull = false;
						Sl = false;
						GUIpicture.IsGetItem3 = true;
					}
					else
					{
						W = GameObject.Find("skill4");
						if(W.GetComponent<GUIskill>().SkillType == string.Empty)
						{
							W.GetComponent<GUIskill>().SkillType = TankMove.GetSkillNamet;
							W.GetComponent<GUIskill>().Num = TankMove.GetSkillNumt;
							TankMove.IsSkillFull = false;
							Sl = false;
							GUIpicture.IsGetItem4 = true;
						}
						else
						{
							W = GameObject.Find("skill5");
							if(W.GetComponent<GUIskill>().SkillType == string.Empty)
							{
								W.GetComponent<GUIskill>().SkillType = TankMove.GetSkillNamet;
								W.GetComponent<GUIskill>().Num = TankMove.GetSkillNumt;
								TankMove.IsSkillFull = false;
								Sl = false;
								GUIpicture.IsGetItem5 = true;
							}
							else
							{
								GetComponent<AudioSource>().Play();
								TankMove.IsSkillFull = true;
								Sl = false;
							}
						}
					}
				}
			}
		}
		// Every branch above closes the gate, so a reopen is scheduled one frame's delta later.
		// While the gate stays closed, each call schedules another reopen.
		if(!Sl)
		{
			Invoke("Sll",Time.deltaTime);
		}
	}
	void Sll()
	{
		Sl = true;
	}
	/// <summary>
	/// Runs the same five-slot scan read-only, each frame. CargoSkill.IsSkillFull becomes true only
	/// when all five slots hold a SkillType, and false otherwise.
	/// </summary>
	void skillCheck()
	{
		if(Slt)
		{//技能欄位防呆計時
			W = GameObject.Find("skill1");
			if(W.GetComponent<GUIskill>().SkillType == string.Empty)
			{//當第一個欄位空時
				CargoSkill.IsSkillFull = false;
				Slt = false;
			}
			else
			{//改找下一個
				W = GameObject.Find("skill2");
				if(W.GetComponent<GUIskill>().SkillType == string.Empty)
				{
					CargoSkill.IsSkillFull = false;
					Slt = false;
				}
				else
				{
					W = GameObject.Find("skill3");
					if(W.GetComponent<GUIskill>().SkillType == string.Empty)
					{
						CargoSkill.IsSkillFull = false;
						Slt = false;
					}
					else
					{
						W = GameObject.Find("skill4");
						if(W.GetComponent<GUIskill>().SkillType == string.Empty)
						{
							CargoSkill.IsSkillFull = false;
							Slt = false;
						}
						else
						{
							W = GameObject.Find("skill5");
							if(W.GetComponent<GUIskill>().SkillType == string.Empty)
							{
								CargoSkill.IsSkillFull = false;
								Slt = false;
							}
							else
							{
								CargoSkill.IsSkillFull = true;
								Slt = false;
							}
						}
					}
				}
			}
		}
		if(!Slt)
		{
			Invoke("Sllt",Time.deltaTime);
		}
	}
	void Sllt()
	{
		Slt = true;
	}
	/// <summary>
	/// Cargo version of skill, scanning Cargo1..Cargo5 by GUIbattery.type. Only the name is stored,
	/// every filled slot raises the same IsGetCargo flag, and the gate reopens after two frames'
	/// delta.
	/// </summary>
	void cargo()
	{
		if(Wt)
		{//貨物欄位防呆計時
			W =  GameObject.Find("Cargo1");
			if(W.GetComponent<GUIbattery>().type == string.Empty)
			{//當第一個欄位空時
				W.GetComponent<GUIbattery>().type = TankMove.GetCargoNamet; //貨物類型互動
				GUIbattery.IsGetCargo = true;
				TankMove.IsCargoFull = false;//貨物滿flag關閉
				Wt = false;//防呆開啟
			}
			else
			{//改找下一個
				W =  GameObject.Find("Cargo2");
				if(W.GetComponent<GUIbattery>().type == string.Empty)
				{
					W.GetComponent<GUIbattery>().type = TankMove.GetCargoNamet;
					GUIbattery.IsGetCargo = true;
					TankMove.IsCargoFull = false;
					Wt = false;
				}
				else
				{
					W =  GameObject.Find("Cargo3");
					if(W.GetComponent<GUIbattery>().type == string.Empty)
					{
						W.GetComponent<GUIbattery>().type = TankMove.GetCargoNamet;
						GUIbattery.IsGetCargo = true;
						TankMove.IsCargoFull = false;
						Wt = false;
					}
					else
					{
						W =  GameObject.Find("Cargo4");
						if(W.GetComponent<GUIbattery>().type == string.Empty)
						{
							W.GetComponent<GUIbattery>().type = TankMove.GetCargoNamet;
							GUIbattery.IsGetCargo = true;
							TankMove.IsCargoFull = false;
							Wt = false;
						}
						else
						{
							W =  GameObject.Find("Cargo5");
							if(W.GetComponent<GUIbattery>().type == string.Empty)
							{
								W.GetComponent<GUIbattery>().type = TankMove.GetCargoNamet;
								GUIbattery.IsGetCargo = true;
								TankMove.IsCargoFull = false;
								Wt = false;
							}
							else
							{
								GetComponent<AudioSource>().Play();
								TankMove.IsCargoFull = true;
								Wt = false;
							}
						}
					}
				}
			}
		}
		if(!Wt)
		{
			Invoke("Wtt",2 * Time.deltaTime);
		}
	}
	void Wtt()
	{
		Wt = true;
	}
	void Trans()
	{
		t2 = !t2;
	}
	/// <summary>
	/// GetComponentInChildren searches the object itself first. When a shop object has its own
	/// BoxCollider2D, both lookups therefore hit that one collider, and a collider on a child is
	/// left as it was.
	/// </summary>
	void ShutDownAll()
	{
		GameObject[] Go = GameObject.FindGameObjectsWithTag ("shop");
		foreach (GameObject G in Go) {
			if(G.GetComponent<BoxCollider2D>() != null)
			{
				G.GetComponent<BoxCollider2D>().enabled = false;
			}
			if(G.GetComponentInChildren<BoxCollider2D>() != null)
			{
				G.GetComponentInChildren<BoxCollider2D>().enabled = false;
			}
		}
	}
	void StartUpAll()
	{
		GameObject[] Go = GameObject.FindGameObjectsWithTag ("shop");
		foreach (GameObject G in Go) {
			if(G.GetComponent<BoxCollider2D>() != null)
			{
				G.GetComponent<BoxCollider2D>().enabled = true;
			}
			if(G.GetComponentInChildren<BoxCollider2D>() != null)
			{
				G.GetComponentInChildren<BoxCollider2D>().enabled = true;
			}
		}
	}
	/// <summary>
	/// Pairs each of the eight sprites under child W with a GUImain texture: R/L with BR/BL, 1/2
	/// with 1/2, and N/T with RN/RT.
	/// </summary>
	void Datas()
	{
		transform.FindChild("W").transform.FindChild("weaponR1N").GetComponent<SpriteRenderer>().sprite = Set(GameObject.Find("Canvas").GetComponent<GUImain>().C_textureBR1_RN);
		transform.FindChild("W").transform.FindChild("weaponR2N").GetComponent<SpriteRenderer>().sprite = Set(GameObject.Find("Canvas").GetComponent<GUImain>().C_textureBR2_RN);
		transform.FindChild("W").transform.FindChild("weaponL1N").GetComponent<SpriteRenderer>().sprite = Set(GameObject.Find("Canvas").GetComponent<GUImain>().C_textureBL1_RN);
		transform.FindChild("W").transform.FindChild("weaponL2N").GetComponent<SpriteRenderer>().sprite = Set(GameObject.Find("Canvas").GetComponent<GUImain>().C_textureBL2_RN);
		transform.FindChild("W").transform.FindChild("weaponR1T").GetComponent<SpriteRenderer>().sprite = Set(GameObject.Find("Canvas").GetComponent<GUImain>().C_textureBR1_RT);
		transform.FindChild("W").transform.FindChild("weaponR2T").GetComponent<SpriteRenderer>().sprite = Set(GameObject.Find("Canvas").GetComponent<GUImain>().C_textureBR2_RT);
		transform.FindChild("W").transform.FindChild("weaponL1T").GetComponent<SpriteRenderer>().sprite = Set(GameObject.Find("Canvas").GetComponent<GUImain>().C_textureBL1_RT);
		transform.FindChild("W").transform.FindChild("weaponL2T").GetComponent<SpriteRenderer>().sprite = Set(GameObject.Find("Canvas").GetComponent<GUImain>().C_textureBL2_RT);
	}
	/// <summary>
	/// Compares the texture by reference against all six fields. If two fields hold the same
	/// texture, the later match wins. With no match it returns the shared RS, so in Datas an
	/// unknown texture repeats the sprite set just before it.
	/// </summary>
	public Sprite Set(Texture R)//圖片資料換置
	{
		if(R == RT1)
		{
			RS = RT1_;
		}
		if(R == RT2)
		{
			RS = RT2_;
		}
		if(R == RT3)
		{
			RS = RT3_;
		}
		if(R == RN1)
		{
			RS = RN1_;
		}
		if(R == RN2)
		{
			RS = RN2_;
		}
		if(R == RN3)
		{
			RS = RN3_;
		}
		return RS;
	}
}
