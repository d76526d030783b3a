/*
 * Shows the hovered upgrade's current weapon stats and the gain the next tier would bring, using
 * the static CurrentType, IsMax and temp that GUI_W_UpgradeButton writes. When a type is hovered
 * and temp is set, Update maps the type to a weapon slot object, gets multipliers from UpRate, and
 * looks up the base bullet and holder counts for that weapon's WeaponType on the tank's
 * WeaponManager. It scales those counts with Upgrade and Upgrade2 and stores the now and next
 * values and their differences, then clears temp so this work runs once per hover or purchase.
 * Every frame the stored values are written to TextMesh children under TextLable. An empty
 * CurrentType resets the fields and hides the labels and their backgrounds.
 */
using UnityEngine;

public class GUI_W_Upgrade_Data : MonoBehaviour {

    public float BNum;
    public float BNum_Plus;
    public float BHolderNum;
    public float BHolderNum_Plus;
    public float FireRate;
    public float FireRate_Plus;
    public float ReloadS;
    public float ReloadS_Plus;
    public float ShotNum;
    public float ShotNum_Plus;
    /// <summary>
    /// Shared with GUI_W_UpgradeButton; empty means nothing is hovered. The handled codes are L1A,
    /// L1B, L2A, L2B, R1A, R1B, R2A and R2B.
    /// </summary>
    public static string CurrentType;
    /// <summary>
    /// Keeps the last value found by GetNum or GetNumH, so a weapon type matching no branch returns
    /// whatever the previous lookup left here.
    /// </summary>
    float OrinData ;
    float data;
	/// <summary>
	/// The multiplier that Upgrade and Upgrade2 read. Update sets it to the now rate and then to
	/// the next rate, between the two pairs of calls.
	/// </summary>
	float BNumPlusrate;
	float BNumNow;
	float BNumPlusRate_Now;
	float BNumNext;
	float BNumPlusRate_Next;
	float BHNumNow;
	float BHNumNext;
	
	float RatePlusrate;
	float RateNow;
	float RatePlusRate_Now;
	float RateNext;
	float RatePlusRate_Next;
	float ReloadNow;
	float ReloadNext;

    GameObject weaponmanager;
    GameObject weapon;

	/// <summary>
	/// Set by Hajime and by GUI_W_UpgradeButton.Refresh; true requests a one-time recompute in
	/// Update.
	/// </summary>
	public static bool temp;
	/// <summary>
	/// When true, all increments are zeroed so only the current values show.
	/// </summary>
	public static bool IsMax;
	
	GameObject BNum_;
	GameObject BHolderNum_;
	GameObject FireRate_;
	GameObject ReloadRate_;
	GameObject ShotNum_;
	
