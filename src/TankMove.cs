/*
 * Drives a player tank each frame from W/A/S/D input, physics forces and trigger or collision
 * events. The trigger and collision handlers only record a pending hit in da and IsDamage. Update
 * then applies that hit once, flashes the sprite, builds up DamageTemp for a camera effect and
 * schedules the delayed death. The pickup flags GetCargo, GetSkill, GetCargoR and GetCargoL are
 * consumed in Update, which plays a sound, clears the flag at once and clears the shown name later
 * through Invoke calls made by method name. Many instance values are copied into static fields
 * every frame so other scripts can read them.
 */
using UnityEngine;
using UnityEngine.UI;

public class TankMove : MonoBehaviour
{
	/// <summary>
	/// Shared cap for Life; Start copies it into Life and Update clamps Life to it each frame, so
	/// it must be set before this component starts.
	/// </summary>
	public static float LifeLimit;//生命值

	/// <summary>
	/// When false, Update zeroes Speed whenever the body moves at 1 unit per second or faster.
	/// </summary>
	public static bool NotLimited = true;//行走限制

	public float Speed;
	public float RoatateSpeed;
	public float maxspeed;//限制其速度
	public Vector3 point;//取速度的点
	public Vector3 Velo;//瞬时速度

	public AudioClip Paral;//瘫痪音效
	public float Money;//货币
	/// <summary>
	/// Source of Speed: whenever the limit is not active, Update copies this into Speed, so a Speed
	/// value set in the inspector is overwritten.
	/// </summary>
	public static float S;//坦克速度
	public static bool IsTank;//用于判定是否是坦克
	public bool IsDamage;//是否受到伤害
	public float da = 0;//输入伤害
	/// <summary>
	/// Damage accumulator that decays by 10 per frame; above 500 it turns on the AnalogTV component
	/// of the Main Camera.
	/// </summary>
	public float DamageTemp = 0;//伤害过渡
	public bool Isdead;//判断是否死亡
	public static float L;//坦克的生命
	public static bool LightOn;//灯的开关
	public static bool IsCargoFull;//货箱是否已满
	public string GetCargoName;//获得货箱的代码
	public float GetCargoRNum;//获得货箱内容
	public static string GetCargoNamet;
	public static float GetCargoRNumt;
	public bool GetCargo;//是否获得货箱
	public AudioClip GetCG;//获得货箱音效
	public AudioClip Harm;//受伤音效

	public bool GetCargoR;//获得自动恢复武器
	public bool GetCargoL;//获得自动恢复生命
	public static bool GetCargot;
	public static bool GetCargoRt;
	public static bool GetCargoLt;
	/// <summary>
	/// Green and blue channels of the sprite tint; 0.3 during a hit flash, reset to 1 by Recolor.
	/// </summary>
	public static float col;

	public static float Moneyt;//货币，给GUI接口的值

	public static bool IsSkillFull;
	public bool GetSkill;//获得技能
	public static bool GetSkillt;
	public string GetSkillName;
	public static string GetSkillNamet;
	public int GetSkillNum;
	public static int GetSkillNumt;
	public static int probeNum = 1;

	public GameObject Trace;//轨迹
	/// <summary>
	/// Alternates each frame to choose whether pos1 or pos2 takes the current position, so the
	/// other one still holds the previous frame's position.
	/// </summary>
	public bool temp;
	public Vector3 pos1;
	public Vector3 pos2;
	public static Vector3 pos;
	public Vector3 dis;
	public static float distance;//轨迹
	public static bool IsMove;//是否可以移动

	public bool IsExploded;
	public GameObject UI;//UI
	public float Life = 1024f;
					
	/// <summary>
	/// Statics keep their values across scene loads, so Start resets the shared ones and refills
	/// Life from LifeLimit, overriding the 1024 initializer.
	/// </summary>
	void Start () 
	{
		col = 1;
		probeNum = 1;
		Life = LifeLimit;
		IsCargoFull = false;
		IsExploded = false;
		Isdead = false;
	}

