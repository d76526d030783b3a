/*
 * Applies per-type weapon stats to four mounted weapons named WeaponL1, WeaponL2, WeaponR1 and
 * WeaponR2. Update runs a two-phase handshake with GUIpannelManager. When its TransDataFrom flag
 * is up, the weapons are configured from their current types. When its TransDataTo flag is up, the
 * types chosen in the GUI battery slots are copied onto the weapons 0.6 s later and applied again,
 * which re-arms the first phase. Applying means WeaponsetOn loads each weapon into the shared
 * statics W and WT, and its rates into instance fields. WeaponSet then matches WT against nineteen
 * type strings and writes the inspector-set stats, prefabs and sound onto that weapon, with
 * ammunition counts scaled by Upgrade and Upgrade2.
 */
using UnityEngine;


/// <summary>
/// Its static flags and scratch fields are shared by every instance of this component, not held per
/// instance.
/// </summary>
public class WeaponManager : MonoBehaviour
{
	public static bool Wt = true;
	/// <summary>
	/// Local half of the apply phase: true means it is armed. It starts true, so the first frame in
	/// which GUIpannelManager.TransDataFrom is raised configures the weapons from their current
	/// types.
	/// </summary>
	public static bool TransDataFrom = true;
	/// <summary>
	/// Armed by the apply phase and cleared as soon as the delayed copy is scheduled, so the copy
	/// is scheduled once per cycle even if GUIpannelManager.TransDataTo stays raised.
	/// </summary>
	public static bool TransDataTo;
			
	/// <summary>
	/// Projectile prefabs handed to Weapon.projectile by WeaponSet; light and heavy types of a
	/// family get different prefabs, for example 1_SMG gets projectileMG2 and 2_HMG gets
	/// projectileMG.
	/// </summary>
	public GameObject projectileMG , projectileMG2;
	public GameObject projectileSG , projectileSG2;
	public GameObject projectileRF , projectileRF2;
	public GameObject projectileGT ;
	public GameObject projectileCA, projectileCA2 ;
	public GameObject projectileFR , projectileFR2, projectileFG;
	public GameObject projectileCF ;
	/// <summary>
	/// Missile, Missile2 and MissileF go to 16_ROC, 17_GRM and 14_MIF; Mine, MineMag and MineF go
	/// to 18_MIN, 19_MAG and 15_MEF.
	/// </summary>
	public GameObject Missile ;
	public GameObject Missile2 ;
	public GameObject MissileF ;
	public GameObject Mine ;
	public GameObject MineMag ;
	public GameObject MineF ;
	
	/// <summary>
	/// Assigned to Weapon.Openfire. Locator1 is used by the three missile types and Locator2 by the
	/// three mine types; the empty type still receives OpenfireMG.
	/// </summary>
	public GameObject OpenfireMG;
	public GameObject OpenfireSG;
	public GameObject OpenfireFR;
	public GameObject Locator1;
	public GameObject Locator2;
	
	/// <summary>
	/// Assigned to Weapon.Case; the flame, missile, mine and empty types get null instead.
	/// </summary>
	public GameObject  CaseMG;
	public GameObject  CaseSG;
	
	/// <summary>
	/// Scratch type string shared by TransDataToWeapon, WeaponsetOn and WeaponSet; WeaponSet takes
	/// no argument, so WT must hold the current weapon's type just before each call.
	/// </summary>
	public static string WT;
	/// <summary>
	/// The weapon object WeaponSet writes to, set by WeaponsetOn before each call.
	/// </summary>
	public static GameObject W;
	/// <summary>
	/// Rates copied from the weapon being processed; Upgrade and Upgrade2 both scale by
	/// BNumPlusrate.
	/// </summary>
	public float BHolderNumPlusrate, BNumPlusrate;
	
	/// <summary>
	/// Firing clips placed on each weapon's AudioSource, except FRE, which 10_FRE and 11_FRS set as
	/// Weapon.FireSound; several types reuse another's clip, such as CAN for 13_CAF through 19_MAG.
	/// </summary>
	public AudioClip SMG;
	public AudioClip HMG;
	public AudioClip SSG;
	public AudioClip HSG;
	public AudioClip LRF;
	public AudioClip HRF;
	public AudioClip GTL;
	public AudioClip CAN;
	public AudioClip GRE;
	public AudioClip FRE;
	public AudioClip FRE2;
	
	/// <summary>
	/// Each group of nine fields holds the base stats for one weapon type, named after that type's
	/// string with a leading underscore, so "5_LRF" reads the _5_LRF_ fields. WeaponSet copies
	/// accuracy, Bspeed, BulletType, Rate, ShotNum and ReloadTime as they are, runs BNum through
	/// Upgrade and BHolderNum through Upgrade2, and truncates both to int.
	/// </summary>
	public bool	_1_SMG;
	public float _1_SMG_accuracy;
	public float _1_SMG_Bspeed;
	public float _1_SMG_BNum;
	public float _1_SMG_BHolderNum;
	public string _1_SMG_BulletType;
	public float _1_SMG_Rate;
	public float _1_SMG_ShotNum;
	public float _1_SMG_ReloadTime;
	
