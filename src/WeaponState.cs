/*
 * Every frame, copies eight values from the Weapon component on each of WeaponL1, WeaponL2,
 * WeaponR1 and WeaponR2 into static fields. Other scripts can then read them without finding the
 * weapon objects themselves. It also republishes the static Weapon.RL and Weapon.RR flags through
 * instance fields into its own static RL and RR. Whether a reader sees this frame's values or the
 * previous frame's depends on the order in which Unity runs the scripts' Update methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponState : MonoBehaviour {
	public static bool TransDataFrom = true;
	public static GameObject Wl1;
	public static float BNuml1 ;
	public static float BNuml1Max ;
	public static float BHolderNuml1  ;
	public static float BHolderNuml1M ;
	public static float l1Rate;
	public static float l1RateC;
	public static bool  l1IsB;
	public static string BHolderTypel1;

	public static GameObject Wl2;
	public static float BNuml2 ;
	public static float BNuml2Max ;
	public static float BHolderNuml2  ;
	public static float BHolderNuml2M ;
	public static float l2Rate;
	public static float l2RateC;
	public static bool  l2IsB;
	public static string BHolderTypel2;

	public static GameObject Wr1;
	public static float BNumr1 ;
	public static float BNumr1Max ;
	public static float BHolderNumr1  ;
	public static float BHolderNumr1M ;
	public static float r1Rate;
	public static float r1RateC;
	public static bool  r1IsB;
	public static string BHolderTyper1;

	public static GameObject Wr2;
	public static float BNumr2 ;
	public static float BNumr2Max ;
	public static float BHolderNumr2  ;
	public static float BHolderNumr2M ;
	public static float r2Rate;
	public static float r2RateC;
	public static bool  r2IsB;
	public static string BHolderTyper2;

	public bool  ReloadingLeft ;
	public bool  ReloadingRight ;

	public static bool RL;
	public static bool RR;

	public static bool TransDataTo;




	void Update () {
		// Each of the four named objects must exist and carry a Weapon component whenever Update
		// runs. The lookup by name is repeated every frame.
		Wl1 = GameObject.Find ("WeaponL1");
		// The unsuffixed static takes N and the Max static takes BNum. The Holder pair maps HN and
		// BHolderNum in the same way.
		BNuml1    =      Wl1.GetComponent<Weapon>().N;
		BNuml1Max =      Wl1.GetComponent<Weapon>().BNum;
		BHolderNuml1  =  Wl1.GetComponent<Weapon>().HN;
		BHolderNuml1M =  Wl1.GetComponent<Weapon>().BHolderNum;
		BHolderTypel1 =  Wl1.GetComponent<Weapon>().WeaponType;
		// The C suffix holds RaTimer, and the plain name holds Rate.
		l1RateC = 	Wl1.GetComponent<Weapon>().RaTimer;
		l1Rate = 	Wl1.GetComponent<Weapon>().Rate;
		l1IsB = 	Wl1.GetComponent<Weapon>().IsBullet;


		// Same mapping as for WeaponL1, applied to WeaponL2.
		Wl2 = GameObject.Find ("WeaponL2");
		BNuml2    =      Wl2.GetComponent<Weapon>().N;
		BNuml2Max =      Wl2.GetComponent<Weapon>().BNum;
		BHolderNuml2  =  Wl2.GetComponent<Weapon>().HN;
		BHolderNuml2M =  Wl2.GetComponent<Weapon>().BHolderNum;
		BHolderTypel2 =  Wl2.GetComponent<Weapon>().WeaponType;
		l2RateC = 	Wl2.GetComponent<Weapon>().RaTimer;
		l2Rate = 	Wl2.GetComponent<Weapon>().Rate;
		l2IsB = 	Wl2.GetComponent<Weapon>().IsBullet;

		// Same mapping, for WeaponR1.
		Wr1 = GameObject.Find ("WeaponR1");
		BNumr1    =      Wr1.GetComponent<Weapon>().N;
		BNumr1Max =      Wr1.GetComponent<Weapon>().BNum;
		BHolderNumr1  =  Wr1.GetComponent<Weapon>().HN;
		BHolderNumr1M =  Wr1.GetComponent<Weapon>().BHolderNum;
		BHolderTyper1 =  Wr1.GetComponent<Weapon>().WeaponType;
		r1RateC = 	Wr1.GetComponent<Weapon>().RaTimer;
		r1Rate = 	Wr1.GetComponent<Weapon>().Rate;
		r1IsB = 	Wr1.GetComponent<Weapon>().IsBullet;

		// Same mapping, for WeaponR2.
		Wr2 = GameObject.Find ("WeaponR2");
		BNumr2    =      Wr2.GetComponent<Weapon>().N;
		BNumr2Max =      Wr2.GetComponent<Weapon>().BNum;
		BHolderNumr2  =  Wr2.GetComponent<Weapon>().HN;
		BHolderNumr2M =  Wr2.GetComponent<Weapon>().BHolderNum;
		BHolderTyper2 =  Wr2.GetComponent<Weapon>().WeaponType;
		r2RateC = 	Wr2.GetComponent<Weapon>().RaTimer;
		r2Rate = 	Wr2.GetComponent<Weapon>().Rate;
		r2IsB = 	Wr2.GetComponent<Weapon>().IsBullet;

		// The reload flags are static on Weapon, so there is one per side rather than one per
		// weapon. The public instance copies show in the Inspector, and RL and RR republish them
		// statically.
		ReloadingLeft=Weapon.RL;
		ReloadingRight=Weapon.RR;

		RL = ReloadingLeft;
		RR = ReloadingRight;


	}
}
