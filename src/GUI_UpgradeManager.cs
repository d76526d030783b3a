/*
 * Runs the upgrade shop panel and applies bought upgrades. Each Update first picks every stat's
 * next percentage from the status tables by its level, then for the current TankManager.TankType
 * consumes the StatusN_IsUp flags set by GUI_UpgradeButton, changes tank or probe values, raises
 * the level, and rewrites the tables with that tank's percentages. It then refreshes labels,
 * handles the one-shot IsActive and IsActive2 requests that switch gameplay parts off or on, and
 * places the panel by IsOpen.
 */
using UnityEngine;

public class GUI_UpgradeManager : MonoBehaviour {

	public Sprite Tank1;
	public Sprite Tank2;
	public Sprite Tank3;


	/// <summary>
	/// Current price shared by all upgrade buttons; Start seeds it from cost_, and each purchase
	/// multiplies it by Rate.
	/// </summary>
	public static float cost;
	public float cost_ = 10;

	public static float Rate;
	public float Rate_ = 2;

	public static bool IsOpen;
	public static bool IsActive;
	public static bool IsActive2;

	/// <summary>
	/// Percentage tables indexed by level + 1. Index 0 is forced to 0 and read at level 3, which
	/// the labels show as Max; Update overwrites entries 1 to 3 for the current tank type.
	/// </summary>
	public float[] status1 = new float[]{ 0, 75, 50, 33.3333f};
	public float[] status2 = new float[]{ 0, 50, 33.3333f, 25};
	public float[] status3 = new float[]{ 0, 33.3333f, 33.3333f, 33.3333f};

	public static bool Status1_IsUp = false;
	public static float Status1_Level;
	public static float Status1_UpRate = 128;

	public static bool Status2_IsUp = false;
	public static float Status2_Level;
	public static float Status2_UpRate = 128;

	public static bool Status3_IsUp = false;
	public static float Status3_Level;
	public static float Status3_UpRate = 128;

	public static float Size = 3;

	// Use this for initialization
	void Start () {
		Status1_Level = 0;
		Status2_Level = 0;
		Status3_Level = 0;
		cost = cost_;
		Rate = Rate_;

		// Makes the first Update run the switch-on block, enabling the camera effect, GUImain,
		// shop colliders and tank weapons.
		IsActive2 = true;
		
	}
	