	public bool _2_HMG;
	public float _2_HMG_accuracy;
	public float _2_HMG_Bspeed;
	public float _2_HMG_BNum;
	public float _2_HMG_BHolderNum;
	public string _2_HMG_BulletType;
	public float _2_HMG_Rate;
	public float _2_HMG_ShotNum;
	public float _2_HMG_ReloadTime;
	
	public bool _3_SSG;
	public float _3_SSG_accuracy;
	public float _3_SSG_Bspeed;
	public float _3_SSG_BNum;
	public float _3_SSG_BHolderNum;
	public string _3_SSG_BulletType;
	public float _3_SSG_Rate;
	public float _3_SSG_ShotNum;
	public float _3_SSG_ReloadTime;
	
	public bool _4_HSG;	
	public float _4_HSG_accuracy;
	public float _4_HSG_Bspeed;
	public float _4_HSG_BNum;
	public float _4_HSG_BHolderNum;
	public string _4_HSG_BulletType;
	public float _4_HSG_Rate;
	public float _4_HSG_ShotNum;
	public float _4_HSG_ReloadTime;

	public bool _5_LRF;
	public float _5_LRF_accuracy;
	public float _5_LRF_Bspeed;
	public float _5_LRF_BNum;
	public float _5_LRF_BHolderNum;
	public string _5_LRF_BulletType;
	public float _5_LRF_Rate;
	public float _5_LRF_ShotNum;
	public float _5_LRF_ReloadTime;
	
	public bool _6_HRF; 
	public float _6_HRF_accuracy;
	public float _6_HRF_Bspeed;
	public float _6_HRF_BNum;
	public float _6_HRF_BHolderNum;
	public string _6_HRF_BulletType;
	public float _6_HRF_Rate;
	public float _6_HRF_ShotNum;
	public float _6_HRF_ReloadTime;
	
	public bool _7_GTL;
	public float _7_GTL_accuracy;
	public float _7_GTL_Bspeed;
	public float _7_GTL_BNum;
	public float _7_GTL_BHolderNum;
	public string _7_GTL_BulletType;
	public float _7_GTL_Rate;
	public float _7_GTL_ShotNum;
	public float _7_GTL_ReloadTime;
	
	
	public bool _8_CAN;
	public float _8_CAN_accuracy;
	public float _8_CAN_Bspeed;
	public float _8_CAN_BNum;
	public float _8_CAN_BHolderNum;
	public string _8_CAN_BulletType;
	public float _8_CAN_Rate;
	public float _8_CAN_ShotNum;
	public float _8_CAN_ReloadTime;
	
	public bool	_9_GRE; 
	public float _9_GRE_accuracy;
	public float _9_GRE_Bspeed;
	public float _9_GRE_BNum;
	public float _9_GRE_BHolderNum;
	public string _9_GRE_BulletType;
	public float _9_GRE_Rate;
	public float _9_GRE_ShotNum;
	public float _9_GRE_ReloadTime;
	
	public bool	_10_FRE; 
	public float _10_FRE_accuracy;
	public float _10_FRE_Bspeed;
	public float _10_FRE_BNum;
	public float _10_FRE_BHolderNum;
	public string _10_FRE_BulletType;
	public float _10_FRE_Rate;
	public float _10_FRE_ShotNum;
	public float _10_FRE_ReloadTime;
	
	public bool _11_FRS;			
	public float _11_FRS_accuracy;
	public float _11_FRS_Bspeed;
	public float _11_FRS_BNum;
	public float _11_FRS_BHolderNum;
	public string _11_FRS_BulletType;
	public float _11_FRS_Rate;
	public float _11_FRS_ShotNum;
	public float _11_FRS_ReloadTime;
	
	public bool _12_FMG; 	
	public float _12_FMG_accuracy;
	public float _12_FMG_Bspeed;
	public float _12_FMG_BNum;
	public float _12_FMG_BHolderNum;
	public string _12_FMG_BulletType;
	public float _12_FMG_Rate;
	public float _12_FMG_ShotNum;
	public float _12_FMG_ReloadTime;

	public bool _13_CAF;
	public float _13_CAF_accuracy;
	public float _13_CAF_Bspeed;
	public float _13_CAF_BNum;
	public float _13_CAF_BHolderNum;
	public string _13_CAF_BulletType;
	public float _13_CAF_Rate;
	public float _13_CAF_ShotNum;
	public float _13_CAF_ReloadTime;

	public bool _14_MIF;
	public float _14_MIF_accuracy;
	public float _14_MIF_Bspeed;
	public float _14_MIF_BNum;
	public float _14_MIF_BHolderNum;
	public string _14_MIF_BulletType;
	public float _14_MIF_Rate;
	public float _14_MIF_ShotNum;
	public float _14_MIF_ReloadTime;
	
	public bool _15_MEF;		 
	public float _15_MEF_accuracy;
	public float _15_MEF_Bspeed;
	public float _15_MEF_BNum;
	public float _15_MEF_BHolderNum;
	public string _15_MEF_BulletType;
	public float _15_MEF_Rate;
	public float _15_MEF_ShotNum;
	public float _15_MEF_ReloadTime;

