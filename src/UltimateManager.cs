/*
 * Drives a tank's ultimate ability in a Unity scene. Update counts down a shared cooldown and
 * calls coolD to mark the ability ready. When "f" is pressed outside safe areas and stage 0,
 * Update starts a camera zoom-in with slow motion, music and splash effects, then schedules
 * ultimate. After that delay, ultimate fires the effect for the current tank type: a charge object
 * for type 1, area paralysis for type 2, or a frozen rapid-fire mode for type 3, which BZ starts
 * and BZend undoes. Most state is static, so other scripts read and set these flags and timers
 * directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class UltimateManager : MonoBehaviour {
	public GameObject Splash,Splash1,Splash2;
	public AudioClip Lighten2;
	public GameObject Splash3;
	public AudioClip Lighten3;
	public AudioClip ultimateBGM;
	public static bool IsUltimating , CanBeUltimate;
	public static float UltimateCooldown;
	public static bool UltimateShake;
	public static bool temp;
	public float U_Rate;
	public static bool IsZoom , IsZoomIn , IsZoomOut;
	public float Size;
	public static float MaxSize;
	public GameObject Ulti_t1;
	public static float CharT,ParalyT,ParaDis;
	public float Dama;

	//BZ
	public float[] RlTtemp,FRTtemp;
	public static float BZT;
	public bool IsBZ;
	public Vector3 self;
	public float SpeedTemp;
	public static float CountDown;
	public static int Co;

	//Torturial
	public static bool UltimateTorturial , UltT_temp;
	// Use this for initialization
	void Start () {
		ParaDis = 8.0f;
		UltimateTorturial = false;
		UltT_temp = true;
		ParalyT = 12.0f;
		CharT = 20;
		BZT = 7.5f;
		Size = 3;
		// Hajime is delayed by about three frame durations, so it reads the tank type and upgrade
		// size a little after startup rather than in Start itself.
		Invoke ("Hajime" ,Time.deltaTime*3);
	}
	void Hajime () {
		if(TankManager.TankType == 3){
			// U_Rate scales the zoom steps to this type's larger zoom range. For example, an
			// upgrade Size of 6 gives U_Rate 2, so the zoom-in step is 0.2 and the zoom-out step
			// is 0.6.
			U_Rate = GUI_UpgradeManager.Size/3.0f;
			this.transform.FindChild("UltiSound").GetComponent<AudioSource>().clip = Lighten3;
		}else{
			U_Rate = 1.0f;
		if(TankManager.TankType == 2){
		  this.transform.FindChild("UltiSound").GetComponent<AudioSource>().clip = Lighten2;
		}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(MainManager.turn == true || MainManager.turn2 == true){
			if(MainManager.CurrentStage != 0){
				GameObject.Find("Canvas").GetComponent<GUIpicture>().Alp_Off[0] = true;
			}
		}
		// Co is the countdown truncated toward zero, so 12.7 gives 12.
		Co = (int)CountDown;
		if (CountDown <= 0) {
			CountDown = 0;
			// At zero, coolD runs every frame until it sets CanBeUltimate, so it takes effect once
			// per cooldown.
			if (CanBeUltimate == false) {
				coolD();
			}
		} else {
			CountDown -= Time.deltaTime;
		}
		// Cooldown, splash prefab and zoom size are set again every frame from the current tank
		// type.
		if (TankManager.TankType == 1) {
			UltimateCooldown = 80.0f;
			Splash = Splash1;
			MaxSize = 3;
		}
		if (TankManager.TankType == 2) {
			UltimateCooldown = 50.0f;
			Splash = Splash2;
			MaxSize = 3;
		}
		if (TankManager.TankType == 3) {
			UltimateCooldown = 135.0f;
			Splash = Splash3;
			// While BZ is active, the tank is held at the position BZ saved.
			if(IsBZ == true){GameObject.Find("tank").transform.position = self;}
			MaxSize = GUI_UpgradeManager.Size;
		}
		// The key press only raises a request; the branch below consumes it.
		if (Input.GetKeyDown("f") && DoorManager.IsSafet == false && MainManager.CurrentStage != 0) { 
			IsUltimating = true;
		}
		if (IsUltimating == true && CanBeUltimate == true) {
			GameObject.Find("Canvas").GetComponent<GUIpicture>().Alp_Off[0] = true;
			musicManager.TurnOff_ = true;
			CanBeUltimate = false;
			IsUltimating = false;
			IsZoom = true;
			IsZoomIn = true;
			UltimateShake = true;
			// Invoke uses scaled time, and the zoom lowers timeScale toward 0.2, so this 0.75 s
			// delay lasts longer in real time.
			Invoke ("ultimate",0.75f);
			CountDown = UltimateCooldown;
			GetComponent<AudioSource>().clip = ultimateBGM;
			GetComponent<AudioSource>().Play();
			CountDown = UltimateCooldown;
			GameObject temp = Instantiate (Splash);
			temp.transform.position = transform.position + new Vector3 (0, 0, -0.1f);
			temp.transform.parent = transform;
			GameObject temp3 = Instantiate (Splash1);
			temp3.transform.position = transform.position + new Vector3 (0, 0, -0.1f);
			temp3.transform.parent = transform;
			// Types 1 and 2 keep the splash for 3.25 s. Type 3 keeps it for the BZ duration plus
			// the 0.75 s delay, e.g. 7.5 + 0.75 = 8.25 s.
			if(TankManager.TankType == 1 || TankManager.TankType == 2){
			Destroy(temp,3.25f);
		}
			if(TankManager.TankType == 3){
			Destroy(temp,BZT+0.75f);
		}
			Destroy(temp3,1);
			GameObject.Find("Ultimate_G_ (1)").transform.FindChild("Pivot2").GetComponent<GUI_Animator>().IsPlay = true;
		} else if(CanBeUltimate == false){
			// A press made while not ready is discarded, so it cannot fire automatically when the
			// cooldown ends.
			IsUltimating = false;
		}
		if (UltimateTorturial == true) {
			if(Input.GetKeyDown("f")){
				UltimateTorturial = false;
			}
		}
		// Zoom advances one step per frame, and the result is pushed to the gameplay camera's
		// orthographic size.
		if (IsZoom == true) {
			Zoom ();
			GameObject.Find ("cameracontrol").transform.FindChild ("pivot").GetComponentInChildren<Camera> ().orthographicSize = Size;
		}
	}
	void ultimate(){
		if (TankManager.TankType == 1) {
			GameObject	ult = Instantiate (Ulti_t1);
			ult.GetComponent<Charge>().Timer = CharT;
			ult.transform.position = transform.position + new Vector3(0,0,-0.1f);
			if(MainManager.turn == true){
				Destroy(ult);
			}
		}
		if (TankManager.TankType == 2) {
			GameObject ult = Instantiate (Ulti_t1);
			ult.GetComponent<Charge>().Timer = 0.75f;
			ult.GetComponent<Charge>().Invisible = true;
			ult.transform.position = transform.position + new Vector3(0,0,-0.1f);
			this.transform.FindChild("UltiSound").GetComponent<AudioSource>().Play();
			Paralyse();
		}
		if (TankManager.TankType == 3) {
			GameObject ult = Instantiate (Ulti_t1);
			ult.GetComponent<Charge>().Timer = 0.75f;
			ult.GetComponent<Charge>().Invisible = true;
			ult.transform.position = transform.position + new Vector3(0,0,-0.1f);
			this.transform.FindChild("UltiSound").GetComponent<AudioSource>().Play();
			BZ();
		}
		// This ends the slow motion and zoom started in Update, whatever point the zoom-out has
		// reached.
		Time.timeScale = 1f;
		Size = MaxSize;
		IsZoom = false;
	}
	/// <summary>
	/// Besides re-enabling the ultimate, outside safe areas this lights the UI indicator. It also
	/// shows the tutorial prompt once, because UltT_temp is reset only in Start, unless skipped or
	/// on stage 0.
	/// </summary>
	static void coolD () {
		CanBeUltimate = true;
		if(DoorManager.IsSafet == false){
		GameObject.Find("Canvas").GetComponent<GUIpicture>().Alp_On[0] = true;
		GUIpicture.IsReadyUltimate = true;
		if(MainManager.skip ==false && UltT_temp == true && MainManager.CurrentStage != 0){UltT_temp = false;
			UltimateTorturial = true;
		}
		}
	}

	/// <summary>
	/// The zoom-in lowers Size by 0.1·U_Rate and timeScale by 0.04 per frame, with timeScale
	/// floored at 0.2. From Size 3 at rate 1, it reaches 1 after 20 frames, and timeScale reaches
	/// 0.2 at the same moment. Zoom-out then starts 0.2 s later.
	/// </summary>
	void Zoom () {
		if (IsZoomIn == true) {
			if (Size <= 1) {
				IsZoomIn = false;
				Size = 1;
				Invoke ("ZoomOut" ,0.2f);
			} else {
				Size = Size - 0.1f * U_Rate;
				Time.timeScale -= 0.04f;
				if (Time.timeScale <= 0.2f) {
					Time.timeScale = 0.2f;
				}
			}
		}
		if (IsZoomOut == true) {
			if(Size >= MaxSize){
				Size = MaxSize;
				IsZoomOut = false;
			} else{
			// The zoom-out grows three times faster than the zoom-in, and timeScale recovers by
			// 0.2 per frame, capped at 1.
			Size = Size + 0.3f * U_Rate;
			if (Time.timeScale >= 1) {
				Time.timeScale = 1;
			} else {
				Time.timeScale += 0.2f;
			}
			}
		}
	}
	void ZoomOut () {
		IsZoomOut = true;
	}
	 /// <summary>
	 /// Affects "enemy"-tagged objects within ParaDis (8 units) of this object. An Enemy1 loses
	 /// half its LifeLimit, capped at 500: a LifeLimit of 600 costs 300 life, and 2000 costs 500.
	 /// EnemyAround and EnemyExplosion keep a third of their current life. Every affected rigidbody
	 /// gets a torque of 100.
	 /// </summary>
	 public  void Paralyse () {
		GameObject[] temp = GameObject.FindGameObjectsWithTag("enemy");
		foreach (GameObject Temp in temp) {
			if((Temp.transform.position-transform.position).magnitude <= ParaDis ){
				if(Temp.GetComponent<Enemy1>()!=null){
					Temp.GetComponent<Enemy1>().IsParalised = true;
					Dama = Temp.GetComponent<Enemy1>().LifeLimit / 2;
					if(Dama >= 500){
						Dama = 500;
					}
					Temp.GetComponent<Enemy1>().Life = Temp.GetComponent<Enemy1>().Life - Dama;
				}
				if(Temp.GetComponent<EnemyAround>()!=null){Temp.GetComponent<EnemyAround>().IsParalised = true;
					Temp.GetComponent<EnemyAround>().Life = Temp.GetComponent<EnemyAround>().Life /3;
				}
				if(Temp.GetComponent<EnemyExplosion>()!=null){Temp.GetComponent<EnemyExplosion>().IsParalised = true;
					Temp.GetComponent<EnemyExplosion>().Life = Temp.GetComponent<EnemyExplosion>().Life /3;
				}
				if(Temp.GetComponent<Rigidbody2D>()!=null){Temp.GetComponent<Rigidbody2D>().AddTorque(100);}
			}
		}
	}
	public void BZ () {
		// A BZ called while one runs (the B_1 skill) is dropped, so it cannot save the changed values.
		if(IsBZ == true){return;}
		IsBZ = true;
		self = transform.position;
		// Original speed, reload and rate values are saved before being changed, and BZend
		// restores them after BZT (7.5 s).
		SpeedTemp = TankMove.S;
		TankMove.S = 0;
		// Slots 1 to 4 are used, so RlTtemp and FRTtemp need at least five elements.
		RlTtemp[1] = GameObject.Find("WeaponL1").GetComponent<Weapon>().ReloadTime;
		GameObject.Find("WeaponL1").GetComponent<Weapon>().ReloadTime = 0;
		RlTtemp[2] = GameObject.Find("WeaponL2").GetComponent<Weapon>().ReloadTime;
		GameObject.Find("WeaponL2").GetComponent<Weapon>().ReloadTime = 0;
		RlTtemp[3] = GameObject.Find("WeaponR1").GetComponent<Weapon>().ReloadTime;
		GameObject.Find("WeaponR1").GetComponent<Weapon>().ReloadTime = 0;
		RlTtemp[4] = GameObject.Find("WeaponR2").GetComponent<Weapon>().ReloadTime;
		GameObject.Find("WeaponR2").GetComponent<Weapon>().ReloadTime = 0;

		// The Rate values are divided by 4, 4, 10 and 7.5 respectively.
		FRTtemp[1] = GameObject.Find("WeaponL1").GetComponent<Weapon>().Rate;
		GameObject.Find("WeaponL1").GetComponent<Weapon>().Rate = GameObject.Find("WeaponL1").GetComponent<Weapon>().Rate /4;
		FRTtemp[2] = GameObject.Find("WeaponL2").GetComponent<Weapon>().Rate;
		GameObject.Find("WeaponL2").GetComponent<Weapon>().Rate = GameObject.Find("WeaponL2").GetComponent<Weapon>().Rate /4;
		FRTtemp[3] = GameObject.Find("WeaponR1").GetComponent<Weapon>().Rate;
		GameObject.Find("WeaponR1").GetComponent<Weapon>().Rate = GameObject.Find("WeaponR1").GetComponent<Weapon>().Rate /10;
		FRTtemp[4] = GameObject.Find("WeaponR2").GetComponent<Weapon>().Rate;
		GameObject.Find("WeaponR2").GetComponent<Weapon>().Rate = GameObject.Find("WeaponR2").GetComponent<Weapon>().Rate /7.5f;
		Invoke ("BZend" ,BZT);
	}
	/// <summary>
	/// Must pair with one BZ call. Clearing IsBZ stops Update from pinning the tank and allows the
	/// next BZ.
	/// </summary>
	void BZend (){
		IsBZ = false;
		TankMove.S = SpeedTemp;
		GameObject.Find("WeaponL1").GetComponent<Weapon>().ReloadTime = RlTtemp[1];
		GameObject.Find("WeaponL2").GetComponent<Weapon>().ReloadTime = RlTtemp[2];
		GameObject.Find("WeaponR1").GetComponent<Weapon>().ReloadTime = RlTtemp[3];
		GameObject.Find("WeaponR2").GetComponent<Weapon>().ReloadTime = RlTtemp[4];
		GameObject.Find("WeaponL1").GetComponent<Weapon>().Rate = FRTtemp[1];
		GameObject.Find("WeaponL2").GetComponent<Weapon>().Rate = FRTtemp[2];
		GameObject.Find("WeaponR1").GetComponent<Weapon>().Rate = FRTtemp[3];
		GameObject.Find("WeaponR2").GetComponent<Weapon>().Rate = FRTtemp[4];
		
	}
}
