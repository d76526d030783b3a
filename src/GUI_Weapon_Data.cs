/*
 * Shows the stats of the selected weapon type on TextMesh labels, plus any bonus that the weapon
 * in the selected battery slot adds. The public statics Type and Battery choose what is shown;
 * this class only ever clears them. Each frame, Update reads the base stats for Type from the
 * WeaponManager on the "tank" object through GetNum, then writes them to the labels. While Battery
 * is set and DoorManager.IsSafet is true, it also calls GetType, which finds that slot's Weapon
 * and works out the _Plus values as the gap between the weapon's live stats and the base ones.
 * Start must find the labels and the "tank" object before Update runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// Each stat is kept twice: the base value for the current Type, and a _Plus bonus from the slotted
/// weapon. A _Plus of 0 means no bonus is shown for that stat.
/// </summary>
public class GUI_Weapon_Data : MonoBehaviour
{
    /** These value are weapon's total of a certain Type.
     * These are get data before Shift key had not press.
     * 
     */
    public float BNum, BNum_Plus;
    public float BHolderNum, BHolderNum_Plus;
    public float FireRate, FireRate_Plus;
    public float ReloadS, ReloadS_Plus;
    public float ShotNum, ShotNum_Plus;

    /** These value are gained from GUIweapon.Cs.
     * It's mean current you move make a weapon.
     * For this scrip make it focus. 
     */
    public static string Type;
    /// <summary>
    /// Names the selected slot. GetType knows only batteryL1, batteryL2, batteryR1 and batteryR2;
    /// any other value clears all bonuses.
    /// </summary>
    public static string Battery;

    /** value of the weapon before the plus start to work.
     */
    private float OrinData;
    private float data;

    //Set a weapon to get all the data
    //Weapon data will change's when the new slot's weapon assignment changes
    private GameObject weapon;
    /// <summary>
    /// The object named "tank". GetNum and GetType read its WeaponManager component each time they
    /// run.
    /// </summary>
    private GameObject weaponmanager;


    /// <summary>
    /// Label objects found in Start. Update rewrites their text every frame, or blanks them when
    /// Type is empty.
    /// </summary>
    private GameObject BNum_;
    private GameObject BHolderNum_;
    private GameObject FireRate_;
    private GameObject ReloadRate_;
    private GameObject ShotNum_;
    /// <summary>
    /// Background sprite behind the labels. Its renderer is on only while a Type is selected.
    /// </summary>
    private GameObject T_BG;

    void Start()
    {
        // Each of these lookups needs a child named TextLable with the named child under it. If
        // either is missing, the chained .transform or .gameObject call throws, and the rest of
        // Start does not run.
        T_BG = transform.FindChild("TextLable").transform.FindChild("T_BG").gameObject;
        weaponmanager = GameObject.Find("tank");
        // Both resets only touch fields and statics, so they can run before the labels are looked
        // up below.
        Hajime();
        Hajime2();

        BNum_ = transform.FindChild("TextLable").transform.FindChild("BNum").gameObject;
        BHolderNum_ = transform.FindChild("TextLable").transform.FindChild("BHolderNum").gameObject;
        FireRate_ = transform.FindChild("TextLable").transform.FindChild("FireRate").gameObject;
        ReloadRate_ = transform.FindChild("TextLable").transform.FindChild("ReloadRate").gameObject;
        ShotNum_ = transform.FindChild("TextLable").transform.FindChild("ShotNum").gameObject;
    }

    /// <summary>
    /// Zeroes the base stats and clears Type. Start calls it, and Update calls it every frame while
    /// Type is empty.
    /// </summary>
    void Hajime()
    {
        BNum = 0;
        BHolderNum = 0;
        FireRate = 0;
        ReloadS = 0;
        ShotNum = 0;
        Type = string.Empty;
    }
    /// <summary>
    /// Zeroes the bonuses and clears Battery. Update calls it every frame while no slot is
    /// selected.
    /// </summary>
    void Hajime2()
    {
        BNum_Plus = 0;
        BHolderNum_Plus = 0;
        FireRate_Plus = 0;
        ReloadS_Plus = 0;
        ShotNum_Plus = 0;
        Battery = string.Empty;
    }

    void Update()
    {
        if (Type != string.Empty) // get the data of weapon 
        {
            // Base stats are read again every frame, so changes made in WeaponManager show up at
            // once.
            GetNum(Type);

            // A nonzero bonus is shown after a plus sign. For example, BNum 20 with BNum_Plus 10
            // shows "20+10"; with a bonus of 0 it shows just "20".
            if (BNum_Plus != 0)
            {
                BNum_.GetComponent<TextMesh>().text = BNum.ToString() + "+" + BNum_Plus.ToString();
            }
            else
            {
                BNum_.GetComponent<TextMesh>().text = BNum.ToString();
            }
            if (BHolderNum_Plus != 0)
            {
                BHolderNum_.GetComponent<TextMesh>().text = BHolderNum.ToString() + "+" + BHolderNum_Plus.ToString();
            }
            else
            {
                BHolderNum_.GetComponent<TextMesh>().text = BHolderNum.ToString();
            }
            if (FireRate_Plus != 0)
            {
                // For fire rate and reload time, the bonus is how much the time shrinks. Both
                // numbers use "f2", so 0.5 and 0.1 show as "0.50-0.10s".
                FireRate_.GetComponent<TextMesh>().text = FireRate.ToString("f2") + "-" + FireRate_Plus.ToString("f2") + "s";
            }
            else
            {
                FireRate_.GetComponent<TextMesh>().text = FireRate.ToString("f2");
            }
            if (ReloadS_Plus != 0)
            {
                ReloadRate_.GetComponent<TextMesh>().text = ReloadS.ToString("f2") + "-" + ReloadS_Plus.ToString("f2") + "s";
            }
            else
            {
                ReloadRate_.GetComponent<TextMesh>().text = ReloadS.ToString("f2");
            }
            if (ShotNum_Plus != 0)
            {
                ShotNum_.GetComponent<TextMesh>().text = ShotNum.ToString() + "+" + ShotNum_Plus.ToString();
            }
            else
            {
                ShotNum_.GetComponent<TextMesh>().text = ShotNum.ToString();
            }
            T_BG.GetComponent<SpriteRenderer>().enabled = true;
        }
        else // if no weapon on battery just get all weapon num 0.
        {
            // Hajime also zeroes the base stats, so the bonus math in GetType sees 0 and keeps
            // BNum and BHolderNum bonuses at 0.
            Hajime();
            BNum_.GetComponent<TextMesh>().text = string.Empty;
            BHolderNum_.GetComponent<TextMesh>().text = string.Empty;
            FireRate_.GetComponent<TextMesh>().text = string.Empty;
            ReloadRate_.GetComponent<TextMesh>().text = string.Empty;
            ShotNum_.GetComponent<TextMesh>().text = string.Empty;
            T_BG.GetComponent<SpriteRenderer>().enabled = false;
        }
        /** Set the plus value between current battery Type and whitch weapon of this Type
         *  And get the plus value.
         * 
         *  if the current Type not weapon then this battery's plus value
         *  will be 0. For prevent chage during game play and

         *  prevent get plus value during other battery imform this battery.Value 
         */
        if (Battery != string.Empty)
        {
            // Bonuses are only worked out again while this flag is true. Otherwise they keep the
            // values from the last run, for as long as Battery stays set.
            if (DoorManager.IsSafet == true)
            {
                GetType(Battery);
            }
        }
        else
        {
            // Clearing the slot drops every bonus, so the labels fall back to the base values.
            Hajime2();
        }
    }
    /// <summary>
    /// Finds the Weapon for the named slot and works out each _Plus value against the base stats
    /// that GetNum last loaded. Update calls GetNum first, so the base values are current. A slot
    /// name it does not know leaves weapon null, which sets every bonus to 0.
    /// </summary>
    public void GetType(string CurrentType)
    {


        if (CurrentType == "batteryL1")
        {
            // Left slots sit under "canonleft" and right slots under "canonright". The child name
            // carries the same L1/L2/R1/R2 suffix as the slot name.
            weapon = GameObject.Find("canonleft").transform.FindChild("WeaponL1").gameObject;
        }
        else if (CurrentType == "batteryL2")
        {
            weapon = GameObject.Find("canonleft").transform.FindChild("WeaponL2").gameObject;
        }
        else if (CurrentType == "batteryR1")
        {
            weapon = GameObject.Find("canonright").transform.FindChild("WeaponR1").gameObject;
        }
        else if (CurrentType == "batteryR2")
        {

            weapon = GameObject.Find("canonright").transform.FindChild("WeaponR2").gameObject;
        }
        else
        {
            weapon = null;
        }

        // This runs before any Weapon values are read, even when no weapon was found.
        weaponmanager.GetComponent<WeaponManager>().TranformsDataTo();

        if (weapon != null) 
        {
            // The bonus is the weapon's count minus the base count. For example, 30 against a base
            // of 20 gives 10, while 15 gives -5, which the check below sets to 0.
            BNum_Plus = weapon.GetComponent<Weapon>().BNum - BNum;
            // A base of 0 means no known type is loaded, so no bonus is shown.
            if (BNum_Plus < 0 || BNum == 0)
            {
                BNum_Plus = 0;
            }
            // Worked the same way as BNum_Plus, against the base holder count.
            BHolderNum_Plus = weapon.GetComponent<Weapon>().BHolderNum - BHolderNum;
            if (BHolderNum_Plus < 0 || BHolderNum == 0)
            {
                BHolderNum_Plus = 0;
            }
            // The weapon's effective rate is Rate times RatePlusrate, and the bonus is the base
            // minus that. For example, base 0.5, Rate 0.5 and RatePlusrate 0.8 give 0.5 - 0.4 =
            // 0.1.
            FireRate_Plus = -weapon.GetComponent<Weapon>().Rate * weapon.GetComponent<Weapon>().RatePlusrate + FireRate;
            // A weapon slower than the base gives a negative result, and a zero effective rate
            // gives nothing to compare, so both cases show no bonus.
            if (FireRate_Plus < 0 || weapon.GetComponent<Weapon>().Rate * weapon.GetComponent<Weapon>().RatePlusrate == 0)
            {
                FireRate_Plus = 0;
            }
            // Worked the same way as fire rate, with the same multiplier. For example, base 2,
            // ReloadTime 2 and RatePlusrate 0.75 give 2 - 1.5 = 0.5.
            ReloadS_Plus = -weapon.GetComponent<Weapon>().ReloadTime * weapon.GetComponent<Weapon>().RatePlusrate + ReloadS;
            if (ReloadS_Plus < 0 || weapon.GetComponent<Weapon>().ReloadTime * weapon.GetComponent<Weapon>().RatePlusrate == 0)
            {
                ReloadS_Plus = 0;
            }
            // The shot count grows with ShotNumPlusrate, as the weapon fires it, and is cast to
            // int, which cuts off the fraction. Base 6, ShotNum 6 and ShotNumPlusrate 1.5 gives 3.
            ShotNum_Plus = (int)(weapon.GetComponent<Weapon>().ShotNum * weapon.GetComponent<Weapon>().ShotNumPlusrate - ShotNum);

            if (ShotNum_Plus < 0 || weapon.GetComponent<Weapon>().ShotNum * weapon.GetComponent<Weapon>().RatePlusrate == 0)
            {
                ShotNum_Plus = 0;
            }
        }
        else
        {
            // With no weapon in the slot, all bonuses are zeroed so that older values are not
            // shown.
            BNum_Plus = 0;
            BHolderNum_Plus = 0;
            FireRate_Plus = 0;
            ReloadS_Plus = 0;
            ShotNum_Plus = 0;
        }
    }

    /** Get data depends on the weapon type
     * 
     * 
     */
    public void GetNum(string type)
    {
        // The checks are separate ifs, not an else chain. Since the names all differ, at most one
        // of them matches. A type that matches none leaves all five stats at whatever they held
        // before.
        if (type == "1_SMG")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._1_SMG_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._1_SMG_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._1_SMG_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._1_SMG_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._1_SMG_ShotNum;
        }

        if (type == "2_HMG")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._2_HMG_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._2_HMG_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._2_HMG_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._2_HMG_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._2_HMG_ShotNum;

        }
        if (type == "3_SSG")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._3_SSG_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._3_SSG_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._3_SSG_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._3_SSG_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._3_SSG_ShotNum;

        }
        if (type == "4_HSG")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._4_HSG_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._4_HSG_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._4_HSG_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._4_HSG_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._4_HSG_ShotNum;
        }
        if (type == "5_LRF")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._5_LRF_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._5_LRF_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._5_LRF_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._5_LRF_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._5_LRF_ShotNum;
        }
        if (type == "6_HRF")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._6_HRF_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._6_HRF_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._6_HRF_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._6_HRF_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._6_HRF_ShotNum;
        }
        if (type == "7_GTL")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._7_GTL_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._7_GTL_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._7_GTL_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._7_GTL_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._7_GTL_ShotNum;
        }
        if (type == "8_CAN")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._8_CAN_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._8_CAN_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._8_CAN_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._8_CAN_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._8_CAN_ShotNum;
        }
        if (type == "9_GRE")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._9_GRE_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._9_GRE_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._9_GRE_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._9_GRE_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._9_GRE_ShotNum;
        }
        if (type == "10_FRE")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._10_FRE_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._10_FRE_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._10_FRE_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._10_FRE_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._10_FRE_ShotNum;
        }
        if (type == "11_FRS")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._11_FRS_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._11_FRS_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._11_FRS_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._11_FRS_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._11_FRS_ShotNum;
        }
        if (type == "12_FMG")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._12_FMG_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._12_FMG_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._12_FMG_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._12_FMG_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._12_FMG_ShotNum;
        }
        if (type == "13_CAF")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._13_CAF_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._13_CAF_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._13_CAF_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._13_CAF_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._13_CAF_ShotNum;
        }
        if (type == "14_MIF")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._14_MIF_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._14_MIF_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._14_MIF_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._14_MIF_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._14_MIF_ShotNum;
        }
        if (type == "15_MEF")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._15_MEF_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._15_MEF_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._15_MEF_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._15_MEF_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._15_MEF_ShotNum;
        }
        if (type == "16_ROC")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._16_ROC_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._16_ROC_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._16_ROC_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._16_ROC_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._16_ROC_ShotNum;
        }
        if (type == "17_GRM")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._17_GRM_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._17_GRM_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._17_GRM_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._17_GRM_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._17_GRM_ShotNum;
        }
        if (type == "18_MIN")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._18_MIN_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._18_MIN_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._18_MIN_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._18_MIN_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._18_MIN_ShotNum;
        }
        if (type == "19_MAG")
        {
            BNum = weaponmanager.GetComponent<WeaponManager>()._19_MAG_BNum;
            BHolderNum = weaponmanager.GetComponent<WeaponManager>()._19_MAG_BHolderNum;
            FireRate = weaponmanager.GetComponent<WeaponManager>()._19_MAG_Rate;
            ReloadS = weaponmanager.GetComponent<WeaponManager>()._19_MAG_ReloadTime;
            ShotNum = weaponmanager.GetComponent<WeaponManager>()._19_MAG_ShotNum;
        }
    }
}