	public bool _16_ROC;
	public float _16_ROC_accuracy;
	public float _16_ROC_Bspeed;
	public float _16_ROC_BNum;
	public float _16_ROC_BHolderNum;
	public string _16_ROC_BulletType;
	public float _16_ROC_Rate;
	public float _16_ROC_ShotNum;
	public float _16_ROC_ReloadTime;
	
	public bool _17_GRM;			
	public float _17_GRM_accuracy;
	public float _17_GRM_Bspeed;
	public float _17_GRM_BNum;
	public float _17_GRM_BHolderNum;
	public string _17_GRM_BulletType;
	public float _17_GRM_Rate;
	public float _17_GRM_ShotNum;
	public float _17_GRM_ReloadTime;
	
	public bool _18_MIN; 
	public float _18_MIN_accuracy;
	public float _18_MIN_Bspeed;
	public float _18_MIN_BNum;
	public float _18_MIN_BHolderNum;
	public string _18_MIN_BulletType;
	public float _18_MIN_Rate;
	public float _18_MIN_ShotNum;
	public float _18_MIN_ReloadTime;
	
	public bool _19_MAG;
	public float _19_MAG_accuracy;
	public float _19_MAG_Bspeed;
	public float _19_MAG_BNum;
	public float _19_MAG_BHolderNum;
	public string _19_MAG_BulletType;
	public float _19_MAG_Rate;
	public float _19_MAG_ShotNum;
	public float _19_MAG_ReloadTime;
	/// <summary>
	/// Holds the last value computed by Upgrade or Upgrade2; each call overwrites it.
	/// </summary>
	public float data;

	void Start () {
			
	}

	/// <summary>
	/// Polled every frame; each phase runs only while both its local flag and the matching
	/// GUIpannelManager flag are true, and the phases alternate because each one arms the other.
	/// </summary>
	void Update () {
		
		// Apply phase: configures all four weapons from their present WeaponType, then hands over
		// to the copy phase.
		if (GUIpannelManager.TransDataFrom && TransDataFrom  )
		{	   
			WeaponsetOn ();			
			TransDataFrom = false;
			TransDataTo = true;	
		}
		
		// Copy phase: TransDataTo is cleared in the same frame, so later frames inside the 0.6 s
		// delay do not schedule a second copy.
		if (GUIpannelManager.TransDataTo && TransDataTo)		
		{
			// Invoke finds the method by its name string, so this string must match
			// TranformsDataTo exactly.
			Invoke("TranformsDataTo", 0.6f);
			TransDataTo = false;
		}
	}
	/// <summary>
	/// Delayed end of the copy phase. Types are copied from the GUI slots first, so WeaponsetOn
	/// then applies the new types. Re-arming TransDataFrom lets the next raised
	/// GUIpannelManager.TransDataFrom start another cycle.
	/// </summary>
	public void TranformsDataTo()
	{
		TransDataToWeapon ();
		WeaponsetOn ();
		TransDataFrom = true;
		
	}
	
	
	/// <summary>
	/// Copies the type string from each GUIbattery under cameracontrol/Weapon onto the matching
	/// weapon: batteryL1 to WeaponL1, batteryL2 to WeaponL2, batteryR1 to WeaponR1 and batteryR2 to
	/// WeaponR2. If any object or component in a chain is missing, that chain throws and the later
	/// slots are not copied.
	/// </summary>
	public void TransDataToWeapon ()
	{
			// The cameracontrol/Weapon path is looked up again for every slot; WT only carries the
			// string between the two statements of each pair.
			WT = GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("batteryL1").GetComponent<GUIbattery>().type;
			GameObject.Find("WeaponL1").GetComponent<Weapon>().WeaponType = WT;
			
			WT = GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("batteryL2").GetComponent<GUIbattery>().type;
			GameObject.Find("WeaponL2").GetComponent<Weapon>().WeaponType = WT;
			
			WT = GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("batteryR1").GetComponent<GUIbattery>().type;
			GameObject.Find("WeaponR1").GetComponent<Weapon>().WeaponType = WT;
			
			WT = GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("batteryR2").GetComponent<GUIbattery>().type;
			GameObject.Find("WeaponR2").GetComponent<Weapon>().WeaponType = WT;
	}
	 
