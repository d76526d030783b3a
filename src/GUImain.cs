/*
 * Builds the tank game's on-screen HUD with Unity's immediate-mode GUI: ammo bars, weapon and
 * upgrade icons, skill slots, cargo and pickup icons, life, charge, money, the stage countdown and
 * the ultimate icon. Update pulls state each frame from static fields on other managers and from
 * named scene objects, turns string codes into textures through Ctext and Stext, picks styles and
 * colours, and stores the results in this component's fields. OnGUI only reads those fields and
 * draws, so a value changed in Update shows from the next repaint on. Update also runs a pulsing
 * alpha value that makes the tutorial key icons blink.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUImain : MonoBehaviour
{
	// Sizeon screen
	public float H;																							//control life h
	/// <summary>
	/// Vertical gap between the upper and lower weapon rows; the first row sits at Height - H -
	/// Hdis and the second at Height - H.
	/// </summary>
	public float Hdis;																						//control magzine h
	public float W;																							//control life w
	public float Wdis;																						//control magzine w
	public Texture2D cube_1;																				//ON
	public Texture2D cube_2;																				//OFF
																											//Mag ammo
	public int BL1_Basic_Length;
	/// <summary>
	/// Pixel width of one ammo segment per weapon, set in Update to 360 / (int)max ammo, so a full
	/// bar is close to 360 px wide.
	/// </summary>
	public int BL2_Basic_Length;
	public int BR1_Basic_Length;
	public int BR2_Basic_Length;
	public float RatM;
	/// <summary>
	/// Static, so any script can set it; while true Update paints the money text red instead of
	/// white.
	/// </summary>
	public static bool NotEnough;																			//check money
	/// <summary>
	/// Seconds left before the countdown text flips colour again; it only counts while the blink is
	/// active.
	/// </summary>
	public float RaTimer;																					//Count down countdown time
	/// <summary>
	/// Which colour the blinking countdown shows: true gives white, false gives red.
	/// </summary>
	public bool CDtemp;																						//Count down countdown time
	public Texture GetArmor;																				//armor
	public Texture GetLife;																					//life

	// Ammoimage
	public Texture2D C_texture_1;
	/// <summary>
	/// Weapon textures indexed by the number that starts each weapon code in Ctext; codes 1 to 19
	/// map to C_texture_1 to C_texture_19.
	/// </summary>
	public Texture2D C_texture_2;
	public Texture2D C_texture_3;
	public Texture2D C_texture_4;
	public Texture2D C_texture_5;
	public Texture2D C_texture_6;

	// Skill
	public Texture2D C_texture_7;
	public Texture2D C_texture_8;
	public Texture2D C_texture_9;
	public Texture2D C_texture_10;
	public Texture2D C_texture_11;
	public Texture2D C_texture_12;
	public Texture2D C_texture_13;
	public Texture2D C_texture_14;
	public Texture2D C_texture_15;
	public Texture2D C_texture_16;
	public Texture2D C_texture_17;
	public Texture2D C_texture_18;
	public Texture2D C_texture_19;
	public Texture2D C_texture_Weapon_null;																	//no weapon
	public Texture C_texture_full_;																			//cargo is full
	public Texture S_texture_full_;																			//skill is full
																											//Skill image
	public Texture skill_A1;
	public Texture skill_A2;
	public Texture skill_A3;
	public Texture skill_B1;
	public Texture skill_B2;
	public Texture skill_B3;
	public Texture skill_C1;
	public Texture skill_C2;
	public Texture skill_C3;
	public Texture skill_D1;
	public Texture skill_D2;
	public Texture skill_D3;
	public Texture skill_E1;
	public Texture skill_E2;
	public Texture skill_E3;
	public Texture skill_F1;
	public Texture skill_F2;
	public Texture skill_F3;
	public Texture skill_;
	public Texture RT1;																						//RT1
	public Texture RT2;																						//RT2
	public Texture RT3;																						//RT3
	public Texture RN1;																						//RN1
	public Texture RN2;																						//RN2
	public Texture RN3;																						//RN3

	// Basic information
	public float Height;																					//h
	/// <summary>
	/// Read from this object's RectTransform sizeDelta each frame and used by OnGUI as the screen
	/// size for anchoring elements to the right and bottom edges.
	/// </summary>
	public float Width;																						//w
	/// <summary>
	/// The float ammo values drive how many bar segments OnGUI draws, and the string fields are the
	/// magazine numbers shown beside each bar.
	/// </summary>
	public float BL1;																						//amount left to fire
	public float BL1M;																						//left fire max
	public string BLH1;																						//amount in left mag
	public string BLH1M;																					//left mag max
	public float BL2;																						//amount left to fire
	public float BL2M;																						//left fire max
	public string BLH2;																						//amount in left mag
	public string BLH2M;																					//left mag max
	public float BR1;																						//amount right to fire
	public float BR1M;																						//right fire max
	public string BRH1;																						//amount in right mag
	public string BRH1M;																					//right mag max
	public float BR2;																						//amount right to fire
	public float BR2M;																						//right fire max
	public string BRH2;																						//amount in right mag
	public string BRH2M;																					//right mag max
	/// <summary>
	/// Output slot for Stext: the texture found for the code in S_temp.
	/// </summary>
	public Texture S_texture___temp;																		//skill icon temp
	/// <summary>
	/// Static input slot for Stext; Update sets it just before each call and copies
	/// S_texture___temp just after.
	/// </summary>
	public static string S_temp;																			//string temp
	public Texture S_texture1;																				//Skill1 icon
	public Texture S_texture2;																				//Skill2 icon
	public Texture S_texture3;																				//Skill3 icon
	public Texture S_texture4;																				//Skill4 icon
	public Texture S_texture5;																				//Skill5 icon
	public Texture Ultimate;																				//Ultimate icon
	public string UlCountDown;																				//ultimate countdown
	public Texture Ultimate1;																				//tank type 1 ultimate icon
	public Texture Ultimate2;																				//tank type 2 ultimate icon
	public Texture Ultimate3;																				//tank type 3 ultimate icon
	public Texture2D C_texture_Weapon__temp;																//weapon icon temp
	/// <summary>
	/// Static input slot for Ctext, paired with C_texture_Weapon__temp in the same set, call, copy
	/// pattern as S_temp.
	/// </summary>
	public static string C_temp;																			//string temp
	public Texture2D C_textureBL1;																			//left weapon1 icon					
	public Texture2D C_textureBL2;																			//left weapon2 icon	
	public Texture2D C_textureBR1;																			//right weapon1 icon		
	public Texture2D C_textureBR2;																			//right weapon2 icon

	public Texture C_textureBL1_RT;																			//RT icon												
	public Texture C_textureBL1_RN;																			//RN icon
	public Texture C_textureBL2_RT;																			//RT icon												
	public Texture C_textureBL2_RN;																			//RN icon
	public Texture C_textureBR1_RT;																			//RT icon												
	public Texture C_textureBR1_RN;																			//RN icon
	public Texture C_textureBR2_RT;																			//RT icon												
	public Texture C_textureBR2_RN;																			//RN icon 

	// Change weapon key icon
	public Texture T_switch_L;																				//left switch key
	public Texture T_switch_R;																				//right switch key

	// Skill key icon
	public Texture T_skill;																					//Skill keys icon

	// Ultimate key icon
	public Texture T_Ultimate;																				//Ultimate key icon

	// Texture
	public Texture C_texture_full;																			//Cargo is ful icon
	public Texture S_texture_full;																			//skill is ful icon

	// Text
	public string L;																						//life text
	public string Charg;																					//charg text
	public string C;																						//cargo text
	public string S;																						//skill text

	public Texture C_texture;																				//cargo texture
	public Texture S_texture;																				//skill texture
	public string M;																						//money text
	public string MainCountDown;																			//Main countdown string

	/// <summary>
	/// Countdown in tenths of a second, kept as a whole number inside a float so the string built
	/// from it has at most one decimal.
	/// </summary>
	public float MainCountDown_;																			//Main countdown val
	public Texture Get;																						//get background
	/// <summary>
	/// Pulses between 0 and 1.2 in steps of 0.1; OnGUI shows the tutorial key icons only while it
	/// is at 0.5 or above.
	/// </summary>
	public float AlphaValue;																				//alpha value
	/// <summary>
	/// Seconds since the last alpha step; the field name hides UnityEngine.Time, so the engine
	/// class must be written out in full in this file.
	/// </summary>
	public float Time;																						//time

	// State
	bool _state = false;																					//start

	// Switch screen
	public bool black;																						//Black screen switch

	// Fontsize
	public int FS = 15;																						//left fontsize left
	public int FS_ = 10;																					//left fontsize right
	/// <summary>
	/// These style fields are reassigned in Update to one of the shared ON, OFF or Reload styles,
	/// so they point at the same GUIStyle object and do not hold their own copy.
	/// </summary>
	public GUIStyle style1 = new GUIStyle();																//Left weapon1 ON or OFF setting left
	public GUIStyle style2 = new GUIStyle();																//Left weapon2 ON or OFF setting left
	public GUIStyle style3 = new GUIStyle();																//Right weapon1 ON or OFF setting left
	public GUIStyle style4 = new GUIStyle();																//Right weapon2 ON or OFF setting	left
	public GUIStyle style1_ = new GUIStyle();																//Left weapon1 ON or OFF setting	right
	public GUIStyle style2_ = new GUIStyle();																//Left weapon2 ON or OFF setting	right
	public GUIStyle style3_ = new GUIStyle();																//Right weapon1 ON or OFF setting	right
	public GUIStyle style4_ = new GUIStyle();																//Right weapon2 ON or OFF setting	right
	public GUIStyle styleLife = new GUIStyle();																//Life string
	public GUIStyle styleCharge = new GUIStyle();															//Charge string
	public GUIStyle styleON = new GUIStyle();																//ON
	public GUIStyle styleOFF = new GUIStyle();																//OFF
	public GUIStyle styleReload = new GUIStyle();															//Reload
	public GUIStyle styleON_ = new GUIStyle();																//ON
	public GUIStyle styleOFF_ = new GUIStyle();																//OFF
	public GUIStyle styleReload_ = new GUIStyle();															//Reload
	public GUIStyle styleButton = new GUIStyle();															//Texture button
	public GUIStyle styleN = new GUIStyle();																//N
	public GUIStyle styleN2 = new GUIStyle();																//N
	public GUIStyle styleM = new GUIStyle();																//Money
	public GUIStyle styleCountD = new GUIStyle();															//Countdown
	public GUIStyle styleButton1 = new GUIStyle();															//Left Fire1
	public GUIStyle styleButton2 = new GUIStyle();															//Left Fire2
	public GUIStyle styleButton3 = new GUIStyle();															//Right Fire1
	public GUIStyle styleButton4 = new GUIStyle();															//Right Fire2
	public GUIStyle styleT = new GUIStyle();																//Texture

	/// <summary>
	/// Code of the item just picked up; Update turns "GetLife" or "GetArmor" into the Get icon, and
	/// an empty string clears it.
	/// </summary>
	public static string A = string.Empty;

	/// <summary>
	/// Runs once per frame and gathers every value OnGUI needs; the order matters where a value
	/// read late is used early, as with the max ammo below.
	/// </summary>
	void Update()
	{
		// Calc BL_basic_lenth
		if (BL1M != 0) { BL1_Basic_Length = (360 / (int)BL1M); }
		// The max values come from the previous frame because they are copied from WeaponState
		// further down; a max of 0 skips the step and keeps the old width. Integer division
		// truncates, for example a max of 7 gives 360 / 7 = 51, so the full bar is 357 px.
		if (BL2M != 0) { BL2_Basic_Length = (360 / (int)BL2M); }
		if (BR1M != 0) { BR1_Basic_Length = (360 / (int)BR1M); }
		if (BR2M != 0) { BR2_Basic_Length = (360 / (int)BR2M); }

		// Control alpha value
		{
			// Control alpha value
			if (black)
			{
				// Time and _state are shared by the fade-in and fade-out blocks, so one timer
				// drives both directions; a full pulse is 12 steps up and 12 down at 0.2 s each,
				// about 4.8 s.
				Time += UnityEngine.Time.deltaTime;

				// _state is set once per 0.2 s and cleared by the step it allows, so AlphaValue moves
				// 0.1 every 0.2 s.
				if (Time > 0.2f)
				{
					_state = true;
					Time = 0.0f;
				}

				// fade in
				if (_state)
				{
					AlphaValue += 0.1f;
					_state = false;
				}

				// Clamping at 1.2 stops float drift past the top and turns the fade around; with
				// the 0.5 threshold in OnGUI the icons stay visible for most of the time near the
				// top of the pulse.
				if (AlphaValue >= 1.2f)
				{
					AlphaValue = 1.2f;
					black = false;
				}
			}

			// Control alpha value
			if (!black)
			{

				// No else links the two blocks. On a frame where the first block flips black to
				// false, this block runs as well, but its first step down waits another 0.2 s.
				Time += UnityEngine.Time.deltaTime;

				if (Time > 0.2f)
				{
					_state = true;
					Time = 0.0f;

				}


				// fade out
				if (_state)
				{
					AlphaValue -= 0.1f;
					_state = false;
				}

				// Reaching 0 restarts the fade-in, so the pulse repeats for as long as the
				// component runs.
				if (AlphaValue <= 0f)
				{
					AlphaValue = 0f;
					black = true;
				}
			}
		}


		// Set picture h and w
		Height = GetComponent<RectTransform>().sizeDelta.y;
		// Needs a RectTransform on the same GameObject; GetComponent returns null without one, and
		// reading sizeDelta then throws.
		Width = GetComponent<RectTransform>().sizeDelta.x;

		//Set character colour
		styleON.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		// Alpha sets the dimming: the active weapon text is full white, the inactive one is at
		// 0.4, and both are at 0.1 while reloading.
		styleOFF.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 0.4f);
		styleReload.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 0.1f);
		styleON_.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		styleOFF_.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 0.4f);
		styleReload_.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 0.1f);

		//Set fontsize left
		styleON.fontSize = FS;
		styleOFF.fontSize = FS;
		styleReload.fontSize = FS;
		//Set fontsize right
		styleON_.fontSize = FS_;
		styleOFF_.fontSize = FS_;
		styleReload_.fontSize = FS_;

		// Switch weapn
		if (WeaponState.RL)
		{
			// Reload takes priority over the active-weapon flag: both left rows dim and both bar
			// backgrounds switch to cube_2.
			style1 = styleReload;
			style2 = styleReload;
			style1_ = styleReload_;
			style2_ = styleReload_;
			// cube_1 is the background for the active weapon's bar and cube_2 for an inactive or
			// reloading one.
			styleButton1.normal.background = cube_2;
			styleButton2.normal.background = cube_2;
		}
		else if (GrooveSwitchLeft.IsLA)
		{
			style1 = styleON;
			style2 = styleOFF;
			style1_ = styleON_;
			style2_ = styleOFF_;
			styleButton1.normal.background = cube_1;
			styleButton2.normal.background = cube_2;
		}
		else
		{
			style1 = styleOFF;
			style2 = styleON;
			style1_ = styleOFF_;
			style2_ = styleON_;
			styleButton1.normal.background = cube_2;
			styleButton2.normal.background = cube_1;
		}

		// The same three-way choice as the left side, driven by WeaponState.RR and
		// GrooveSwitchLeft.IsRA.
		if (WeaponState.RR)
		{
			style3 = styleReload;
			style4 = styleReload;
			style3_ = styleReload_;
			style4_ = styleReload_;
			styleButton3.normal.background = cube_2;
			styleButton4.normal.background = cube_2;
		}
		else if (GrooveSwitchLeft.IsRA)
		{
			style3 = styleON;
			style4 = styleOFF;
			style3_ = styleON_;
			style4_ = styleOFF_;
			styleButton3.normal.background = cube_1;
			styleButton4.normal.background = cube_2;
		}
		else
		{
			style3 = styleOFF;
			style4 = styleON;
			style3_ = styleOFF_;
			style4_ = styleON_;
			styleButton3.normal.background = cube_2;
			styleButton4.normal.background = cube_1;
		}

		// Get amount left to fire
		{
			// The segment counts stay floats; OnGUI loops while the counter is at or below them,
			// so a value of 3.5 draws 3 segments.
			BL1 = WeaponState.BNuml1;
			BL1M = WeaponState.BNuml1Max;
			BLH1 = WeaponState.BHolderNuml1.ToString();
			BLH1M = WeaponState.BHolderNuml1M.ToString();
			BL2 = WeaponState.BNuml2;
			BL2M = WeaponState.BNuml2Max;
			BLH2 = WeaponState.BHolderNuml2.ToString();
			BLH2M = WeaponState.BHolderNuml2M.ToString();

			BR1 = WeaponState.BNumr1;
			BR1M = WeaponState.BNumr1Max;
			BRH1 = WeaponState.BHolderNumr1.ToString();
			BRH1M = WeaponState.BHolderNumr1M.ToString();
			BR2 = WeaponState.BNumr2;
			BR2M = WeaponState.BNumr2Max;
			BRH2 = WeaponState.BHolderNumr2.ToString();
			BRH2M = WeaponState.BHolderNumr2M.ToString();
		}


		// check turn on or off weapon state
		if (MainManager.turn)
		{
			// These flags are only set here and never cleared in this class.
			GUIpicture.TurnOffW = true;
		}

		if (MainManager.turn2)
		{
			GUIpicture.TurnOnW = true;
		}

		// Life text in the form "current / limit", with the limit cut to a whole number, for
		// example "80 / 100".
		L = TankMove.L.ToString() + " / " + ((int)TankMove.LifeLimit).ToString();

		if (!DeadManager.IsDead)
		{
			// While the player is dead this block is skipped and Charg keeps its last text; the
			// "Charge" object must exist in the scene or the lookup throws.
			if (GameObject.Find("Charge").GetComponent<Charge>().Life > 0.0f)
			{
				Charg = GameObject.Find("Charge").GetComponent<Charge>().Life.ToString() + " / " + GameObject.Find("Charge").GetComponent<Charge>().LifeLimit.ToString();
			}
			else
			{
				Charg = string.Empty;
			}
		}

		// OnGUI compares this string with "0" to choose between the number and the ready icon.
		UlCountDown = UltimateManager.Co.ToString();

		// control ultimate image
		if (TankManager.TankType == 1)
		{
			// Only types 1, 2 and 3 are mapped; any other type keeps whatever Ultimate already
			// held.
			Ultimate = Ultimate1;
		}
		if (TankManager.TankType == 2)
		{
			Ultimate = Ultimate2;
		}
		if (TankManager.TankType == 3)
		{
			Ultimate = Ultimate3;
		}

		// Each slot sets C_temp, calls Ctext and copies the result at once, because the next call
		// overwrites C_texture_Weapon__temp.
		C_temp = WeaponState.BHolderTypel1;
		Ctext();
		C_textureBL1 = C_texture_Weapon__temp;

		C_temp = WeaponState.BHolderTypel2;
		Ctext();
		C_textureBL2 = C_texture_Weapon__temp;

		C_temp = WeaponState.BHolderTyper1;
		Ctext();
		C_textureBR1 = C_texture_Weapon__temp;

		C_temp = WeaponState.BHolderTyper2;
		Ctext();
		C_textureBR2 = C_texture_Weapon__temp;


		// The cargo icon uses the same weapon codes; an empty code gives C_texture_Weapon_null,
		// which is swapped for null here so OnGUI draws no icon for an empty cargo slot.
		C = TankMove.GetCargoNamet;
		C_temp = C;
		Ctext();
		C_texture = C_texture_Weapon__temp;
		if (C_texture == C_texture_Weapon_null)
		{
			C_texture = null;
		}

		// Each frame the five skill slots are found by name; their SkillType codes go through
		// Stext, and an empty code gives a null icon that also hides the slot's number label.
		S_temp = GameObject.Find("skill1").GetComponent<GUIskill>().SkillType;
		Stext();
		S_texture1 = S_texture___temp;
		S_temp = GameObject.Find("skill2").GetComponent<GUIskill>().SkillType;
		Stext();
		S_texture2 = S_texture___temp;
		S_temp = GameObject.Find("skill3").GetComponent<GUIskill>().SkillType;
		Stext();
		S_texture3 = S_texture___temp;
		S_temp = GameObject.Find("skill4").GetComponent<GUIskill>().SkillType;
		Stext();
		S_texture4 = S_texture___temp;
		S_temp = GameObject.Find("skill5").GetComponent<GUIskill>().SkillType;
		Stext();
		S_texture5 = S_texture___temp;

		S = TankMove.GetSkillNamet;
		S_temp = S;
		Stext();
		S_texture = S_texture___temp;

		// Upgrade levels 0 to 2 pick the RT1 to RT3 and RN1 to RN3 icons; any other level leaves
		// the icon from an earlier frame.
		if (GUI_W_upgradeManager.StatusL1A_Level == 0)
		{
			C_textureBL1_RT = RT1;
		}
		if (GUI_W_upgradeManager.StatusL1A_Level == 1)
		{
			C_textureBL1_RT = RT2;
		}
		if (GUI_W_upgradeManager.StatusL1A_Level == 2)
		{
			C_textureBL1_RT = RT3;
		}

		if (GUI_W_upgradeManager.StatusL1B_Level == 0)
		{
			C_textureBL1_RN = RN1;
		}
		if (GUI_W_upgradeManager.StatusL1B_Level == 1)
		{
			C_textureBL1_RN = RN2;
		}
		if (GUI_W_upgradeManager.StatusL1B_Level == 2)
		{
			C_textureBL1_RN = RN3;
		}

		//----------------------------------------------

		if (GUI_W_upgradeManager.StatusL2A_Level == 0)
		{
			C_textureBL2_RT = RT1;
		}
		if (GUI_W_upgradeManager.StatusL2A_Level == 1)
		{
			C_textureBL2_RT = RT2;
		}
		if (GUI_W_upgradeManager.StatusL2A_Level == 2)
		{
			C_textureBL2_RT = RT3;
		}

		if (GUI_W_upgradeManager.StatusL2B_Level == 0)
		{
			C_textureBL2_RN = RN1;
		}
		if (GUI_W_upgradeManager.StatusL2B_Level == 1)
		{
			C_textureBL2_RN = RN2;
		}
		if (GUI_W_upgradeManager.StatusL2B_Level == 2)
		{
			C_textureBL2_RN = RN3;
		}

		//----------------------------------------------

		if (GUI_W_upgradeManager.StatusR1A_Level == 0)
		{
			C_textureBR1_RT = RT1;
		}
		if (GUI_W_upgradeManager.StatusR1A_Level == 1)
		{
			C_textureBR1_RT = RT2;
		}
		if (GUI_W_upgradeManager.StatusR1A_Level == 2)
		{
			C_textureBR1_RT = RT3;
		}

		if (GUI_W_upgradeManager.StatusR1B_Level == 0)
		{
			C_textureBR1_RN = RN1;
		}
		if (GUI_W_upgradeManager.StatusR1B_Level == 1)
		{
			C_textureBR1_RN = RN2;
		}
		if (GUI_W_upgradeManager.StatusR1B_Level == 2)
		{
			C_textureBR1_RN = RN3;
		}

		//----------------------------------------------

		if (GUI_W_upgradeManager.StatusR2A_Level == 0)
		{
			C_textureBR2_RT = RT1;
		}
		if (GUI_W_upgradeManager.StatusR2A_Level == 1)
		{
			C_textureBR2_RT = RT2;
		}
		if (GUI_W_upgradeManager.StatusR2A_Level == 2)
		{
			C_textureBR2_RT = RT3;
		}

		if (GUI_W_upgradeManager.StatusR2B_Level == 0)
		{
			C_textureBR2_RN = RN1;
		}
		if (GUI_W_upgradeManager.StatusR2B_Level == 1)
		{
			C_textureBR2_RN = RN2;
		}
		if (GUI_W_upgradeManager.StatusR2B_Level == 2)
		{
			C_textureBR2_RN = RN3;
		}

		// The "full" overlays appear only when the slot holds something and the matching full flag
		// is set; otherwise they are cleared to null so nothing is layered over the icon.
		if (TankMove.IsCargoFull && C_texture != null)
		{
			C_texture_full = C_texture_full_;
		}
		else
		{
			C_texture_full = null;
		}
		if (TankMove.IsSkillFull && S_texture != null)
		{
			S_texture_full = S_texture_full_;
		}
		else
		{
			S_texture_full = null;
		}


		//----------------------------------------------

		{
			// Money text is the value with a leading dollar sign, for example 250 becomes "$250".
			M = "$" + TankMove.Moneyt.ToString();
		}

		// Get item image
		if (A == string.Empty) { Get = null; }
		else if (A == "GetLife") { Get = GetLife; }
		else if (A == "GetArmor") { Get = GetArmor; }

		// Any A value other than the three handled above leaves Get unchanged.
		if (!NotEnough)
		{
			styleM.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		}
		else
		{
			styleM.normal.textColor = new Color(1.0f, 0.1f, 0.1f, 1.0f);
		}

		// Countdown
		MainCountDown_ = (int)(EnemyManager.CountDown * 10);
		// Float division: 456 / 10 gives 45.6, shown as "45.6".
		MainCountDown = (MainCountDown_ / 10).ToString();
		// A whole number such as 5 prints as "5", so ".0" is appended to give "5.0" and keep one
		// decimal.
		if (MainCountDown_ / 10f - (int)(MainCountDown_ / 10) == 0f)
		{
			MainCountDown = MainCountDown + ".0";
		}
		// Pads the whole part to three digits: 45.6 becomes "045.6", and 5.0 becomes "005.0"
		// through the next check.
		if (((int)(MainCountDown_ / 10) < 100) && ((int)(MainCountDown_ / 10) >= 10))
		{
			MainCountDown = "0" + MainCountDown;
		}
		if ((int)(MainCountDown_ / 10) < 10)
		{
			MainCountDown = "00" + MainCountDown;
		}

		// Countdown color change
		if (((int)(MainCountDown_ / 10) < 10) && !DoorManager.IsSafet)
		{
			// Below 10 s outside a safe area the text toggles every 0.2 s; RaTimer starts at 0, so
			// the first frame flips at once.
			if (0 >= RaTimer)
			{
				RaTimer = 0.2f;
				CDtemp = !CDtemp;
			}
			RaTimer -= UnityEngine.Time.deltaTime;
			if (CDtemp)
			{
				styleCountD.normal.textColor = new Color(1f, 1f, 1f);
			}
			else
			{
				styleCountD.normal.textColor = new Color(1.0f, 0.0f, 0.0f);
			}
		}
		else
		{
			styleCountD.normal.textColor = new Color(1f, 1f, 1f);
		}

		// Stores the countdown text's top-left corner (Width - 150, Height - H - Hdis - 125) as an
		// offset from the screen centre in units of Height / 6, with y negated so up is positive.
		// For example, Height 600, H 100 and Hdis 50 give -(300 - 275) / 100 = -0.25.
		EnemyManager.MoneyLenth_y = -(Height / 2 - H - Hdis - 125f) / (Height / 6);
		EnemyManager.MoneyLenth_x = (Width / 2 - 150f) / (Height / 6);
	}

	/// <summary>
	/// Only draws from values Update prepared; GUI.Button return values are discarded, so every
	/// button here serves only as an image and does not react to clicks.
	/// </summary>
	private void OnGUI()
	{

		// tutorial images
		if (toturial.GUIswitch && AlphaValue >= 0.5f)
		{
			// Tutorial key icons appear only while both the tutorial flag is on and the pulse is
			// in its upper half, which makes them blink.
			GUI.Button(new Rect(Width - W + 25f, Height - H - Hdis + 12.5f, 40, 50), new GUIContent(T_switch_L), styleT);
			GUI.Button(new Rect(W - 40, Height - H - Hdis + 12.5f, 40, 50), new GUIContent(T_switch_R), styleT);
		}

		if (toturial.GUIswitch2 && AlphaValue >= 0.5f)
		{
			// A single larger image placed over the skill bar area.
			GUI.Button(new Rect(W + 45f, Hdis + 105f, 315, 180), new GUIContent(T_skill), styleT);
		}

		if (UltimateManager.UltimateTorturial && AlphaValue >= 0.5f)
		{
			// Same spot as the ultimate icon drawn at the end of OnGUI.
			GUI.Button(new Rect(Width / 2 + 162.5f, H - Hdis / 2 + 100f, 50, 50), new GUIContent(T_Ultimate), styleT);
		}

		// fire left button  right button
		if (!DoorManager.IsSafet || MainManager.CurrentStage == 0)
		{
			// Weapon rows are drawn outside safe areas and at stage 0.
			for (int x = 1; x <= BL1; x++)
			{
				// Left bars grow leftward: segment x starts x widths left of Width - 1.35W - 14,
				// and each is drawn 0.5 px narrower than its width to leave a thin gap.
				GUI.Button(new Rect(Width - 1.35f * W - 14.0f - x * BL1_Basic_Length, Height - H - Hdis + 7.5f, BL1_Basic_Length - 0.5f, 12), new GUIContent(), styleButton1);
			}
			// The text field's return value is discarded, so the shown text always comes from the
			// Update fields.
			GUI.TextField(new Rect(Width - 1.35f * W - Wdis + 27.5f, Height - H - Hdis + 5f, 20, 20), BLH1 + "/" + BLH1M, 25, style1_);//mag mag max
			GUI.Button(new Rect(Width - W - 10f, Height - H - Hdis + 5f, 20, 20), new GUIContent(C_textureBL1), style1);//weapon icon
			GUI.Button(new Rect(Width - 610f, Height - H - Hdis + 5f, 20, 20), new GUIContent(C_textureBL1_RT), style1);
			GUI.Button(new Rect(Width - 580f, Height - H - Hdis + 7f, 20, 20), new GUIContent(C_textureBL1_RN), style1);

			for (int x = 1; x <= BL2; x++)
			{
				GUI.Button(new Rect(Width - 1.35f * W - 14.0f - x * BL2_Basic_Length, Height - H + 7.5f, BL2_Basic_Length - 0.5f, 12), new GUIContent(), styleButton2);
			}
			GUI.TextField(new Rect(Width - 1.35f * W - Wdis + 27.5f, Height - H + 5f, 20, 20), BLH2 + "/" + BLH2M, 25, style2_);
			GUI.Button(new Rect(Width - W - 10f, Height - H + 5f, 20, 20), new GUIContent(C_textureBL2), style2);
			GUI.Button(new Rect(Width - 610f, Height - H + 5f, 20, 20), new GUIContent(C_textureBL2_RT), style2);
			GUI.Button(new Rect(Width - 580f, Height - H + 7f, 20, 20), new GUIContent(C_textureBL2_RN), style2);

			// right fire
			for (int x = 1; x <= BR1; x++)
			{
				// Right bars mirror the left: they grow rightward from 1.35W + 14, and x - 1 puts
				// the first segment right at that origin.
				GUI.Button(new Rect(1.35f * W + 14.0f + (x - 1) * BR1_Basic_Length, Height - H - Hdis + 7.5f, BR1_Basic_Length - 0.5f, 12), new GUIContent(), styleButton3);
			}
			// On the right side the order is swapped to "max/current", mirroring the left side's
			// "current/max".
			GUI.TextField(new Rect(1.35f * W + Wdis - 48f, Height - H - Hdis + 5f, 20, 20), BRH1M + "/" + BRH1, 25, style3_);
			GUI.Button(new Rect(W - 10f, Height - H - Hdis + 5f, 20, 20), new GUIContent(C_textureBR1), style3);
			GUI.Button(new Rect(590f, Height - H - Hdis + 7f, 20, 20), new GUIContent(C_textureBR1_RN), style3);
			GUI.Button(new Rect(560f, Height - H - Hdis + 5f, 20, 20), new GUIContent(C_textureBR1_RT), style3);

			for (int x = 1; x <= BR2; x++)
			{
				GUI.Button(new Rect(1.35f * W + 14.0f + (x - 1) * BR2_Basic_Length, Height - H + 7.5f, BR2_Basic_Length - 0.5f, 12), new GUIContent(), styleButton4);
			}
			GUI.TextField(new Rect(1.35f * W + Wdis - 48f, Height - H + 5f, 20, 20), BRH2M + "/" + BRH2, 25, style4_);
			GUI.Button(new Rect(W - 10f, Height - H + 5f, 20, 20), new GUIContent(C_textureBR2), style4);
			GUI.Button(new Rect(590f, Height - H + 7f, 20, 20), new GUIContent(C_textureBR2_RN), style4);
			GUI.Button(new Rect(560f, Height - H + 5f, 20, 20), new GUIContent(C_textureBR2_RT), style4);
		}

		// Skill Button
		if (GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("skill1").GetComponent<GUIskill>().CanbeActive)
		{
			// Slots are 70 px apart starting at W + 47.5. A ready skill shows its icon; otherwise
			// the cooldown is shown as a whole number. The path cameracontrol/Weapon/skillN must
			// exist, or the lookup throws.
			GUI.Button(new Rect(W + 47.5f, Hdis + 52.5f, 35, 35), new GUIContent(S_texture1), styleReload_);
		}
		else
		{
			GUI.TextField(new Rect(W + 47.5f, Hdis + 52.5f, 35, 35), ((int)(GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("skill1").GetComponent<GUIskill>().CountDown)).ToString(), 5, styleN2);
		}
		// The slot number label is drawn only when the slot has an icon.
		if (S_texture1 != null)
		{
			GUI.TextField(new Rect(W + 35f, Hdis + 75f, 10, 10), "1", 5, styleN);
		}

		if (GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("skill2").GetComponent<GUIskill>().CanbeActive)
		{
			GUI.Button(new Rect(W + 117.5f, Hdis + 52.5f, 35, 35), new GUIContent(S_texture2), styleReload_);
		}
		else
		{
			GUI.TextField(new Rect(W + 117.5f, Hdis + 52.5f, 35, 35), ((int)(GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("skill2").GetComponent<GUIskill>().CountDown)).ToString(), 5, styleN2);
		}
		if (S_texture2 != null)
		{
			GUI.TextField(new Rect(W + 105f, Hdis + 75f, 4, 4), "2", 5, styleN);
		}

		if (GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("skill3").GetComponent<GUIskill>().CanbeActive)
		{
			GUI.Button(new Rect(W + 187.5f, Hdis + 52.5f, 35, 35), new GUIContent(S_texture3), styleReload_);
		}
		else
		{
			GUI.TextField(new Rect(W + 187.5f, Hdis + 52.5f, 35, 35), ((int)(GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("skill3").GetComponent<GUIskill>().CountDown)).ToString(), 5, styleN2);
		}
		if (S_texture3 != null)
		{
			GUI.TextField(new Rect(W + 175f, Hdis + 75f, 4, 4), "3", 5, styleN);
		}

		if (GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("skill4").GetComponent<GUIskill>().CanbeActive)
		{
			GUI.Button(new Rect(W + 257.5f, Hdis + 52.5f, 35, 35), new GUIContent(S_texture4), styleReload_);
		}
		else
		{
			GUI.TextField(new Rect(W + 257.5f, Hdis + 52.5f, 35, 35), ((int)(GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("skill4").GetComponent<GUIskill>().CountDown)).ToString(), 5, styleN2);
		}
		if (S_texture4 != null)
		{
			GUI.TextField(new Rect(W + 245f, Hdis + 75f, 4, 4), "4", 5, styleN);
		}

		if (GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("skill5").GetComponent<GUIskill>().CanbeActive)
		{
			GUI.Button(new Rect(W + 327.5f, Hdis + 52.5f, 35, 35), new GUIContent(S_texture5), styleReload_);
		}
		else
		{
			GUI.TextField(new Rect(W + 327.5f, Hdis + 52.5f, 35, 35), ((int)(GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("skill5").GetComponent<GUIskill>().CountDown)).ToString(), 5, styleN2);
		}
		if (S_texture5 != null)
		{
			GUI.TextField(new Rect(W + 315f, Hdis + 75f, 4, 4), "5", 5, styleN);
		}

		// Four images share one 60 px rect and are drawn in order: cargo icon, cargo full mark,
		// skill full mark, then pickup item. The later ones cover the earlier ones, and a null
		// texture draws only the style background.
		GUI.Button(new Rect(W - 55f, H + 22.5f, 60, 60), new GUIContent(C_texture), styleButton);
		GUI.Button(new Rect(W - 55f, H + 22.5f, 60, 60), new GUIContent(C_texture_full), styleButton);
		GUI.Button(new Rect(W - 55f, H + 22.5f, 60, 60), new GUIContent(S_texture_full), styleButton);
		GUI.Button(new Rect(W - 55f, H + 22.5f, 60, 60), new GUIContent(Get), styleButton);

		// Text
		if (DoorManager.IsSafet && MainManager.CurrentStage != 0)
		{
			// In a safe area after stage 0, life and charge move to the bottom-right corner;
			// elsewhere they sit near the top centre. Update overwrites both strings each frame,
			// except Charg while dead.
			L = GUI.TextField(new Rect(Width - 115f, Height - 125f, 20, 20), L, 25, styleLife);//life 
			Charg = GUI.TextField(new Rect(Width - 115f, Height - 85f, 20, 20), Charg, 25, styleCharge);
		}
		else
		{
			// The Hdis / 2 terms cancel, leaving the life text at y = H + 27.5 and the charge text
			// at y = H + 37.5 - Hdis.
			L = GUI.TextField(new Rect(Width / 2 - 10f, H - Hdis / 2 + 27.5f + Hdis / 2, 20, 20), L, 25, styleLife);//life 
			Charg = GUI.TextField(new Rect(Width / 2, H - Hdis / 2 + 37.5f - Hdis / 2, 20, 20), Charg, 25, styleCharge);
		}
		// Money sits at the top, mirrored from the cargo icon's left position by Width - W.
		M = GUI.TextField(new Rect(Width - W, H + 20f, 20, 20), M, 25, styleM);//money

		if (MainManager.CurrentStage >= 1)
		{
			// Countdown is shown from stage 1 on, at the position whose centre-relative offset
			// Update stores in EnemyManager.
			MainCountDown = GUI.TextField(new Rect(Width - 150, Height - H - Hdis - 125f, 20, 20), MainCountDown, 25, styleCountD);
		}
		if (!DoorManager.IsSafet && MainManager.CurrentStage != 0)//ultimate symbol
		{
			// During combat after stage 0, the remaining ultimate time is shown until the string
			// is exactly "0", and then the tank type's ultimate icon replaces it.
			if (UlCountDown != "0")
			{
				GUI.TextField(new Rect(Width / 2 + 180f, H - Hdis / 2 + 25f, 20, 20), UlCountDown, 25, styleLife);
			}
			else
			{
				GUI.Button(new Rect(Width / 2 + 162.5f, H - Hdis / 2 + 10f, 50, 50), new GUIContent(Ultimate), styleLife);
			}
		}
	}


	/// <summary>
	/// Looks up the weapon texture for the code in C_temp and writes it to C_texture_Weapon__temp.
	/// The checks are independent ifs, so at most one matches; an unknown code or null matches none
	/// and leaves the previous call's texture in place.
	/// </summary>
	void Ctext()
	{
		// Codes have the form number_tag, and the number before the underscore picks C_texture_N,
		// for example "8_CAN" gives C_texture_8.
		if (C_temp == "1_SMG")
		{
			C_texture_Weapon__temp = C_texture_1;
		}

		if (C_temp == "2_HMG")
		{
			C_texture_Weapon__temp = C_texture_2;
		}

		if (C_temp == "3_SSG")
		{
			C_texture_Weapon__temp = C_texture_3;
		}

		if (C_temp == "4_HSG")
		{
			C_texture_Weapon__temp = C_texture_4;
		}

		if (C_temp == "5_LRF")
		{
			C_texture_Weapon__temp = C_texture_5;
		}

		if (C_temp == "6_HRF")
		{
			C_texture_Weapon__temp = C_texture_6;
		}

		if (C_temp == "7_GTL")
		{
			C_texture_Weapon__temp = C_texture_7;
		}

		if (C_temp == "8_CAN")
		{
			C_texture_Weapon__temp = C_texture_8;
		}

		if (C_temp == "9_GRE")
		{
			C_texture_Weapon__temp = C_texture_9;
		}

		if (C_temp == "10_FRE")
		{
			C_texture_Weapon__temp = C_texture_10;
		}

		if (C_temp == "11_FRS")
		{
			C_texture_Weapon__temp = C_texture_11;
		}

		if (C_temp == "12_FMG")
		{
			C_texture_Weapon__temp = C_texture_12;
		}

		if (C_temp == "13_CAF")
		{
			C_texture_Weapon__temp = C_texture_13;
		}

		if (C_temp == "14_MIF")
		{
			C_texture_Weapon__temp = C_texture_14;
		}

		if (C_temp == "15_MEF")
		{
			C_texture_Weapon__temp = C_texture_15;
		}

		if (C_temp == "16_ROC")
		{
			C_texture_Weapon__temp = C_texture_16;
		}

		if (C_temp == "17_GRM")
		{
			C_texture_Weapon__temp = C_texture_17;
		}

		if (C_temp == "18_MIN")
		{
			C_texture_Weapon__temp = C_texture_18;
		}

		if (C_temp == "19_MAG")
		{
			C_texture_Weapon__temp = C_texture_19;
		}


		// An empty code gives the no-weapon texture, which Update treats as "no cargo" when it
		// compares against C_texture_Weapon_null.
		if (C_temp == string.Empty)
		{
			C_texture_Weapon__temp = C_texture_Weapon_null;
		}
	}

	/// <summary>
	/// Same scheme as Ctext for skill codes in S_temp: a letter A to F and a tier 1 to 3 pick
	/// skill_&lt;letter&gt;&lt;tier&gt;, for example "C_2" gives skill_C2. An unknown code leaves
	/// the last result in place.
	/// </summary>
	void Stext()
	{
		if (S_temp == "A_1")
		{
			S_texture___temp = skill_A1;
		}

		if (S_temp == "A_2")
		{
			S_texture___temp = skill_A2;
		}

		if (S_temp == "A_3")
		{
			S_texture___temp = skill_A3;
		}

		if (S_temp == "B_1")
		{
			S_texture___temp = skill_B1;
		}

		if (S_temp == "B_2")
		{
			S_texture___temp = skill_B2;
		}

		if (S_temp == "B_3")
		{
			S_texture___temp = skill_B3;
		}

		if (S_temp == "C_1")
		{
			S_texture___temp = skill_C1;
		}

		if (S_temp == "C_2")
		{
			S_texture___temp = skill_C2;
		}

		if (S_temp == "C_3")
		{
			S_texture___temp = skill_C3;
		}

		if (S_temp == "D_1")
		{
			S_texture___temp = skill_D1;
		}

		if (S_temp == "D_2")
		{
			S_texture___temp = skill_D2;
		}

		if (S_temp == "D_3")
		{
			S_texture___temp = skill_D3;
		}

		if (S_temp == "E_1")
		{
			S_texture___temp = skill_E1;
		}

		if (S_temp == "E_2")
		{
			S_texture___temp = skill_E2;
		}

		if (S_temp == "E_3")
		{
			S_texture___temp = skill_E3;
		}

		if (S_temp == "F_1")
		{
			S_texture___temp = skill_F1;
		}

		if (S_temp == "F_2")
		{
			S_texture___temp = skill_F2;
		}

		if (S_temp == "F_3")
		{
			S_texture___temp = skill_F3;
		}

		// An empty code clears the icon to null, which OnGUI uses to hide the slot's number label.
		if (S_temp == string.Empty)
		{
			S_texture___temp = null;
		}
	}
}
