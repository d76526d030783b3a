/*
 * Runs the tank's weapon-upgrade panel. Each frame it refreshes the panel's money, price,
 * percentage and weapon-icon text, recomputes the four weapon prices, and applies any pending
 * purchase to the matching Weapon component. Purchases arrive as static Status…_IsUp flags, which
 * Update clears after applying them once; each purchase raises that slot's Level and the shared
 * BuyTime, and these drive every later price. IsActive and IsActive2 are one-shot switches that
 * pause or resume tank control, weapons, shop colliders and the camera effect, with ShutDownAll
 * and StartUpAll toggling the shop colliders. IsOpen moves the panel into view or parks it away,
 * and since all this state is static, other scripts can read and write it without a reference to
 * the instance.
 */
using UnityEngine;

public class GUI_W_upgradeManager : MonoBehaviour {
	
	/// <summary>
	/// While true, the panel is brought into view once the BG fade allows it; while false, it is
	/// parked every frame.
	/// </summary>
	public static bool IsOpen;
	/// <summary>
	/// One-shot request, consumed and cleared at the next Update, that switches off the vignette,
	/// tank movement, weapons, the magnet pivot sprite and, outside stage 0, the shop colliders.
	/// </summary>
	public static bool IsActive;
	/// <summary>
	/// One-shot request that reverses IsActive's switch-off; Start raises it, so the first Update
	/// enables everything.
	/// </summary>
	public static bool IsActive2;
	/// <summary>
	/// Shared price multiplier: it starts at 1 and grows by one with each purchase in any slot, so
	/// buying in one slot raises all four prices.
	/// </summary>
	public static float BuyTime = 1;
	public static float BuyTime1 = 1;
	public static float BuyTime2 = 1;
	/// <summary>
	/// Prices for the L1, L2, R1 and R2 weapons in that order, written by Update; the panel shows
	/// the full value for the A upgrade and half of it for the B upgrade.
	/// </summary>
	public static float cost1;
	public static float cost2;
	public static float cost3;
	public static float cost4;
	/// <summary>
	/// Base price per instance; being public, it can be set in the Unity Inspector.
	/// </summary>
	public float cost_;
	
	/// <summary>
	/// Per slot: IsUp is a purchase request that nothing in this class sets true and that Update
	/// consumes, Level counts purchases, and UpRate is a percentage that defaults to 128 and is
	/// kept only while TankType is not 1, 2 or 3.
	/// </summary>
	public static bool StatusL1A_IsUp; public static float StatusL1A_Level;  public static float StatusL1A_UpRate = 128;
	public static bool StatusL1B_IsUp; public static float StatusL1B_Level;  public static float StatusL1B_UpRate = 128;
	public static bool StatusL2A_IsUp; public static float StatusL2A_Level;  public static float StatusL2A_UpRate = 128;
	public static bool StatusL2B_IsUp; public static float StatusL2B_Level;  public static float StatusL2B_UpRate = 128;
	public static bool StatusR1A_IsUp; public static float StatusR1A_Level;  public static float StatusR1A_UpRate = 128;
	public static bool StatusR1B_IsUp; public static float StatusR1B_Level;  public static float StatusR1B_UpRate = 128;
	public static bool StatusR2A_IsUp; public static float StatusR2A_Level;  public static float StatusR2A_UpRate = 128;
	public static bool StatusR2B_IsUp; public static float StatusR2B_Level;  public static float StatusR2B_UpRate = 128;

	// Use this for initialization
	void Start () {
		// The upgrade state is static and lives beyond this instance. Start resets every level to
		// 0, and BuyTime to 1.
		IsActive2 = true;
		BuyTime = 1;
		StatusL1A_Level = 0;
		StatusL1B_Level = 0;
		StatusL2A_Level = 0;
		StatusL2B_Level = 0;
		StatusR1A_Level = 0;
		StatusR1B_Level = 0;
		StatusR2A_Level = 0;
		StatusR2B_Level = 0;
	}
	