	 /// <summary>
	 /// Configures the four weapons in the order L1, L2, R1, R2. W, WT and both rates must be
	 /// loaded before each WeaponSet call, because WeaponSet and the Upgrade helpers read these
	 /// fields instead of taking arguments; leaving one out would make that weapon use the previous
	 /// weapon's values.
	 /// </summary>
	 public void WeaponsetOn()
	{
			// GameObject.Find matches by name among active objects only; an inactive or renamed
			// weapon yields null, and the GetComponent call on it throws.
			W = GameObject.Find("WeaponL1");
			WT = W.GetComponent<Weapon>().WeaponType;	
			BHolderNumPlusrate = W.GetComponent<Weapon>().BHolderNumPlusrate;
			BNumPlusrate = W.GetComponent<Weapon>().BNumPlusrate;
			
		    WeaponSet ();
		 
			W = GameObject.Find("WeaponL2");
			WT = W.GetComponent<Weapon>().WeaponType;	
			BHolderNumPlusrate = W.GetComponent<Weapon>().BHolderNumPlusrate;
			BNumPlusrate = W.GetComponent<Weapon>().BNumPlusrate;
			WeaponSet ();
			
			W = GameObject.Find("WeaponR1");
			WT = W.GetComponent<Weapon>().WeaponType;	
			BHolderNumPlusrate = W.GetComponent<Weapon>().BHolderNumPlusrate;
			BNumPlusrate = W.GetComponent<Weapon>().BNumPlusrate;
			WeaponSet ();
			
			W = GameObject.Find("WeaponR2");
			WT = W.GetComponent<Weapon>().WeaponType;	
			BHolderNumPlusrate = W.GetComponent<Weapon>().BHolderNumPlusrate;
			BNumPlusrate = W.GetComponent<Weapon>().BNumPlusrate;
			WeaponSet ();
	}