	// Update is called once per frame
	void Update () {

		// Runs before the tables are rewritten below, so after a change of TankType the
		// percentages follow the new type one frame later.
		statusSet ();

		if(TankManager.TankType == 1){
			GetComponent<SpriteRenderer>().sprite = Tank1;
			
			// GUI action
			if (Status1_IsUp == true) {
				Status1_IsUp = false;
				float af = GameObject.Find("tank").transform.FindChild("Charge").GetComponent<Charge>().LifeLimit;
				// Raises LifeLimit by the percentage and rounds down to a multiple of 100: 1000 at
				// 75% gives 1750, then 17.5, truncated to 17, so 1700.
				af = (int)(af*((Status1_UpRate+100)/100)/100)*100;
				GameObject.Find("tank").transform.FindChild("Charge").GetComponent<Charge>().LifeLimit = af;
				Status1_Level ++;
			}
			
			if (Status2_IsUp == true) {
				Status2_IsUp = false;
				float a = TankMove.S;
				a *= ((Status2_UpRate+100)/100);
				GameObject.Find("tank").GetComponent<TankMove>().RoatateSpeed = GameObject.Find("tank").GetComponent<TankMove>().RoatateSpeed*1.25f;
				TankMove.S = a;
				Status2_Level ++;
			}

			if (Status3_IsUp == true) {
				Status3_IsUp = false;
				float b = TankMove.LifeLimit;
				b = (int)(b*((Status3_UpRate+100)/100)/100)*100;
				TankMove.LifeLimit = b;
				Status3_Level ++;
			}
			
			status1[1] = 75; status1[2] = 50; status1[3] = 33.3333f;
			status2[1] = 50; status2[2] = 33.3333f; status2[3] = 25;
			status3[1] = 33.3333f; status3[2] = 33.3333f; status3[3] = 33.3333f;
		}




		// Only one TankType branch runs per frame; a flag set while TankType is not 1, 2 or 3
		// stays pending until it is.
		if(TankManager.TankType == 2){
			GetComponent<SpriteRenderer>().sprite = Tank2;
			
			// GUI action
			if (Status1_IsUp == true) {
				Status1_IsUp = false;
				float af = GameObject.Find("tank").transform.FindChild("Charge").GetComponent<Charge>().LifeLimit;
				af = (int)(af*((Status1_UpRate+100)/100)/100)*100;
				GameObject.Find("tank").transform.FindChild("Charge").GetComponent<Charge>().LifeLimit = af;
				Status1_Level ++;
			}
			
			if (Status2_IsUp == true) {
				Status2_IsUp = false;
				float a = TankMove.S;
				// The speed factor is cubed: at 30% it is 1.3^3, about 2.197, while the rigidbody
				// mass grows by 1.5 times the percentage, so 1.45 at 30%.
				a *= ((Status2_UpRate+100)/100)*((Status2_UpRate+100)/100)*((Status2_UpRate+100)/100);
				GameObject.Find("tank").GetComponent<TankMove>().RoatateSpeed = GameObject.Find("tank").GetComponent<TankMove>().RoatateSpeed*1.2f;
				TankMove.S = a;
				GameObject.Find("tank").GetComponent<Rigidbody2D>().mass *= (Status2_UpRate*1.5f+100)/100;
				Status2_Level ++;
			}

			if (Status3_IsUp == true) {
				Status3_IsUp = false;
				// Needs the spawned probe_Tank2(Clone) object: charging rate and angular speed
				// grow by the full percentage, the radius by a third of it, the ChargeU scale by
				// 1.15 times it, and the probe shrinks to 80%.
				GameObject.Find("probe_Tank2(Clone)").GetComponent<probeShiled>().ChargingRate *= (Status3_UpRate+100)/100;
				GameObject.Find("probe_Tank2(Clone)").transform.localScale *= 0.8f;
				GameObject.Find("probe_Tank2(Clone)").transform.FindChild("pivot").GetComponent<probe>()._radius_length *= (Status3_UpRate/3+100)/100;
				GameObject.Find("probe_Tank2(Clone)").transform.FindChild("pivot").GetComponent<probe>()._angle_speed *= (Status3_UpRate+100)/100;
				GameObject.Find("probe_Tank2(Clone)").transform.FindChild("probe").transform.FindChild("Char").transform.FindChild("ChargeU").transform.localScale *= (Status3_UpRate*1.15f+100)/100;
				Status3_Level ++;
			}


			status1[1] = 50; status1[2] = 50; status1[3] = 50;
			status2[1] = 30; status2[2] = 20; status2[3] = 10;
			status3[1] = 100; status3[2] = 50; status3[3] = 33.33333f;
		}


		if(TankManager.TankType == 3){
			GetComponent<SpriteRenderer>().sprite = Tank3;
			
			// GUI action
			if (Status1_IsUp == true) {
				Status1_IsUp = false;
				// Fire.Rate is multiplied by (100 - percentage)/100, so 75% leaves a quarter of it
				// and 50% half.
				GameObject.Find("probe_Tank3(Clone)").GetComponentInChildren<Fire>().Rate *= (100-Status1_UpRate)/100;
				GameObject.Find("probe_Tank3(Clone)").GetComponentInChildren<Fire>().T2 *= 1.5f;
				GameObject.Find("probe_Tank3(Clone)").GetComponentInChildren<probe>()._angle_speed *= 1.2f;
				Status1_Level ++;
			}
			
			if (Status2_IsUp == true) {
				Status2_IsUp = false;
				// Counts the level being bought: the first purchase at 55% gives about 4.83.
				Size = (Status2_Level + 1) * Status2_UpRate/30+3;
				Status2_Level ++;
			}
			
			if (Status3_IsUp == true) {
				Status3_IsUp = false;
				float a = TankMove.LifeLimit;
				a = (int)(a*((Status3_UpRate+100)/100)/100)*100;
				TankMove.LifeLimit = a;
				Status3_Level ++;
			}
			
			status1[1] = 75; status1[2] = 50; status1[3] = 50;
			status2[1] = 55; status2[2] = 33.3333f; status2[3] = 33.3333f;
			status3[1] = 40; status3[2] = 33.3333f; status3[3] = 25;
		}

		// All three price labels show the same shared cost.
		transform.FindChild ("UAtextM").GetComponent<TextMesh> ().text = "$" + cost;
		transform.FindChild ("UBtextM").GetComponent<TextMesh> ().text = "$" + cost;
		transform.FindChild ("UCtextM").GetComponent<TextMesh> ().text = "$" + cost;

		// An UpRate of 0 means level 3 was reached; otherwise the percentage is truncated, so
		// 33.3333 shows as +33%.
		if (Status1_UpRate == 0) {
			transform.FindChild ("UAtext").GetComponent<TextMesh> ().text = "Max";
		} else {
			transform.FindChild ("UAtext").GetComponent<TextMesh> ().text = "+"+((int)Status1_UpRate)+"%";
		}

		if (Status2_UpRate == 0) {
			transform.FindChild ("UBtext").GetComponent<TextMesh> ().text = "Max";
		} else {
			transform.FindChild ("UBtext").GetComponent<TextMesh> ().text = "+"+((int)Status2_UpRate)+"%";
		}

		if (Status3_UpRate == 0) {
			transform.FindChild ("UCtext").GetComponent<TextMesh> ().text = "Max";
		} else {
			transform.FindChild ("UCtext").GetComponent<TextMesh> ().text = "+"+((int)Status3_UpRate)+"%";
		}

		// The money label keeps its last value while DeadManager.IsDead is set.
		if (DeadManager.IsDead == false) {
			transform.FindChild ("uMoney").GetComponent<TextMesh> ().text = "$" + GameObject.FindWithTag ("player").GetComponent<TankMove> ().Money;
		}

		// One-shot request, cleared at once: switches off the camera's ContrastVignette (looked up
		// by type name), the shop colliders unless MainManager.CurrentStage is 0, tank movement,
		// both cannons' GrooveSwitchLeft, four Weapon components and the MagnetFollow pivot
		// sprite.
		if (IsActive == true) {
			IsActive = false;
			(GameObject.Find("Main Camera").GetComponent("ContrastVignette") as MonoBehaviour).enabled = false;
			GUIpicture.TurnOffAll = true;
			if(MainManager.CurrentStage != 0){
				ShutDownAll();
			}
			TankMove.IsMove = false;
			
			GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").GetComponent<GrooveSwitchLeft>().enabled = false;
			GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").GetComponent<GrooveSwitchLeft>().enabled = false;
			
			GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").FindChild("WeaponL1").GetComponent<Weapon>().enabled = false;
			GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").FindChild("WeaponL2").GetComponent<Weapon>().enabled = false;
			GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR1").GetComponent<Weapon>().enabled = false;
			GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR2").GetComponent<Weapon>().enabled = false;

			GameObject.Find("MagnetFollow").transform.FindChild("pivot").GetComponent<SpriteRenderer>().enabled = false;
		}
		
		// Runs after the block above, so when both flags are set in one frame the switched-on
		// state wins.
		if (IsActive2 == true) {
			IsActive2 = false;
			(GameObject.Find("Main Camera").GetComponent("ContrastVignette") as MonoBehaviour).enabled = true;
			GameObject.Find("Canvas").GetComponent<GUImain>().enabled = true;
			GUIpicture.TurnOnAll = true;
			StartUpAll();
			
			GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").GetComponent<GrooveSwitchLeft>().enabled = true;
			GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").GetComponent<GrooveSwitchLeft>().enabled = true;
			
			GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").FindChild("WeaponL1").GetComponent<Weapon>().enabled = true;
			GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").FindChild("WeaponL2").GetComponent<Weapon>().enabled = true;
			GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR1").GetComponent<Weapon>().enabled = true;
			GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR2").GetComponent<Weapon>().enabled = true;

			GameObject.Find("MagnetFollow").transform.FindChild("pivot").GetComponent<SpriteRenderer>().enabled = true;
		}


		if (IsOpen == true) {
			// An open panel moves to the front and GUImain is disabled only once BG.AlphaValue is
			// at most 1.1 and BG.black is false; until then it stays where it was. A closed panel
			// sits at x 30.
			if(BG.AlphaValue <= 1.1f && BG.black == false){
				GameObject.Find("Canvas").GetComponent<GUImain>().enabled = false;
				transform.localPosition = new Vector3 (0, 0, -0.4f);
			}
		} else {
			transform.localPosition = new Vector3 (30, 0, -0.4f);
		}
	}