	// Update is called once per frame
	void Update () {

		// Datas runs before the prices below are recomputed, so the panel shows the previous
		// frame's prices and a new price appears one frame after a purchase.
		Datas();
		// Price doubles with each level bought on either upgrade of the weapon: with levels 1 and
		// 0, BuyTime 3 and cost_ 100, cost1 = 2^1 * 3 * 100 = 600.
		cost1 = Mathf.Pow(2, StatusL1A_Level + StatusL1B_Level) * BuyTime * cost_;
		cost2 = Mathf.Pow(2, StatusL2A_Level + StatusL2B_Level) * BuyTime * cost_;
		cost3 = Mathf.Pow(2, StatusR1A_Level + StatusR1B_Level) * BuyTime * cost_;
		cost4 = Mathf.Pow(2, StatusR2A_Level + StatusR2B_Level) * BuyTime * cost_;
		
		// Rates are reassigned every frame from the tank type; types 2 and 3 use the same values,
		// and any other type leaves whatever rates were last set.
		if (TankManager.TankType == 1)
		{
			GetComponent<SpriteRenderer>().sprite = Tank1;
			
			// A rates feed the reload and fire-rate factor 1 - rate/300, and B rates the growth
			// base 1 + rate/100, identically for all four weapons.
			StatusL1A_UpRate = 75;
			StatusL1B_UpRate = 20;
			
			StatusL2A_UpRate = 75;
			StatusL2B_UpRate = 20;
			
			StatusR1A_UpRate = 75;
			StatusR1B_UpRate = 20;
			
			StatusR2A_UpRate = 75;
			StatusR2B_UpRate = 20;
		}
		
		if (TankManager.TankType == 2)
		{
			GetComponent<SpriteRenderer>().sprite = Tank2;
			
			StatusL1A_UpRate = 60;
			StatusL1B_UpRate = 20;
			
			StatusL2A_UpRate = 60;
			StatusL2B_UpRate = 20;
			
			StatusR1A_UpRate = 60;
			StatusR1B_UpRate = 20;
			
			StatusR2A_UpRate = 60;
			StatusR2B_UpRate = 20;
		}
		
		if (TankManager.TankType == 3)
		{
			GetComponent<SpriteRenderer>().sprite = Tank3;
			
			StatusL1A_UpRate = 60;
			StatusL1B_UpRate = 20;
			
			StatusL2A_UpRate = 60;
			StatusL2B_UpRate = 20;
			
			StatusR1A_UpRate = 60;
			StatusR1B_UpRate = 20;
			
			StatusR2A_UpRate = 60;
			StatusR2B_UpRate = 20;
		}
		
		// Clearing the flag first makes each request apply once, even though Update runs every
		// frame.
		if(StatusL1A_IsUp == true)
		{
			StatusL1A_IsUp = false;
			//normal
			GameObject.Find("WeaponL1").GetComponent<Weapon>().ReloadTimePlusrate  *= (1-StatusL1A_UpRate/300);
			GameObject.Find("WeaponL1").GetComponent<Weapon>().RatePlusrate        *= (1-StatusL1A_UpRate/300);
			//super
			GameObject.Find("WeaponL1").GetComponent<Weapon>().accuracyPlusRate    += 1;
			GameObject.Find("WeaponL1").GetComponent<Weapon>().ShotNumPlusrate     += 0.5f;
			
			// A slots raise their level after applying because the A formula does not read the
			// level.
			StatusL1A_Level++;
			BuyTime++;
		}
		
		if(StatusL1B_IsUp == true)
		{
			StatusL1B_Level++;
			StatusL1B_IsUp = false;
			// This value is overwritten, not added to. The level is incremented above before this
			// line, so the first purchase already counts. With a rate of 20, level 1 gives 1.2^1 =
			// 1.2, and level 2 gives 1.44.
			GameObject.Find("WeaponL1").GetComponent<Weapon>().BHolderNumPlusrate    = Mathf.Pow(StatusL1B_UpRate/100 + 1, StatusL1B_Level) + 0.1f;
			GameObject.Find("WeaponL1").GetComponent<Weapon>().BNumPlusrate          = Mathf.Pow(StatusL1B_UpRate/100 + 1, StatusL1B_Level);
			
			// Only B purchases raise these flags for GUIpannelManager and WeaponManager; the A
			// branches leave them alone.
			GUIpannelManager.TransDataTo = true;
			WeaponManager.TransDataTo    = true;
			
			BuyTime++;
		}
		
		// Same steps as the L1A branch, applied to the object named WeaponL2.
		if(StatusL2A_IsUp == true)
		{
			StatusL2A_IsUp = false;
			//normal
			GameObject.Find("WeaponL2").GetComponent<Weapon>().ReloadTimePlusrate   *= (1-StatusL2A_UpRate/300);
			GameObject.Find("WeaponL2").GetComponent<Weapon>().RatePlusrate         *= (1-StatusL2A_UpRate/300);
			//super
			GameObject.Find("WeaponL2").GetComponent<Weapon>().accuracyPlusRate     += 1;
			GameObject.Find("WeaponL2").GetComponent<Weapon>().ShotNumPlusrate      += 0.5f;
			
			StatusL2A_Level++;
			BuyTime++;
		}
		
		// Same as L1B for WeaponL2; the level is incremented before the power is taken.
		if(StatusL2B_IsUp == true)
		{
			StatusL2B_Level++;
			StatusL2B_IsUp = false;
			GameObject.Find("WeaponL2").GetComponent<Weapon>().BHolderNumPlusrate    = Mathf.Pow(StatusL2B_UpRate/100 + 1, StatusL2B_Level) + 0.1f;
			GameObject.Find("WeaponL2").GetComponent<Weapon>().BNumPlusrate          = Mathf.Pow(StatusL2B_UpRate/100 + 1, StatusL2B_Level);
			
			GUIpannelManager.TransDataTo = true;
			WeaponManager.TransDataTo    = true;
			
			BuyTime++;
		}

		// Same steps as L1A, for the object named WeaponR1.
		if(StatusR1A_IsUp == true)
		{
			StatusR1A_IsUp = false;
			//normal
			GameObject.Find("WeaponR1").GetComponent<Weapon>().ReloadTimePlusrate   *= (1-StatusR1A_UpRate/300);
			GameObject.Find("WeaponR1").GetComponent<Weapon>().RatePlusrate         *= (1-StatusR1A_UpRate/300);
			//super
			GameObject.Find("WeaponR1").GetComponent<Weapon>().accuracyPlusRate     += 1;
			GameObject.Find("WeaponR1").GetComponent<Weapon>().ShotNumPlusrate      += 0.5f;
			
			StatusR1A_Level++;
			BuyTime++;
		}
		
		// Same as L1B, for WeaponR1.
		if(StatusR1B_IsUp == true)
		{
			StatusR1B_Level++;
			StatusR1B_IsUp = false;
			GameObject.Find("WeaponR1").GetComponent<Weapon>().BHolderNumPlusrate    = Mathf.Pow(StatusR1B_UpRate/100 + 1, StatusR1B_Level) + 0.1f;
			GameObject.Find("WeaponR1").GetComponent<Weapon>().BNumPlusrate          = Mathf.Pow(StatusR1B_UpRate/100 + 1, StatusR1B_Level);
			
			GUIpannelManager.TransDataTo = true;
			WeaponManager.TransDataTo    = true;
			
			BuyTime++;
		}
		
		// Same steps as L1A, for the object named WeaponR2.
		if(StatusR2A_IsUp == true)
		{
			StatusR2A_IsUp = false;
			//normal
			GameObject.Find("WeaponR2").GetComponent<Weapon>().ReloadTimePlusrate   *= (1-StatusR2A_UpRate/300);
			GameObject.Find("WeaponR2").GetComponent<Weapon>().RatePlusrate         *= (1-StatusR2A_UpRate/300);
			//super
			GameObject.Find("WeaponR2").GetComponent<Weapon>().accuracyPlusRate     += 1;
			GameObject.Find("WeaponR2").GetComponent<Weapon>().ShotNumPlusrate      += 0.5f;
			
			StatusR2A_Level++;
			BuyTime++;
		}
		
		// Same as L1B, for WeaponR2.
		if(StatusR2B_IsUp == true)
		{
			StatusR2B_Level++;
			StatusR2B_IsUp = false;
			GameObject.Find("WeaponR2").GetComponent<Weapon>().BHolderNumPlusrate    = Mathf.Pow(StatusR2B_UpRate/100 + 1, StatusR2B_Level) + 0.1f;
			GameObject.Find("WeaponR2").GetComponent<Weapon>().BNumPlusrate          = Mathf.Pow(StatusR2B_UpRate/100 + 1, StatusR2B_Level);
			
			GUIpannelManager.TransDataTo = true;
			WeaponManager.TransDataTo    = true;
			
			BuyTime++;
		}

		// Flag is cleared on entry, so the switch-off runs for a single frame per request.
		if(IsActive == true)
		{
			IsActive = false;
			
			((MonoBehaviour)GameObject.Find("Main Camera").GetComponent("ContrastVignette")).enabled = false;
			
			GUIpicture.TurnOffAll = true;
			
			// Shop colliders stay enabled while MainManager.CurrentStage is 0.
			if (MainManager.CurrentStage != 0)
			{
				ShutDownAll();
			}
			
	
			TankMove.IsMove = false;
			
			// Both batteries are reached by a fixed child path under the object named tank and
			// both use the GrooveSwitchLeft component; if a child is renamed, FindChild returns
			// null and the next call throws.
			GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft" ).GetComponent<GrooveSwitchLeft>().enabled = false;
			GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").GetComponent<GrooveSwitchLeft>().enabled = false;
			
			// Only the Weapon components are disabled and the objects stay active, so
			// GameObject.Find by weapon name in the purchase code can still locate them.
			GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft" ).FindChild("WeaponL1").GetComponent<Weapon>().enabled = false;
			GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft" ).FindChild("WeaponL2").GetComponent<Weapon>().enabled = false;
			GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR1").GetComponent<Weapon>().enabled = false;
			GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR2").GetComponent<Weapon>().enabled = false;
			
			GameObject.Find("MagnetFollow").transform.FindChild("pivot").GetComponent<SpriteRenderer>().enabled = false;
		}
		
		// Checked after IsActive, so if both flags are raised in the same frame, everything ends
		// up enabled.
		if(IsActive2 == true)
		{
			IsActive2 = false;
			
			((MonoBehaviour)GameObject.Find("Main Camera").GetComponent("ContrastVignette")).enabled = true;
			// GUImain is enabled here, and the open panel disables it again further down.
			GameObject.Find("Canvas").GetComponent<GUImain>().enabled = true;
			
			GUIpicture.TurnOnAll = true;
			
			// Unlike ShutDownAll, StartUpAll has no stage check, and this branch does not set
			// TankMove.IsMove back.
			StartUpAll();
			
			GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft" ).GetComponent<GrooveSwitchLeft>().enabled = true;
			GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").GetComponent<GrooveSwitchLeft>().enabled = true;
			
			GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft" ).FindChild("WeaponL1").GetComponent<Weapon>().enabled = true;
			GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft" ).FindChild("WeaponL2").GetComponent<Weapon>().enabled = true;
			GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR1").GetComponent<Weapon>().enabled = true;
			GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR2").GetComponent<Weapon>().enabled = true;
			
			GameObject.Find("MagnetFollow").transform.FindChild("pivot").GetComponent<SpriteRenderer>().enabled = true;
		}
		                          
		if (IsOpen)
		{
			// While open, the panel moves in and GUImain is turned off only once BG.AlphaValue is
			// 1.1 or below and BG.black is false; until then the panel stays where it was.
			if(BG.AlphaValue <= 1.1 && BG.black == false)
			{
				GameObject.Find("Canvas").GetComponent<GUImain>().enabled = false;
				transform.localPosition = new Vector3(0, 0, -0.4f);
			}
		}
		else
		{
			// When closed, the panel is set to x = -30 every frame, whatever its previous
			// position.
			transform.localPosition = new Vector3(-30, 0, -0.4f);
		}
		
		
	}
	