			/// <summary>
			/// Compares WT with each type string using C# string equality, which is exact and
			/// case-sensitive, and overwrites W's Weapon stats, prefab references and sound. An
			/// empty string clears the weapon. Null or any unlisted string matches no branch and
			/// leaves W untouched, with no LoadStart scheduled.
			/// </summary>
			void WeaponSet()
			{
				    if (WT == "1_SMG")				
					{
						W.GetComponent<Weapon>().accuracy =    _1_SMG_accuracy;
						W.GetComponent<Weapon>().Bspeed =    _1_SMG_Bspeed;
						// The int cast truncates toward zero, so positive fractional upgraded
						// counts round down.
						W.GetComponent<Weapon>().BNum =    (int)Upgrade (_1_SMG_BNum);
						W.GetComponent<Weapon>().BHolderNum =   (int)Upgrade2 (_1_SMG_BHolderNum);
						W.GetComponent<Weapon>().BulletType =    _1_SMG_BulletType;
						W.GetComponent<Weapon>().Rate =    _1_SMG_Rate;
						W.GetComponent<Weapon>().ShotNum =    _1_SMG_ShotNum;
						W.GetComponent<Weapon>().ReloadTime =    _1_SMG_ReloadTime				;						
						W.GetComponent<Weapon>().projectile = projectileMG2;						
		           		W.GetComponent<Weapon>().Openfire =OpenfireMG; 
		           		W.GetComponent<Weapon>().Case = CaseMG;
						// LoadStart runs on the Weapon by name 0.1 s later, after every field
						// above has been set in this frame.
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						
			            // Only 1_SMG, 2_HMG and 7_GTL set volume; the other branches keep whatever
			            // volume the AudioSource already has, including one set by an earlier type
			            // on the same weapon.
			            W.GetComponent<AudioSource>().clip = SMG;
						W.GetComponent<AudioSource>().volume = 0.65f;
					}
					
					else if (WT == "2_HMG")					
					{
						W.GetComponent<Weapon>().accuracy =    _2_HMG_accuracy;
						W.GetComponent<Weapon>().Bspeed =    _2_HMG_Bspeed;
						W.GetComponent<Weapon>().BNum =    (int)Upgrade (_2_HMG_BNum);
						W.GetComponent<Weapon>().BHolderNum =     (int)Upgrade2 (_2_HMG_BHolderNum);
						W.GetComponent<Weapon>().BulletType =    _2_HMG_BulletType;
						W.GetComponent<Weapon>().Rate=   _2_HMG_Rate;
						W.GetComponent<Weapon>().ShotNum =    _2_HMG_ShotNum;
						W.GetComponent<Weapon>().ReloadTime =   _2_HMG_ReloadTime				;						
						W.GetComponent<Weapon>().projectile = projectileMG;						
	               		W.GetComponent<Weapon>().Openfire =OpenfireMG; 
	               		W.GetComponent<Weapon>().Case = CaseMG;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
			             W.GetComponent<AudioSource>().clip = HMG;
						 W.GetComponent<AudioSource>().volume = 0.55f;
					}
					
					else if (WT == "3_SSG") 				
					{
						W.GetComponent<Weapon>().accuracy =     _3_SSG_accuracy;
						W.GetComponent<Weapon>().Bspeed =     _3_SSG_Bspeed;
						W.GetComponent<Weapon>().BNum =     (int)Upgrade (_3_SSG_BNum);
						W.GetComponent<Weapon>().BHolderNum =     (int)Upgrade2 (_3_SSG_BHolderNum);
						W.GetComponent<Weapon>().BulletType =     _3_SSG_BulletType;
						W.GetComponent<Weapon>().Rate =    _3_SSG_Rate;
						W.GetComponent<Weapon>().ShotNum =     _3_SSG_ShotNum;
						W.GetComponent<Weapon>().ReloadTime =     _3_SSG_ReloadTime				;						
						W.GetComponent<Weapon>().projectile = projectileSG2;						
	               		W.GetComponent<Weapon>().Openfire =OpenfireSG; 
	               		W.GetComponent<Weapon>().Case = CaseSG;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						 W.GetComponent<AudioSource>().clip = SSG;
					}
					
					 else if (WT == "4_HSG")					
					{
						W.GetComponent<Weapon>().accuracy =     _4_HSG_accuracy;
						W.GetComponent<Weapon>().Bspeed =     _4_HSG_Bspeed;
						W.GetComponent<Weapon>().BNum =     (int)Upgrade (_4_HSG_BNum);
						W.GetComponent<Weapon>().BHolderNum =     (int)Upgrade2 (_4_HSG_BHolderNum);
						W.GetComponent<Weapon>().BulletType =     (_4_HSG_BulletType);
						W.GetComponent<Weapon>().Rate =     (_4_HSG_Rate);
						W.GetComponent<Weapon>().ShotNum =     (_4_HSG_ShotNum);
						W.GetComponent<Weapon>().ReloadTime =     _4_HSG_ReloadTime				;						
						W.GetComponent<Weapon>().projectile = projectileSG;						
	               		W.GetComponent<Weapon>().Openfire =OpenfireSG; 
	               		W.GetComponent<Weapon>().Case = CaseSG;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						 W.GetComponent<AudioSource>().clip = HSG;
					}
					
					 else if (WT == "5_LRF") 				
					{
						W.GetComponent<Weapon>().accuracy =     _5_LRF_accuracy;
						W.GetComponent<Weapon>().Bspeed =     (_5_LRF_Bspeed);
						W.GetComponent<Weapon>().BNum =     (int)Upgrade (_5_LRF_BNum);
						W.GetComponent<Weapon>().BHolderNum =     (int)Upgrade2 (_5_LRF_BHolderNum);
						W.GetComponent<Weapon>().BulletType =     _5_LRF_BulletType;
						W.GetComponent<Weapon>().Rate  =     _5_LRF_Rate;
						W.GetComponent<Weapon>().ShotNum =      _5_LRF_ShotNum;
						W.GetComponent<Weapon>().ReloadTime =     _5_LRF_ReloadTime				;						
						// Both rifle types use the shotgun muzzle and case objects.
						W.GetComponent<Weapon>().projectile = projectileRF;						
	               		W.GetComponent<Weapon>().Openfire =OpenfireSG; 
	               		W.GetComponent<Weapon>().Case = CaseSG;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						 W.GetComponent<AudioSource>().clip = LRF;
					}

					 else if (WT == "6_HRF")
					{
						W.GetComponent<Weapon>().accuracy =     _6_HRF_accuracy;
						W.GetComponent<Weapon>().Bspeed =     _6_HRF_Bspeed;
						W.GetComponent<Weapon>().BNum =     (int)Upgrade (_6_HRF_BNum);
						W.GetComponent<Weapon>().BHolderNum =     (int)Upgrade2 (_6_HRF_BHolderNum);
						W.GetComponent<Weapon>().BulletType =     _6_HRF_BulletType;
						W.GetComponent<Weapon>().Rate  =     _6_HRF_Rate;
						W.GetComponent<Weapon>().ShotNum =     _6_HRF_ShotNum;
						W.GetComponent<Weapon>().ReloadTime =     _6_HRF_ReloadTime				;						
						W.GetComponent<Weapon>().projectile = projectileRF2;						
	               		W.GetComponent<Weapon>().Openfire =OpenfireSG; 
	               		W.GetComponent<Weapon>().Case = CaseSG;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						 W.GetComponent<AudioSource>().clip = HRF;
					}
					
					 else if (WT == "7_GTL")
					{
						W.GetComponent<Weapon>().accuracy =     _7_GTL_accuracy;
						W.GetComponent<Weapon>().Bspeed =     _7_GTL_Bspeed;
						W.GetComponent<Weapon>().BNum =     (int)Upgrade (_7_GTL_BNum);
						W.GetComponent<Weapon>().BHolderNum =     (int)Upgrade2 (_7_GTL_BHolderNum);
						W.GetComponent<Weapon>().BulletType =     _7_GTL_BulletType;
						W.GetComponent<Weapon>().Rate =      _7_GTL_Rate;
						W.GetComponent<Weapon>().ShotNum =     _7_GTL_ShotNum;
						W.GetComponent<Weapon>().ReloadTime =     _7_GTL_ReloadTime				;						
						W.GetComponent<Weapon>().projectile = projectileGT;						
	               		// The GTL type shares the MG muzzle and case objects with 1_SMG and 2_HMG.
	               		W.GetComponent<Weapon>().Openfire =OpenfireMG; 
	               		W.GetComponent<Weapon>().Case = CaseMG;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						W.GetComponent<AudioSource>().clip = GTL;
						W.GetComponent<AudioSource>().volume = 0.75f;
					}
					
					
					else if (WT == "8_CAN")
					{
						W.GetComponent<Weapon>().accuracy =     _8_CAN_accuracy;
						W.GetComponent<Weapon>().Bspeed =     _8_CAN_Bspeed;
						W.GetComponent<Weapon>().BNum =     _8_CAN_BNum;
						W.GetComponent<Weapon>().BNum =       (int)Upgrade (_8_CAN_BNum);
						W.GetComponent<Weapon>().BHolderNum = (int)Upgrade2 (_8_CAN_BHolderNum);
						W.GetComponent<Weapon>().BulletType =     _8_CAN_BulletType;
						W.GetComponent<Weapon>().Rate =      _8_CAN_Rate;
						W.GetComponent<Weapon>().ShotNum =     _8_CAN_ShotNum;
						W.GetComponent<Weapon>().ReloadTime =     _8_CAN_ReloadTime				;						
						// 8_CAN takes projectileCA and 9_GRE takes projectileCA2; both use the
						// shotgun muzzle and case objects.
						W.GetComponent<Weapon>().projectile = projectileCA;						
	               		W.GetComponent<Weapon>().Openfire =OpenfireSG; 
	               		W.GetComponent<Weapon>().Case = CaseSG;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						W.GetComponent<AudioSource>().clip = CAN;
					}
					
					 else if (WT == "9_GRE")
					{
						W.GetComponent<Weapon>().accuracy =     _9_GRE_accuracy;
						W.GetComponent<Weapon>().Bspeed =     _9_GRE_Bspeed;
						W.GetComponent<Weapon>().BNum =     (int)Upgrade (_9_GRE_BNum);
						W.GetComponent<Weapon>().BHolderNum =     (int)Upgrade2 (_9_GRE_BHolderNum);
						W.GetComponent<Weapon>().BulletType =     _9_GRE_BulletType;
						W.GetComponent<Weapon>().Rate =      _9_GRE_Rate;
						W.GetComponent<Weapon>().ShotNum =     _9_GRE_ShotNum;
						W.GetComponent<Weapon>().ReloadTime =     _9_GRE_ReloadTime				;						
						W.GetComponent<Weapon>().projectile = projectileCA2;						
	               		W.GetComponent<Weapon>().Openfire =OpenfireSG; 
	               		W.GetComponent<Weapon>().Case = CaseSG;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						W.GetComponent<AudioSource>().clip = GRE;
					}
					
					else if (WT == "10_FRE")
					{
						W.GetComponent<Weapon>().accuracy =     _10_FRE_accuracy;
						W.GetComponent<Weapon>().Bspeed =     _10_FRE_Bspeed;
						W.GetComponent<Weapon>().BNum =     (int)Upgrade (_10_FRE_BNum);
						W.GetComponent<Weapon>().BHolderNum =     (int)Upgrade2 (_10_FRE_BHolderNum);
						W.GetComponent<Weapon>().BulletType =     _10_FRE_BulletType;
						W.GetComponent<Weapon>().Rate =      _10_FRE_Rate;
						W.GetComponent<Weapon>().ShotNum =     _10_FRE_ShotNum;
						W.GetComponent<Weapon>().ReloadTime =     _10_FRE_ReloadTime				;						
						W.GetComponent<Weapon>().projectile = projectileFR;						
	               		W.GetComponent<Weapon>().Openfire =OpenfireFR; 
	               		// The flame types eject no case.
	               		W.GetComponent<Weapon>().Case =null;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						// The flame types set Weapon.FireSound and leave the AudioSource clip as
						// it was before.
						W.GetComponent<Weapon>().FireSound = FRE;
					}
					
					else if (WT == "11_FRS")
					{
						W.GetComponent<Weapon>().accuracy =     _11_FRS_accuracy;
						W.GetComponent<Weapon>().Bspeed =     _11_FRS_Bspeed;
						W.GetComponent<Weapon>().BNum =     (int)Upgrade (_11_FRS_BNum);
						W.GetComponent<Weapon>().BHolderNum =     (int)Upgrade2 (_11_FRS_BHolderNum);
						W.GetComponent<Weapon>().BulletType =     _11_FRS_BulletType;
						W.GetComponent<Weapon>().Rate =      _11_FRS_Rate;
						W.GetComponent<Weapon>().ShotNum =     _11_FRS_ShotNum;
						W.GetComponent<Weapon>().ReloadTime =     _11_FRS_ReloadTime				;						
						W.GetComponent<Weapon>().projectile = projectileFR2;						
	               		W.GetComponent<Weapon>().Openfire =OpenfireFR; 
	               		W.GetComponent<Weapon>().Case =null;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						W.GetComponent<Weapon>().FireSound = FRE;
					}
					
					
					else if (WT == "12_FMG") 
					{
						W.GetComponent<Weapon>().accuracy =     _12_FMG_accuracy;
						W.GetComponent<Weapon>().Bspeed =     _12_FMG_Bspeed;
						W.GetComponent<Weapon>().BNum =      (int)Upgrade (_12_FMG_BNum);
						W.GetComponent<Weapon>().BHolderNum =     (int)Upgrade2 (_12_FMG_BHolderNum);
						W.GetComponent<Weapon>().BulletType =     _12_FMG_BulletType;
						W.GetComponent<Weapon>().Rate =      _12_FMG_Rate;
						W.GetComponent<Weapon>().ShotNum =     _12_FMG_ShotNum;
						W.GetComponent<Weapon>().ReloadTime =     _12_FMG_ReloadTime				;						
						W.GetComponent<Weapon>().projectile = projectileFG;						
	               		W.GetComponent<Weapon>().Openfire =OpenfireMG; 
	               		W.GetComponent<Weapon>().Case = CaseSG;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						 // 12_FMG reuses the HRF clip and the shotgun case, with the MG muzzle
						 // object.
						 W.GetComponent<AudioSource>().clip = HRF;
					}
					
					else if (WT == "13_CAF")
					{
						W.GetComponent<Weapon>().accuracy =     _13_CAF_accuracy;
						W.GetComponent<Weapon>().Bspeed =     _13_CAF_Bspeed;
						W.GetComponent<Weapon>().BNum =     (int)Upgrade (_13_CAF_BNum);
						W.GetComponent<Weapon>().BHolderNum =     (int)Upgrade2 (_13_CAF_BHolderNum);
						W.GetComponent<Weapon>().BulletType =     _13_CAF_BulletType;
						W.GetComponent<Weapon>().Rate =      _13_CAF_Rate;
						W.GetComponent<Weapon>().ShotNum =     _13_CAF_ShotNum;
						W.GetComponent<Weapon>().ReloadTime =     _13_CAF_ReloadTime				;						
						W.GetComponent<Weapon>().projectile = projectileCF;						
	               		W.GetComponent<Weapon>().Openfire =OpenfireMG; 
	               		W.GetComponent<Weapon>().Case = CaseSG;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						W.GetComponent<AudioSource>().clip = CAN;
					}
					
					else if (WT == "14_MIF")
					{
						W.GetComponent<Weapon>().accuracy =     _14_MIF_accuracy;
						W.GetComponent<Weapon>().Bspeed =     _14_MIF_Bspeed;
						W.GetComponent<Weapon>().BNum =     (int)Upgrade (_14_MIF_BNum);
						W.GetComponent<Weapon>().BHolderNum =     (int)Upgrade2 (_14_MIF_BHolderNum);
						W.GetComponent<Weapon>().BulletType =     _14_MIF_BulletType;
						W.GetComponent<Weapon>().Rate =      _14_MIF_Rate;
						W.GetComponent<Weapon>().ShotNum =     _14_MIF_ShotNum;
						W.GetComponent<Weapon>().ReloadTime =     _14_MIF_ReloadTime				;						
						W.GetComponent<Weapon>().projectile = MissileF;						
	               		// The missile types fire through Locator1 and carry no case.
	               		W.GetComponent<Weapon>().Openfire =Locator1; 
	               		W.GetComponent<Weapon>().Case = null;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						W.GetComponent<AudioSource>().clip = CAN;
					}
					
					 else if (WT == "15_MEF")
					{
						W.GetComponent<Weapon>().accuracy =     _15_MEF_accuracy;
						W.GetComponent<Weapon>().Bspeed =     _15_MEF_Bspeed;
						W.GetComponent<Weapon>().BNum =     (int)Upgrade (_15_MEF_BNum);
						W.GetComponent<Weapon>().BHolderNum =     (int)Upgrade2 (_15_MEF_BHolderNum);
						W.GetComponent<Weapon>().BulletType =     _15_MEF_BulletType;
						W.GetComponent<Weapon>().Rate =      _15_MEF_Rate;
						W.GetComponent<Weapon>().ShotNum =     _15_MEF_ShotNum;
						W.GetComponent<Weapon>().ReloadTime =     _15_MEF_ReloadTime				;						
						W.GetComponent<Weapon>().projectile = MineF;						
	               		// The mine types fire through Locator2 and carry no case.
	               		W.GetComponent<Weapon>().Openfire =Locator2; 
	               		W.GetComponent<Weapon>().Case = null;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						W.GetComponent<AudioSource>().clip = CAN;
					}
					
					else if (WT == "16_ROC")
					{
						W.GetComponent<Weapon>().accuracy =     _16_ROC_accuracy;
						W.GetComponent<Weapon>().Bspeed =     _16_ROC_Bspeed;
						W.GetComponent<Weapon>().BNum =     (int)Upgrade (_16_ROC_BNum);
						W.GetComponent<Weapon>().BHolderNum =     (int)Upgrade2 (_16_ROC_BHolderNum);
						W.GetComponent<Weapon>().BulletType =     _16_ROC_BulletType;
						W.GetComponent<Weapon>().Rate =      _16_ROC_Rate;
						W.GetComponent<Weapon>().ShotNum =     _16_ROC_ShotNum;
						W.GetComponent<Weapon>().ReloadTime =     _16_ROC_ReloadTime				;						
						W.GetComponent<Weapon>().projectile = Missile;						
	               		W.GetComponent<Weapon>().Openfire =Locator1; 
	               		W.GetComponent<Weapon>().Case = null;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						W.GetComponent<AudioSource>().clip = CAN;
					}
					
					else if (WT == "17_GRM")
					{
						W.GetComponent<Weapon>().accuracy =     _17_GRM_accuracy;
						W.GetComponent<Weapon>().Bspeed =     _17_GRM_Bspeed;
						W.GetComponent<Weapon>().BNum =     (int)Upgrade (_17_GRM_BNum);
						W.GetComponent<Weapon>().BHolderNum =     (int)Upgrade2 (_17_GRM_BHolderNum);
						W.GetComponent<Weapon>().BulletType =     _17_GRM_BulletType;
						W.GetComponent<Weapon>().Rate =      _17_GRM_Rate;
						W.GetComponent<Weapon>().ShotNum =     _17_GRM_ShotNum;
						W.GetComponent<Weapon>().ReloadTime =     _17_GRM_ReloadTime				;						
						W.GetComponent<Weapon>().projectile = Missile2;						
	               		W.GetComponent<Weapon>().Openfire =Locator1; 
	               		W.GetComponent<Weapon>().Case = null;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						W.GetComponent<AudioSource>().clip = CAN;
					}
					
					
					 else if (WT == "18_MIN")
					{
						W.GetComponent<Weapon>().accuracy =     _18_MIN_accuracy;
						W.GetComponent<Weapon>().Bspeed =     _18_MIN_Bspeed;
						W.GetComponent<Weapon>().BNum =     (int)Upgrade (_18_MIN_BNum);
						W.GetComponent<Weapon>().BHolderNum =     (int)Upgrade2 (_18_MIN_BHolderNum);
						W.GetComponent<Weapon>().BulletType =     _18_MIN_BulletType;
						W.GetComponent<Weapon>().Rate =      _18_MIN_Rate;
						W.GetComponent<Weapon>().ShotNum =     _18_MIN_ShotNum;
						W.GetComponent<Weapon>().ReloadTime =     _18_MIN_ReloadTime				;						
						W.GetComponent<Weapon>().projectile = Mine;						
	               		W.GetComponent<Weapon>().Openfire =Locator2; 
	               		W.GetComponent<Weapon>().Case = null;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						W.GetComponent<AudioSource>().clip = CAN;
					}
					
					 else if (WT == "19_MAG")
					{
						W.GetComponent<Weapon>().accuracy =     _19_MAG_accuracy;
						W.GetComponent<Weapon>().Bspeed =     _19_MAG_Bspeed;
						W.GetComponent<Weapon>().BNum =     (int)Upgrade (_19_MAG_BNum);
						W.GetComponent<Weapon>().BHolderNum =     (int)Upgrade2 (_19_MAG_BHolderNum);
						W.GetComponent<Weapon>().BulletType =     _19_MAG_BulletType;
						W.GetComponent<Weapon>().Rate =      _19_MAG_Rate;
						W.GetComponent<Weapon>().ShotNum =     _19_MAG_ShotNum;
						W.GetComponent<Weapon>().ReloadTime =     _19_MAG_ReloadTime				;						
						W.GetComponent<Weapon>().projectile = MineMag;						
	               		W.GetComponent<Weapon>().Openfire =Locator2; 
	               		W.GetComponent<Weapon>().Case = null;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						W.GetComponent<AudioSource>().clip = CAN;
					}
			        else if (WT == string.Empty)  				
					{
						W.GetComponent<Weapon>().accuracy = 0;
						W.GetComponent<Weapon>().Bspeed = 0;
						W.GetComponent<Weapon>().BNum = 0;
						W.GetComponent<Weapon>().BHolderNum = 0;
						W.GetComponent<Weapon>().BulletType = null;						
						W.GetComponent<Weapon>().Rate =0;
						W.GetComponent<Weapon>().ShotNum = 0;
						W.GetComponent<Weapon>().ReloadTime = 0;						
						W.GetComponent<Weapon>().projectile = null;						
	               		W.GetComponent<Weapon>().Openfire =OpenfireMG; 
	               		W.GetComponent<Weapon>().Case = null;
						W.GetComponent<Weapon>().Invoke("LoadStart", 0.1f);
						W.GetComponent<AudioSource>().clip = null;
					}
			}
			