	void Update () 
	{
		Moneyt = Money;
		L = Life;
		//限制生命值
		if (Life >= LifeLimit) 
		{
			Life = LifeLimit;
		}

		// Tint is (1, col, col): white normally, shifted toward red while col is 0.3.
		GetComponent<SpriteRenderer> ().color = new Color (1,col, col, 1);

		temp = !temp;
		if(temp)
		{
			pos1 = gameObject.transform.position;
		}
		else
		{
			pos2 = gameObject.transform.position;
		}
		// dis is this frame's position minus the previous frame's, with its sign flipping every
		// frame; only its XY length is used, so a move of 0.002 units passes the 0.001 check and
		// drops a trail piece offset by 0.015 on z.
		dis = pos1 - pos2;
		distance = Mathf.Sqrt (dis.x * dis.x + dis.y * dis.y);
		if(distance >= 0.001)//判断坦克是否在移动
		{
			GameObject tr = Instantiate(Trace);
			tr.transform.rotation = gameObject.transform.rotation;
			tr.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z + 0.015f);
			//坦克行走音效
			if (!transform.FindChild ("engine").FindChild ("engine (1)").GetComponent<AudioSource> ().isPlaying)
			{
				transform.FindChild ("engine").FindChild ("engine (1)").GetComponent<AudioSource> ().Play ();
			}
		}
		else
		{
			//坦克行走音效
			transform.FindChild ("engine").FindChild ("engine (1)").GetComponent<AudioSource> ().Stop ();
		}
		//坦克移动逻辑
		this.GetComponent<Rigidbody2D> ().AddForce (GetComponent<Rigidbody2D> ().velocity * 55);
		// The force uses the Speed left from the previous frame, because Speed is recomputed
		// further down in Update.
		if (Input.GetKey ("w") && IsMove) 
		{
			gameObject.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up  * 2* Speed);
			// Smoke is aimed along the tank's z rotation while W is held; releasing W disables it
			// and resets its counter i.
			gameObject.transform.GetComponentInChildren<smoke> ().angle = gameObject.transform.eulerAngles.z;
			gameObject.transform.GetComponentInChildren<smoke> ().enabled = true;
		}
		//坦克前进的音效
		if ((Input.GetKeyDown ("w") || Input.GetKeyDown ("s")) && IsMove) 
		{
			transform.FindChild ("engine").FindChild ("engine (2)").GetComponent<AudioSource> ().Play ();
		}
		if (Input.GetKeyUp ("w") && IsMove) {
			gameObject.transform.GetComponentInChildren<smoke> ().enabled = false;
			gameObject.transform.GetComponentInChildren<smoke> ().i = 0;
		}
		if (Input.GetKey ("s") && IsMove) 
		{
			gameObject.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.down * 1.5f * Speed);
			LightOn = true;
		}
		else 
		{
			LightOn = false;
		}

		// With IsTank false the hull turns only while W or S is held, and reversing mirrors the
		// turn, so S+A turns the opposite way to W+A; with IsTank true, A and D rotate on the
		// spot. Rotation is RoatateSpeed degrees per frame, so the turn rate follows the frame
		// rate.
		if (IsTank == false && IsMove) 
		{
			if (Input.GetKey ("w") && Input.GetKey ("a")) 
			{
				gameObject.transform.Rotate (Vector3.forward * RoatateSpeed);
			}

			if (Input.GetKey ("w") && Input.GetKey ("d")) 
			{
				gameObject.transform.Rotate (Vector3.back * RoatateSpeed);
			}

			if (Input.GetKey ("s") && Input.GetKey ("a")) 
			{
				gameObject.transform.Rotate (Vector3.back * RoatateSpeed);
			}

			if (Input.GetKey ("s") && Input.GetKey ("d")) 
			{
				gameObject.transform.Rotate (Vector3.forward * RoatateSpeed);
			}
		}
		else if (IsMove) 
		{
			if (Input.GetKey ("a")) 
			{
				gameObject.transform.Rotate (Vector3.forward * RoatateSpeed);
			}
			if (Input.GetKey ("d")) 
			{
				gameObject.transform.Rotate (Vector3.back * RoatateSpeed);
			}
		}

		//灯光效果
		if (Input.GetKey("a") == true)
		{
			transform.FindChild("Light").FindChild("Sphere (8)").GetComponentInChildren<MeshRenderer>().enabled=true;
			transform.FindChild("Light").FindChild("Sphere (11)").GetComponentInChildren<MeshRenderer>().enabled=true;
		}
		
		if (Input.GetKey("d") == true)
		{
			transform.FindChild("Light").FindChild("Sphere (9)").GetComponentInChildren<MeshRenderer>().enabled=true;
			transform.FindChild("Light").FindChild("Sphere (10)").GetComponentInChildren<MeshRenderer>().enabled=true;
		}
		
		if (Input.GetKeyUp("a") == true)
		{
			transform.FindChild("Light").FindChild("Sphere (8)").GetComponentInChildren<MeshRenderer>().enabled = false;
			transform.FindChild("Light").FindChild("Sphere (11)").GetComponentInChildren<MeshRenderer>().enabled = false;
		}

		if (Input.GetKeyUp("d") == true)
		{
			transform.FindChild("Light").FindChild("Sphere (9)").GetComponentInChildren<MeshRenderer>().enabled = false;
			transform.FindChild("Light").FindChild("Sphere (10)").GetComponentInChildren<MeshRenderer>().enabled = false;
		}
		
		if (LightOn == true) 
		{
			transform.FindChild ("Light").FindChild ("Sphere").GetComponentInChildren<MeshRenderer> ().enabled=true;
			transform.FindChild ("Light").FindChild ("Sphere (1)").GetComponentInChildren<MeshRenderer> ().enabled=true;
			transform.FindChild ("Light").FindChild ("Sphere (2)").GetComponentInChildren<MeshRenderer> ().enabled=true;
			transform.FindChild ("Light").FindChild ("Sphere (3)").GetComponentInChildren<MeshRenderer> ().enabled=true;
			transform.FindChild ("Light").FindChild ("Sphere (4)").GetComponentInChildren<MeshRenderer> ().enabled=true;
			transform.FindChild ("Light").FindChild ("Sphere (5)").GetComponentInChildren<MeshRenderer> ().enabled=true;
			transform.FindChild ("Light").FindChild ("Sphere (6)").GetComponentInChildren<MeshRenderer> ().enabled=true;
			transform.FindChild ("Light").FindChild ("Sphere (7)").GetComponentInChildren<MeshRenderer> ().enabled=true;
		} 
		else 
		{
			transform.FindChild ("Light").FindChild ("Sphere").GetComponentInChildren<MeshRenderer> ().enabled=false;
			transform.FindChild ("Light").FindChild ("Sphere (1)").GetComponentInChildren<MeshRenderer> ().enabled=false;
			transform.FindChild ("Light").FindChild ("Sphere (2)").GetComponentInChildren<MeshRenderer> ().enabled=false;
			transform.FindChild ("Light").FindChild ("Sphere (3)").GetComponentInChildren<MeshRenderer> ().enabled=false;
			transform.FindChild ("Light").FindChild ("Sphere (4)").GetComponentInChildren<MeshRenderer> ().enabled=false;
			transform.FindChild ("Light").FindChild ("Sphere (5)").GetComponentInChildren<MeshRenderer> ().enabled=false;
			transform.FindChild ("Light").FindChild ("Sphere (6)").GetComponentInChildren<MeshRenderer> ().enabled=false;
			transform.FindChild ("Light").FindChild ("Sphere (7)").GetComponentInChildren<MeshRenderer> ().enabled=false;
		}

		//瞬时速度
		point = transform.InverseTransformPoint (new Vector3 (0, 0, 0));
		Velo = (Vector3)gameObject.GetComponent<Rigidbody2D>().GetPointVelocity (point);

		//速度限制
		if(gameObject.GetComponent<Rigidbody2D>().velocity.magnitude >= 1 && NotLimited == false)
		{
			Speed = 0;
		}
		else
		{
			Speed=S;
		}

		//受伤
		if(IsDamage)
		{
			FireShake.EnemyEff = true;
			col = 0.3f;
			Invoke ("Recolor", 0.8f);
			Life = Life - da;
			DamageTemp = DamageTemp + da;
			Instantiate(UI);
			IsDamage = false;
		}
		// Decay is per frame: a single hit of 800 keeps DamageTemp above 500 for 29 frames (800
		// minus 10 per frame), after which the AnalogTV component is disabled again.
		DamageTemp = DamageTemp - 10;
		if(DamageTemp<=0)
		{
			DamageTemp = 0;
		}
		//UI上雪花出现
		if(DamageTemp>500)
		{
			(GameObject.Find("Main Camera").GetComponent("AnalogTV") as MonoBehaviour).enabled = true;
		}
		else
		{
			(GameObject.Find("Main Camera").GetComponent("AnalogTV") as MonoBehaviour).enabled = false;
		}
		//坦克死亡判定
		if(Life<=0&&Isdead==false)
		{
			Isdead = true;
			Invoke("Die",0.4f);
		}

		// The static copies are written before the flags are consumed, so they read true only on
		// the pickup frame; the names stay readable until CarGE or SkEGE clears them 1.5 s later.
		GetCargoNamet = GetCargoName;
		GetCargot = GetCargo;
		if(GetCargo)
		{
			//货箱音效
			GetComponent<AudioSource>().clip = GetCG;
			GetComponent<AudioSource>().Play();
			//提示获得物品
			CarE ();
			Invoke ("CarGE",1.5f);
		}
		//获得技能提示
		GetSkillNamet = GetSkillName;
		GetSkillt = GetSkill;
		GetSkillNumt = GetSkillNum;
		if(GetSkill)
		{
			//货箱音效
			GetComponent<AudioSource>().clip = GetCG;
			GetComponent<AudioSource>().Play();
			//技能计数
			SkE();
			Invoke ("SkEGE",1.5f);
		}

		GetCargoRNumt = GetCargoRNum;
		GetCargoRt = GetCargoR;
		if(GetCargoRt)
		{
			//货箱音效
			GetComponent<AudioSource>().clip = GetCG;
			GetComponent<AudioSource>().Play();
			//开启自动恢复
			GUImain.A = "GetArmor";
			// Sets Wt on the four weapons found by name; if any of them is missing,
			// GameObject.Find returns null and the GetComponent call throws, ending the rest of
			// this Update.
			GameObject.Find("WeaponL1").GetComponent<Weapon>().Wt = true;
			GameObject.Find("WeaponL2").GetComponent<Weapon>().Wt = true;
			GameObject.Find("WeaponR1").GetComponent<Weapon>().Wt = true;
			GameObject.Find("WeaponR2").GetComponent<Weapon>().Wt = true;
			Invoke ("CarGRE",1.5f);
			GetCargoR = false;
		}
		GetCargoLt = GetCargoL;
		if(GetCargoLt)
		{
			//货箱音效
			GetComponent<AudioSource>().clip = GetCG;
			GetComponent<AudioSource>().Play();
			//恢复生命
			Life = Life + (int)Random.Range (LifeLimit/4,LifeLimit/2);
			GUImain.A = "GetLife";
			// GetCargoL is cleared in the same frame, so one pickup heals once.
			CarLE ();
			Invoke ("CarGRE",1.5f);
		}
	}
	//获得货箱计数控制
	public void CarE()
	{
		GetCargo = false;
	}
	/// <summary>
	/// Called by name through Invoke 1.5 s after a crate pickup, so renaming it breaks that call
	/// without a compile error.
	/// </summary>
	public void CarGE()
	{
		GetCargoName = string.Empty;
	}
	/// <summary>
	/// Shared by both the GetCargoR and GetCargoL paths to clear the GUImain message after 1.5 s.
	/// </summary>
	public void CarGRE()
	{
		GUImain.A = string.Empty;
	}
	public void CarLE()
	{
		GetCargoL = false;
	}

	public void SkE()
	{
		GetSkill = false;
	}
	public void SkEGE()
	{
		// Runs 1.5 s after a skill pickup, so GetSkillNamet and GetSkillNumt keep the name and
		// count for that long.
		GetSkillName = string.Empty;
		GetSkillNum = 0;
	}
	//判断死亡
	public void Die()
	{
		// Only raises the DeadManager flag; this method does nothing else to the tank.
		DeadManager.IsDead = true;
	}
	//受到伤害中：触发器被动
	void OnTriggerEnter2D(Collider2D other)
	{
		// A bulletE hit counts only when Charge's Isdead is true and Charge3's IsNotHarm is false;
		// the hurt sound is skipped for IsFire bullets because the next branch plays it.
		if(other.gameObject.tag=="bulletE"&&transform.FindChild("Charge").GetComponent<Charge>().Isdead==true&&transform.FindChild ("Charge3").GetComponent<Charge> ().IsNotHarm == false)//不是频率炸弹
		{
			da = other.gameObject.GetComponent<BulletEnemy>().Da;
			if(other.gameObject.GetComponent<BulletEnemy>().IsFire==false)
			{
				//受伤音效
				GetComponent<AudioSource>().clip = Harm;
				GetComponent<AudioSource>().Play();
			}
			IsDamage = true;
		}
		// For IsFire bullets the same Charge checks decide. If either one protects, IsDamage is
		// cleared, which also drops a hit recorded earlier in the same frame; otherwise both
		// branches run and the sound plays once.
		if(other.gameObject.tag=="bulletE"&&other.gameObject.GetComponent<BulletEnemy>().IsFire==true)　//是频率炸弹
		{
			da = other.gameObject.GetComponent<BulletEnemy>().Da;
			if(transform.FindChild("Charge").GetComponent<Charge>().Isdead == false || transform.FindChild ("Charge3").GetComponent<Charge> ().IsNotHarm == true)
			{
				IsDamage = false;
			}
			else
			{
				//受伤音效
				GetComponent<AudioSource>().clip = Harm;
				GetComponent<AudioSource>().Play();
				IsDamage = true;
			}
		}
	}
	//被撞效果
	void OnCollisionEnter2D(Collision2D other)
	{
		// Same rule as the first trigger branch, for bullets that collide instead of overlapping.
		if(other.gameObject.tag == "bulletE"&&transform.FindChild("Charge").GetComponent<Charge>().Isdead==true&&transform.FindChild ("Charge3").GetComponent<Charge> ().IsNotHarm == false)//不是频率炸弹
		{
			da = other.gameObject.GetComponent<BulletEnemy>().Da;
			if(other.gameObject.GetComponent<BulletEnemy>().IsFire==false)
			{
				//受伤音效
				GetComponent<AudioSource>().clip = Harm;
				GetComponent<AudioSource>().Play();
			}
			IsDamage = true;
		}

		//电瘫
		if (other.gameObject.tag == "enemy" && GameObject.Find ("MainManager").GetComponent<TankManager> ().Vel >= 3 && TankManager.TankType == 2) 
		{
			if(Random.Range(0.1f,5.1f)-GameObject.Find("MainManager").GetComponent<TankManager>().Vel<=0)
			{
				//受伤音效
				GetComponent<AudioSource>().clip = Paral;
				GetComponent<AudioSource>().Play();
				
				// Each enemy script present loses 15 Life and is paralysed; a successful roll
				// spins the body with torque 100, a failed one with 30.
				if(other.gameObject.GetComponent<Enemy1>()!=null)
				{
					other.gameObject.GetComponent<Enemy1>().IsParalised = true;
					other.gameObject.GetComponent<Enemy1>().Life = other.gameObject.GetComponent<Enemy1>().Life-15;
				}
				if(other.gameObject.GetComponent<EnemyAround>()!=null)
				{
					other.gameObject.GetComponent<EnemyAround>().IsParalised = true;
					other.gameObject.GetComponent<EnemyAround>().Life = other.gameObject.GetComponent<EnemyAround>().Life-15;
				}
				if(other.gameObject.GetComponent<EnemyExplosion>()!=null)
				{
					other.gameObject.GetComponent<EnemyExplosion>().IsParalised = true;
					other.gameObject.GetComponent<EnemyExplosion>().Life =  other.gameObject.GetComponent<EnemyExplosion>().Life-15;

				}
				if(other.gameObject.GetComponent<Rigidbody2D>()!=null)
				{
					other.gameObject.GetComponent<Rigidbody2D>().AddTorque(100);
				}
			}
			else
			{
				if(other.gameObject.GetComponent<Rigidbody2D>()!=null)
				{
					other.gameObject.GetComponent<Rigidbody2D>().AddTorque(30);
				}
			}
		}
	}
	//受到爆炸伤害
	void OnTriggerExit2D(Collider2D other)
	{

		// Damage is taken when leaving an Explosion trigger, and IsExploded blocks further
		// explosion damage for 2 s until ExplEnd resets it.
		if(other.gameObject.tag == "Explosion" && IsExploded == false)
		{
			IsExploded = true;
			Invoke("ExplEnd",2);
			da = other.gameObject.GetComponent<Explosion>().Da;
			if(transform.FindChild("Charge").GetComponent<Charge>().Isdead==false|| transform.FindChild ("Charge3").GetComponent<Charge> ().IsNotHarm == true)
			{
				// A protected tank takes a third, truncated to an integer: da 100 becomes 33.
				da = (int)(da/3);
			}
			IsDamage = true;
		}
	}
	void ExplEnd()
	{
		IsExploded = false;
	}
	//射击房间触发效果
	void OnTriggerStay2D(Collider2D other)
	{
		// While inside a roommanager trigger, FireShake.EnemyEff follows the room's IsActive on
		// every physics step.
		if(other.gameObject.tag=="roommanager")
		{
			if(other.gameObject.GetComponent<RoomManager>().IsActive==true)
			{
				FireShake.EnemyEff = true;
			}
			else
			{
				FireShake.EnemyEff = false;
			}
		}
	}
	/// <summary>
	/// Invoked 0.8 s after a hit; a second hit within that time schedules another call, so the
	/// earlier call ends the flash for both hits.
	/// </summary>
	void Recolor()
	{
		col = 1;
		FireShake.EnemyEff = false;
	}
}