	/// <summary>
	/// Disables the 2D box colliders of every active object tagged shop; StartUpAll reverses it.
	/// </summary>
	void ShutDownAll()
	{
		GameObject[] obs = GameObject.FindGameObjectsWithTag("shop");
		foreach(GameObject ob in obs){
			if (ob.GetComponent<BoxCollider2D>() != null)
			{
				ob.GetComponent<BoxCollider2D>().enabled = false;
			}
			// GetComponentInChildren checks the object itself first, so a child's collider is
			// reached here only when the object has none of its own.
			if (ob.GetComponentInChildren<BoxCollider2D>() != null)
			{
				ob.GetComponentInChildren<BoxCollider2D>().enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Mirror of ShutDownAll: it re-enables the same colliders on objects tagged shop.
	/// </summary>
	void StartUpAll()
	{
		GameObject[] obs = GameObject.FindGameObjectsWithTag("shop");
		foreach(GameObject ob in obs){
			if (ob.GetComponent<BoxCollider2D>() != null)
			{
				ob.GetComponent<BoxCollider2D>().enabled = true;
			}
			if (ob.GetComponentInChildren<BoxCollider2D>() != null)
			{
				ob.GetComponentInChildren<BoxCollider2D>().enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Writes the panel's text and icon children from the static state, looking each child up by
	/// name on every call.
	/// </summary>
	void Datas()
	{
		// Money text is left unchanged while the player is dead.
		if(DeadManager.IsDead == false){
		transform.FindChild("uWMoney").GetComponent<TextMesh>().text = "$" + GameObject.FindWithTag("player").GetComponent<TankMove>().Money;
		}
		
		// At level 2 or more a dash replaces the price; otherwise the A cell shows the full weapon
		// price and the B cell half, so cost1 = 600 shows $600 and $300.
		if(StatusL1A_Level >= 2){transform.FindChild("L1").transform.FindChild("UL1AtextM").GetComponent<TextMesh>().text = "——";}
		else {transform.FindChild("L1").transform.FindChild("UL1AtextM").GetComponent<TextMesh>().text = "$" + cost1;}
		
		if(StatusL1B_Level >= 2){transform.FindChild("L1").transform.FindChild("UL1BtextM").GetComponent<TextMesh>().text = "——";}		
		else {transform.FindChild("L1").transform.FindChild("UL1BtextM").GetComponent<TextMesh>().text = "$" + cost1/2;}
		
		if(StatusL2A_Level >= 2){transform.FindChild("L2").transform.FindChild("UL2AtextM").GetComponent<TextMesh>().text = "——";}
		else {transform.FindChild("L2").transform.FindChild("UL2AtextM").GetComponent<TextMesh>().text = "$" + cost2;}
		
		if(StatusL2B_Level >= 2){transform.FindChild("L2").transform.FindChild("UL2BtextM").GetComponent<TextMesh>().text = "——";}		
		else {transform.FindChild("L2").transform.FindChild("UL2BtextM").GetComponent<TextMesh>().text = "$" + cost2/2;}
		
		if(StatusR1A_Level >= 2){transform.FindChild("R1").transform.FindChild("UR1AtextM").GetComponent<TextMesh>().text = "——";}
		else {transform.FindChild("R1").transform.FindChild("UR1AtextM").GetComponent<TextMesh>().text = "$" + cost3;}
		
		if(StatusR1B_Level >= 2){transform.FindChild("R1").transform.FindChild("UR1BtextM").GetComponent<TextMesh>().text = "——";}		
		else {transform.FindChild("R1").transform.FindChild("UR1BtextM").GetComponent<TextMesh>().text = "$" + cost3/2;}
		
		if(StatusR2A_Level >= 2){transform.FindChild("R2").transform.FindChild("UR2AtextM").GetComponent<TextMesh>().text = "——";}
		else {transform.FindChild("R2").transform.FindChild("UR2AtextM").GetComponent<TextMesh>().text = "$" + cost4;}
		
		if(StatusR2B_Level >= 2){transform.FindChild("R2").transform.FindChild("UR2BtextM").GetComponent<TextMesh>().text = "——";}		
		else {transform.FindChild("R2").transform.FindChild("UR2BtextM").GetComponent<TextMesh>().text = "$" + cost4/2;}
	
		// Rate labels show Max at exactly level 2; otherwise they show the rate cast to int,
		// prefixed with - for A upgrades and + for B.
		if(StatusL1A_Level == 2){transform.FindChild("L1").transform.FindChild("UL1Atext").GetComponent<TextMesh>().text = "Max";}
		else {transform.FindChild("L1").transform.FindChild("UL1Atext").GetComponent<TextMesh>().text = "-"+ ((int)StatusL1A_UpRate) +"%";}
		
		if(StatusL1B_Level == 2){transform.FindChild("L1").transform.FindChild("UL1Btext").GetComponent<TextMesh>().text = "Max";}
		else {transform.FindChild("L1").transform.FindChild("UL1Btext").GetComponent<TextMesh>().text = "+"+ ((int)StatusL1B_UpRate) +"%";}
		
		if(StatusL2A_Level == 2){transform.FindChild("L2").transform.FindChild("UL2Atext").GetComponent<TextMesh>().text = "Max";}
		else {transform.FindChild("L2").transform.FindChild("UL2Atext").GetComponent<TextMesh>().text = "-"+ ((int)StatusL2A_UpRate) +"%";}
		
		if(StatusL2B_Level == 2){transform.FindChild("L2").transform.FindChild("UL2Btext").GetComponent<TextMesh>().text = "Max";}
		else {transform.FindChild("L2").transform.FindChild("UL2Btext").GetComponent<TextMesh>().text = "+"+ ((int)StatusL2B_UpRate) +"%";}
				
		if(StatusR2A_Level == 2){transform.FindChild("R2").transform.FindChild("UR2Atext").GetComponent<TextMesh>().text = "Max";}
		else {transform.FindChild("R2").transform.FindChild("UR2Atext").GetComponent<TextMesh>().text = "-"+ ((int)StatusR1A_UpRate) +"%";}
		
		if(StatusR2B_Level == 2){transform.FindChild("R2").transform.FindChild("UR2Btext").GetComponent<TextMesh>().text = "Max";}
		else {transform.FindChild("R2").transform.FindChild("UR2Btext").GetComponent<TextMesh>().text = "+"+ ((int)StatusR1B_UpRate) +"%";}
		
		if(StatusR1A_Level == 2){transform.FindChild("R1").transform.FindChild("UR1Atext").GetComponent<TextMesh>().text = "Max";}
		else {transform.FindChild("R1").transform.FindChild("UR1Atext").GetComponent<TextMesh>().text = "-"+ ((int)StatusR2A_UpRate) +"%";}
		
		if(StatusR1B_Level == 2){transform.FindChild("R1").transform.FindChild("UR1Btext").GetComponent<TextMesh>().text = "Max";}
		else {transform.FindChild("R1").transform.FindChild("UR1Btext").GetComponent<TextMesh>().text = "+"+ ((int)StatusR2B_UpRate) +"%";}
		
		// When a texture slot is null, tex keeps the name from the previous lookup, so that icon
		// repeats the previous one.
		if(GameObject.Find("Canvas").GetComponent<GUImain>().C_textureBR1!=null){tex = GameObject.Find("Canvas").GetComponent<GUImain>().C_textureBR1.name;}
		CreateSprite();
		transform.FindChild("W").transform.FindChild("weaponR1").GetComponent<SpriteRenderer>().sprite = image;
		if(GameObject.Find("Canvas").GetComponent<GUImain>().C_textureBR2!=null){tex = GameObject.Find("Canvas").GetComponent<GUImain>().C_textureBR2.name;}
		CreateSprite();
		transform.FindChild("W").transform.FindChild("weaponR2").GetComponent<SpriteRenderer>().sprite = image;
		if(GameObject.Find("Canvas").GetComponent<GUImain>().C_textureBL1!=null){tex = GameObject.Find("Canvas").GetComponent<GUImain>().C_textureBL1.name;}
		CreateSprite();
		transform.FindChild("W").transform.FindChild("weaponL1").GetComponent<SpriteRenderer>().sprite = image;
		if(GameObject.Find("Canvas").GetComponent<GUImain>().C_textureBL2!=null){tex = GameObject.Find("Canvas").GetComponent<GUImain>().C_textureBL2.name;}
		CreateSprite();
		transform.FindChild("W").transform.FindChild("weaponL2").GetComponent<SpriteRenderer>().sprite = image;
	}
	
	/// <summary>
	/// Texture name passed from Datas to CreateSprite; it starts as null, which CreateSprite maps
	/// to no sprite.
	/// </summary>
	string tex;
	
	public Sprite Tank1;
	public Sprite Tank2;
	public Sprite Tank3;
	
	/// <summary>
	/// Indexed 1 to 13 by CreateSprite, so the array needs at least 14 entries, and entry 0 is
	/// never chosen.
	/// </summary>
	public Sprite[] weapon;
	/// <summary>
	/// Output of CreateSprite, read by Datas right after each call.
	/// </summary>
	Sprite image;
	
	
	/// <summary>
	/// Maps the names w1 to w13 onto weapon[1] to weapon[13]; any other name, or null, sets image
	/// to null.
	/// </summary>
	public void CreateSprite(){
	
		if ( tex == "w1" ){image = weapon[1];
		}else if ( tex == "w2" ){image = weapon[2];
		}else if ( tex == "w3" ){image = weapon[3];
		}else if ( tex == "w4" ){image = weapon[4];
		}else if ( tex == "w5" ){image = weapon[5];
		}else if ( tex == "w6" ){image = weapon[6];
		}else if ( tex == "w7" ){image = weapon[7];
		}else if ( tex == "w8" ){image = weapon[8];
		}else if ( tex == "w9" ){image = weapon[9];
		}else if ( tex == "w10"){image = weapon[10];
		}else if ( tex == "w11"){image = weapon[11];
		}else if ( tex == "w12"){image = weapon[12];
		}else if ( tex == "w13"){image = weapon[13];
		}else {image = null;}		
	}	

}