	/// <summary>
	/// Levels 0, 1 and 2 read table entries 1, 2 and 3, and level 3 reads entry 0; levels grow only
	/// by whole steps from 0, so the exact float comparisons match.
	/// </summary>
	private void statusSet(){
		if (Status1_Level == 0) {
			Status1_UpRate = status1[1];
		}
		if (Status1_Level == 1) {
			Status1_UpRate = status1[2];
		}
		if (Status1_Level == 2) {
			Status1_UpRate = status1[3];
		}
		if (Status1_Level == 3) {
			Status1_UpRate = status1[0];
		}
		
		if (Status2_Level == 0) {
			Status2_UpRate = status2[1];
		}
		if (Status2_Level == 1) {
			Status2_UpRate = status2[2];
		}
		if (Status2_Level == 2) {
			Status2_UpRate = status2[3];
		}
		if (Status2_Level == 3) {
			Status2_UpRate = status2[0];
		}
		
		if (Status3_Level == 0) {
			Status3_UpRate = status3[1];
		}
		if (Status3_Level == 1) {
			Status3_UpRate = status3[2];
		}
		if (Status3_Level == 2) {
			Status3_UpRate = status3[3];
		}
		if (Status3_Level == 3) {
			Status3_UpRate = status3[0];
		}
		
		status3 [0] = 0;
		status2 [0] = 0;
		status1 [0] = 0;

	}
	
	/// <summary>
	/// GetComponentInChildren checks the object itself first, so when a shop object has its own
	/// collider both calls reach that same one, and a child's collider is toggled only when the
	/// object has none.
	/// </summary>
	private void ShutDownAll(){
		GameObject[] shopGroup = GameObject.FindGameObjectsWithTag ("shop");
		foreach (GameObject child in shopGroup) {
			if(child.GetComponent<BoxCollider2D> () != null){
				child.GetComponent<BoxCollider2D> ().enabled = false;
			}
			if(child.GetComponentInChildren<BoxCollider2D> () != null){
				child.GetComponentInChildren<BoxCollider2D> ().enabled = false;
			}
		}
	}


	private void StartUpAll(){
		GameObject[] shopGroup = GameObject.FindGameObjectsWithTag ("shop");
		foreach (GameObject child in shopGroup) {

			if(child.GetComponent<BoxCollider2D> () != null){
				child.GetComponent<BoxCollider2D> ().enabled = true;
			}
			if(child.GetComponentInChildren<BoxCollider2D> () != null){
				child.GetComponentInChildren<BoxCollider2D> ().enabled = true;
			}
		}
	}
}