    void Start()
    {
		// Resets the stat fields and raises temp; clearing CurrentType makes the panel start
		// blank.
		Hajime();
		CurrentType=string.Empty;
        weaponmanager = GameObject.Find("tank");
		// The label children must exist under TextLable, because Update uses these cached
		// references every frame.
		BNum_ = transform.FindChild("TextLable").transform.FindChild("BNum").gameObject;
		BHolderNum_ = transform.FindChild("TextLable").transform.FindChild("BHolderNum").gameObject;
		FireRate_ = transform.FindChild("TextLable").transform.FindChild("FireRate").gameObject;
		ReloadRate_ = transform.FindChild("TextLable").transform.FindChild("ReloadRate").gameObject;
		ShotNum_ = transform.FindChild("TextLable").transform.FindChild("ShotNum").gameObject;
    }
	void Hajime()
	{
		BNum=0;
        BNum_Plus=0;
        BHolderNum=0;
        BHolderNum_Plus=0;
        FireRate=0;
        FireRate_Plus=0;
        ReloadS=0;
        ReloadS_Plus=0;
        ShotNum=0;
        ShotNum_Plus=0;
		temp = true;
	}
    void Update()
    {
		if(CurrentType!=string.Empty)
		{
			if(temp==true)
			{
				temp=false;
				// GetType must run before UpRate, since the weapon object supplies the WeaponType
				// and the base Rate and ReloadTime used below.
				weapon=GetType(CurrentType);
				UpRate();
				// The same Upgrade and Upgrade2 calls run twice with different BNumPlusrate
				// values, so each assignment must come before its pair of calls.
				BNumPlusrate=BNumPlusRate_Now;
				BNumNow = Upgrade(GetNum(weapon.GetComponent<Weapon>().WeaponType));
				BHNumNow = Upgrade2(GetNumH(weapon.GetComponent<Weapon>().WeaponType));
				// The cast truncates toward zero; for example, 3 × 1.21 = 3.63 is shown as 3.
				BNumNow = (int)BNumNow;
				BHNumNow = (int)BHNumNow;
				BNumPlusrate=BNumPlusRate_Next;
				BNumNext = Upgrade(GetNum(weapon.GetComponent<Weapon>().WeaponType));
				BHNumNext = Upgrade2(GetNumH(weapon.GetComponent<Weapon>().WeaponType));
				BNumNext =(int) BNumNext;
				BHNumNext =(int) BHNumNext;
				
				BNum=BNumNow;
				BHolderNum=BHNumNow;
				
				// Fire rate and reload time are both scaled by the same RatePlusRate multipliers.
				RateNow = weapon.GetComponent<Weapon>().Rate*RatePlusRate_Now; 
				RateNext= weapon.GetComponent<Weapon>().Rate*RatePlusRate_Next;
				FireRate=RateNow;
				ReloadNow= weapon.GetComponent<Weapon>().ReloadTime*RatePlusRate_Now;
				ReloadNext= weapon.GetComponent<Weapon>().ReloadTime*RatePlusRate_Next;
				ReloadS=ReloadNow;
				
				// With IsMax, only current values show, even though the next values were computed.
				if(IsMax==true)
				{
					BNum_Plus=0;
					BHolderNum_Plus=0;
					FireRate_Plus=0;
					ReloadS_Plus=0;
				}
				else
				{
					BNum_Plus=BNumNext-BNumNow;
					BHolderNum_Plus=BHNumNext-BHNumNow;
					// Now minus next is positive when the next value is smaller. For example, Rate
					// 0.5 with multipliers 1 and 0.9 gives 0.5 − 0.45 = 0.05, shown as
					// "0.50-0.05s".
					FireRate_Plus=RateNow-RateNext;
					ReloadS_Plus=ReloadNow-ReloadNext;
				}
			}
			// A zero increment shows the bare value instead of a "+0" suffix.
			if(BNum_Plus!=0)
			{
				BNum_.GetComponent<TextMesh>().text=BNum.ToString()+"+"+BNum_Plus.ToString();
			}
			else
			{
				BNum_.GetComponent<TextMesh>().text=BNum.ToString();
			}
			
			if(BHolderNum_Plus!=0)
			{
				BHolderNum_.GetComponent<TextMesh>().text=BHolderNum.ToString()+"+"+BHolderNum_Plus.ToString();
			}
			else
			{
				BHolderNum_.GetComponent<TextMesh>().text=BHolderNum.ToString();
			}
			
			if(FireRate_Plus!=0)
			{
				FireRate_.GetComponent<TextMesh>().text=FireRate.ToString("f2")+"-"+FireRate_Plus.ToString("f2")+"s";
			}
			else
			{
				FireRate_.GetComponent<TextMesh>().text=FireRate.ToString("f2");
			}
			if(ReloadS_Plus!=0)
			{
				 ReloadRate_.GetComponent<TextMesh>().text=ReloadS.ToString("f2")+"-"+ReloadS_Plus.ToString("f2")+"s";
			}
			else
			{
				 ReloadRate_.GetComponent<TextMesh>().text=ReloadS.ToString("f2");
			}

			// The two background sprites are shown only while an upgrade is hovered.
			transform.FindChild("TextLable").transform.FindChild("T_BG (1)").GetComponent<SpriteRenderer>().enabled = true;
			transform.FindChild("TextLable").transform.FindChild("T_BG (2)").GetComponent<SpriteRenderer>().enabled = true;
		}
		else
		{
			// Calling Hajime every idle frame keeps temp true, so the next hover always
			// recomputes.
			Hajime();
			BNum_.GetComponent<TextMesh>().text=string.Empty;
			BHolderNum_.GetComponent<TextMesh>().text=string.Empty;
			FireRate_.GetComponent<TextMesh>().text=string.Empty;
			ReloadRate_.GetComponent<TextMesh>().text=string.Empty;
			transform.FindChild("TextLable").transform.FindChild("T_BG (1)").GetComponent<SpriteRenderer>().enabled = false;
			transform.FindChild("TextLable").transform.FindChild("T_BG (2)").GetComponent<SpriteRenderer>().enabled = false;
		}
    }
	/// <summary>
	/// For B types, the bullet multiplier is (1 + UpRate/100) raised to the level for now and to
	/// level + 1 for next, while the rate multiplier stays at the weapon's RatePlusrate. For
	/// example, UpRate 100 at level 1 gives now 2 and next 4. For A types, next rate = RatePlusrate
	/// × (1 − UpRate/300), so UpRate/300 equal to 0.1 gives 0.9 × RatePlusrate. A types take their
	/// bullet multiplier from the B slot's current level for both now and next, so the count
	/// increment comes out zero. No branch matches an empty or unknown type, and then the previous
	/// multipliers are kept.
	/// </summary>
	public void UpRate()
	{
		
		if(CurrentType=="L1B")
		{
			BNumPlusRate_Now=Mathf.Pow((GUI_W_upgradeManager.StatusL1B_UpRate/100)+1,GUI_W_upgradeManager.StatusL1B_Level);
			BNumPlusRate_Next=Mathf.Pow((GUI_W_upgradeManager.StatusL1B_UpRate/100)+1,GUI_W_upgradeManager.StatusL1B_Level+1);
			RatePlusRate_Now = GameObject.Find("WeaponL1").GetComponent<Weapon>().RatePlusrate;
			RatePlusRate_Next = RatePlusRate_Now;
		}
		if(CurrentType=="L2B")
		{
			BNumPlusRate_Now=Mathf.Pow((GUI_W_upgradeManager.StatusL2B_UpRate/100)+1,GUI_W_upgradeManager.StatusL2B_Level);
			BNumPlusRate_Next=Mathf.Pow((GUI_W_upgradeManager.StatusL2B_UpRate/100)+1,GUI_W_upgradeManager.StatusL2B_Level+1);
			RatePlusRate_Now = GameObject.Find("WeaponL2").GetComponent<Weapon>().RatePlusrate;
			RatePlusRate_Next = RatePlusRate_Now;
		}
		if(CurrentType=="R1B")
		{
			BNumPlusRate_Now=Mathf.Pow((GUI_W_upgradeManager.StatusR1B_UpRate/100)+1,GUI_W_upgradeManager.StatusR1B_Level);
			BNumPlusRate_Next=Mathf.Pow((GUI_W_upgradeManager.StatusR1B_UpRate/100)+1,GUI_W_upgradeManager.StatusR1B_Level+1);
			RatePlusRate_Now = GameObject.Find("WeaponR1").GetComponent<Weapon>().RatePlusrate;
			RatePlusRate_Next = RatePlusRate_Now;
		}
		if(CurrentType=="R2B")
		{
			BNumPlusRate_Now=Mathf.Pow((GUI_W_upgradeManager.StatusR2B_UpRate/100)+1,GUI_W_upgradeManager.StatusR2B_Level);
			BNumPlusRate_Next=Mathf.Pow((GUI_W_upgradeManager.StatusR2B_UpRate/100)+1,GUI_W_upgradeManager.StatusR2B_Level+1);
			RatePlusRate_Now = GameObject.Find("WeaponR2").GetComponent<Weapon>().RatePlusrate;
			RatePlusRate_Next = RatePlusRate_Now;
		}

        if (CurrentType == "L1A")
        {
			RatePlusRate_Now = GameObject.Find("WeaponL1").GetComponent<Weapon>().RatePlusrate;
			RatePlusRate_Next = GameObject.Find("WeaponL1").GetComponent<Weapon>().RatePlusrate*(1-(GUI_W_upgradeManager.StatusL1A_UpRate/300));
            BNumPlusRate_Now = Mathf.Pow((GUI_W_upgradeManager.StatusL1B_UpRate / 100) + 1, GUI_W_upgradeManager.StatusL1B_Level);
            BNumPlusRate_Next = BNumPlusRate_Now;
		}

		if(CurrentType=="L2A")
        {
			RatePlusRate_Now = GameObject.Find("WeaponL2").GetComponent<Weapon>().RatePlusrate;
			RatePlusRate_Next = GameObject.Find("WeaponL2").GetComponent<Weapon>().RatePlusrate*(1-(GUI_W_upgradeManager.StatusL2A_UpRate/300));
			BNumPlusRate_Now=Mathf.Pow((GUI_W_upgradeManager.StatusL2B_UpRate/100)+1,GUI_W_upgradeManager.StatusL2B_Level);
			BNumPlusRate_Next=BNumPlusRate_Now;
		}
		if(CurrentType=="R1A")
		{
			RatePlusRate_Now = GameObject.Find("WeaponR1").GetComponent<Weapon>().RatePlusrate;
			RatePlusRate_Next = GameObject.Find("WeaponR1").GetComponent<Weapon>().RatePlusrate*(1-(GUI_W_upgradeManager.StatusR1A_UpRate/300));
			BNumPlusRate_Now=Mathf.Pow((GUI_W_upgradeManager.StatusR1B_UpRate/100)+1,GUI_W_upgradeManager.StatusR1B_Level);
			BNumPlusRate_Next=BNumPlusRate_Now;
		}	
		if(CurrentType=="R2A")
		{
			RatePlusRate_Now = GameObject.Find("WeaponR2").GetComponent<Weapon>().RatePlusrate;
			RatePlusRate_Next = GameObject.Find("WeaponR2").GetComponent<Weapon>().RatePlusrate*(1-(GUI_W_upgradeManager.StatusR2A_UpRate/300));
			BNumPlusRate_Now=Mathf.Pow((GUI_W_upgradeManager.StatusR2B_UpRate/100)+1,GUI_W_upgradeManager.StatusR2B_Level);
			BNumPlusRate_Next=BNumPlusRate_Now;
		}
	}
    /// <summary>
    /// A type matching no branch returns the weapon field as it already stood, which is null before
    /// the first match; Update then calls GetComponent on the result.
    /// </summary>
    public GameObject GetType(string CurrentType)
    {
        if (CurrentType == "L1B" || CurrentType == "L1A")
        {
            weapon = GameObject.Find("WeaponL1");
        }
        if (CurrentType == "L2B" || CurrentType == "L2A")
        {
            weapon = GameObject.Find("WeaponL2");
        }
        if (CurrentType == "R1B" ||CurrentType=="R1A")
        {
            weapon = GameObject.Find("WeaponR1");
        }
        if (CurrentType == "R2B" || CurrentType == "R2A")
        {
            weapon = GameObject.Find("WeaponR2");
        }
        return weapon;
    }
    /// <summary>
    /// A base count of 1 is multiplied by the rate squared, and any other base once. For example,
    /// with rate 2, base 1 gives 4, base 3 gives 6 and base 5 gives 10. The result is also left in
    /// data.
    /// </summary>
    public float Upgrade(float OrinData)
    {
		if(OrinData==3)
		{
			data=OrinData*(BNumPlusrate);
		}
		else if(OrinData==1)
		{
			data=OrinData*(BNumPlusrate*BNumPlusrate);
		}
		else
		{
			data=OrinData*(BNumPlusrate);
		}
        return data;
    }
	/// <summary>
	/// Adds 0.1 to the multiplier before scaling; for example, base 30 gives 33 at rate 1 and 63 at
	/// rate 2.
	/// </summary>
	public float Upgrade2(float OrinData)
    {
		data=OrinData*((BNumPlusrate)+0.1f);
        return data;
    }
    /// <summary>
    /// Maps each of the 19 WeaponType codes to its base bullet-count field on the tank's
    /// WeaponManager. It calls GetComponent once per matching branch, so at most once for any given
    /// string.
    /// </summary>
    public float GetNum(string type)
    {
        if (type == "1_SMG")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._1_SMG_BNum;
        }
        if (type == "2_HMG")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._2_HMG_BNum;
        }
        if (type == "3_SSG")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._3_SSG_BNum;
        }
        if (type == "4_HSG")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._4_HSG_BNum;
        }
        if (type == "5_LRF")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._5_LRF_BNum;
        }
        if (type == "6_HRF")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._6_HRF_BNum;
        }
        if (type == "7_GTL")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._7_GTL_BNum;
        }
        if (type == "8_CAN")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._8_CAN_BNum;
        }
        if (type == "9_GRE")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._9_GRE_BNum;
        }
        if (type == "10_FRE")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._10_FRE_BNum;
        }
        if (type == "11_FRS")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._11_FRS_BNum;
        }
        if (type == "12_FMG")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._12_FMG_BNum;
        }
        if (type == "13_CAF")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._13_CAF_BNum;
        }
        if (type == "14_MIF")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._14_MIF_BNum;
        }
        if (type == "15_MEF")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._15_MEF_BNum;
        }
        if (type == "16_ROC")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._16_ROC_BNum;
        }
        if (type == "17_GRM")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._17_GRM_BNum;
        }
        if (type == "18_MIN")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._18_MIN_BNum;
        }
        if (type == "19_MAG")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._19_MAG_BNum;
        }
        return OrinData;
        
    }
	/// <summary>
	/// Same mapping as GetNum, but for the holder-count fields; it shares OrinData, so an unmatched
	/// type returns the last count from either method.
	/// </summary>
	public float GetNumH(string type)
    {
        if (type == "1_SMG")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._1_SMG_BHolderNum;
        }
        if (type == "2_HMG")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._2_HMG_BHolderNum;
        }
        if (type == "3_SSG")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._3_SSG_BHolderNum;
        }
        if (type == "4_HSG")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._4_HSG_BHolderNum;
        }
        if (type == "5_LRF")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._5_LRF_BHolderNum;
        }
        if (type == "6_HRF")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._6_HRF_BHolderNum;
        }
        if (type == "7_GTL")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._7_GTL_BHolderNum;
        }
        if (type == "8_CAN")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._8_CAN_BHolderNum;
        }
        if (type == "9_GRE")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._9_GRE_BHolderNum;
        }
        if (type == "10_FRE")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._10_FRE_BHolderNum;
        }
        if (type == "11_FRS")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._11_FRS_BHolderNum;
        }
        if (type == "12_FMG")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._12_FMG_BHolderNum;
        }
        if (type == "13_CAF")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._13_CAF_BHolderNum;
        }
        if (type == "14_MIF")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._14_MIF_BHolderNum;
        }
        if (type == "15_MEF")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._15_MEF_BHolderNum;
        }
        if (type == "16_ROC")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._16_ROC_BHolderNum;
        }
        if (type == "17_GRM")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._17_GRM_BHolderNum;
        }
        if (type == "18_MIN")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._18_MIN_BHolderNum;
        }
        if (type == "19_MAG")
        {
            OrinData = weaponmanager.GetComponent<WeaponManager>()._19_MAG_BHolderNum;
        }
        return OrinData;
        
    }
}