			/// <summary>
			/// Scales a base count by BNumPlusrate. Only a base of exactly 1 is scaled by the rate
			/// squared; 3 and every other value are scaled by the rate once. With BNumPlusrate at
			/// 1.5, base 1 gives 2.25, which the caller truncates to 2; base 3 gives 4.5, so 4;
			/// base 10 gives 15. A rate of 0 gives 0 for any base.
			/// </summary>
			public float Upgrade ( float OrinData)
			{
				 if (OrinData == 3 ) 
				{
				data = OrinData * BNumPlusrate ; 
				}
				
				else if (OrinData == 1 )
				{
				// 1 × rate × rate, so with a rate of 2 a single round becomes 4.
				data = OrinData * (BNumPlusrate * BNumPlusrate) ; 
				}
				
				else 
				{
				data=OrinData * BNumPlusrate ; 
				}
		

			// The result is also left in data.
			return data;
			}
			
			/// <summary>
			/// Scales a base count by BNumPlusrate plus 0.1, so even a rate of 1 adds ten percent.
			/// Base 20 then gives just over 22, which the caller truncates to 22. A rate of 0 still
			/// yields a tenth of the base, so 20 gives 2.
			/// </summary>
			public float Upgrade2 ( float OrinData)
			{
				 
				data = OrinData * (BNumPlusrate + 0.1f);
			return data;
			}


}
