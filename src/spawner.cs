/*
 * Runs a spawner object that jitters in place, spends a resource budget on pooled enemies on a
 * timer, takes bullet damage, and on death leaves explosions, cargo, debris and money. Start sets
 * the timers, finds the range of enabled enemy indices in Hi and spawns a first wave. Update
 * counts RF down and calls born when it reaches zero, applies the damage that the collision
 * handlers add to da, and schedules Die once Life reaches zero.
 */
using UnityEngine;
using UnityEngine.UI; 

public class spawner : MonoBehaviour
{
	public bool IsActive = true;

	public bool [] Hi;

	public bool IsUn;
	public bool HaveShield;
	public bool IsStatic=false;
	
	public float Life;

	public float respawnT;
	public float respawnTt;

	public float resource;
	public float resourcet;
	public int Min;
	public int Max;
	public GameObject[] GamePrefab;
	
	public bool IsDamage;
	public bool IsDamagetemp;
	public bool Isdead;	

	public GameObject explode;
	public GameObject explode2;

	public float resourceE;

	public int Num;
	public float RF;
	public float angle;
	public bool temp=false;
	public float da;
	public float C;
	public float Ct;

	public float i;

	public GameObject Debries;
	public bool DontDebries=false;
	
	public GameObject Cargo;	
	
	float bobStep;
	
	public static bool shake=false;

	public float MoneyNum;
	public GameObject Money;

	void Start()
	{
		respawnTt=respawnT;
		resourcet=resource;
		// Start reads Hi[0] through Hi[16], so Hi needs at least 17 entries. Since Hi[0] is set
		// true here, the descending loop below always leaves Min at 0, while Max becomes the
		// highest index whose flag is true.
		Hi[1]=true;
		Hi[0]=true;
		RF=respawnT;
		born();
		Num=1;
		C=Life;
		Isdead=true;

		
		for(int i=16;i>=0;i--)
		{
			if(Hi[i])
			{
				Min=i;
			}
		}	
		for(int i=0;i<=16;i++)
		{
			if(Hi[i])
			{
				Max=i;
			}
		}	
		
		bobStep=0.0001f;
	
	
	
		Invoke("Hajime",0.2f);
	}


	void Hajime()
	{
		
	}
		
	void Update ()
	{
		// The sign flips every frame, so the object moves up and down by 0.0001 on alternate
		// frames.
		bobStep=-bobStep;
		transform.position= new Vector3(transform.position.x,transform.position.y+bobStep,transform.position.z);
		if(campass.ShutDownSpawner==false)
		{
			IsActive=true;
		}else{IsActive=false;}

		if(IsUn)
		{
			Life=C;
		}
		// At half health Ct is 0.5 and its square root is about 0.71, so the tint below is about
		// (0.85, 0.71, 0.71). At full health it is white.
		Ct = Life/C;
		if(Ct<0){Ct=0;}
		
		
		
		if(IsDamagetemp)
		{
			if(!IsUn)
			{
				transform.GetComponent<SpriteRenderer>().color = new Color( 1,0, 0,1);
			}
		}else{
			transform.GetComponent<SpriteRenderer>().color = new Color(0.5f+Mathf.Sqrt(Ct)*0.5f,Mathf.Sqrt(Ct),Mathf.Sqrt(Ct), 1);
		}

		if(IsActive)
		{
			if(RF<=0)
			{ if(EnemyManager.resouceRate!=0)

				{
					// The spawn rate shortens the interval and raises the budget by its square
					// root. For example, a rate of 4 gives a quarter of respawnTt and twice
					// resourcet.
					RF=respawnTt/EnemyManager.resouceRate;
					resource=resourcet*Mathf.Sqrt(EnemyManager.resouceRate);
				}else
				{
					RF=respawnTt;
				}
				born();
			}
			RF=RF-Time.deltaTime;
		}
		
		if(IsDamage)
		{
			IsDamagetemp=true;
			// The red flash set by IsDamagetemp is cleared by cancle after about ten frames of
			// time.
			Invoke("cancle",Time.deltaTime*10);
			Life=Life-da;
			da=0;
			IsDamage=false;
		}
		
		
		if(Life<=0)
		{
			
			// Isdead turns false once the explosion is made, so Die is scheduled only once.
			if(Isdead)
			{
				Invoke("Die",1.1f);
				GameObject explodetemp=Instantiate(explode);
				explodetemp.transform.position=transform.position;
				Isdead=false;
			}	
		}

		if(Life<=100)
		{
			// Once Life is at or below 100, it also drops by one every frame.
			Life=Life-1;
		}

	}

	void born()
	{

		i=0;
		// Each pass prices the current Num through EnemyNum. If the price would overshoot
		// resource+3, i is lowered here and raised again at the end of the pass, so nothing is
		// spent. For example, with resource 10 and i at 9, a price of 25 is skipped.
		while(i<resource)
		{
			temp=false;
			EnemyNum();
			if(EnemyManager.TimesUp)
			{
				Num=0;
			}


			if(resourceE!=0)
			{
				if(i+resourceE>resource+3)
				{
					i=i-resourceE;
					temp=false;
				}else{temp=true;}


				if(temp)
				{
					if(EnemyManager.EneNum<=EnemyManager.EneNum_Max&&Num!=1||EnemyManager.Ene1Num<=EnemyManager.Ene1Num_Max&&Num==1)
					{
						if(Num==1){EnemyManager.Ene1Num++;}
						else
						{EnemyManager.EneNum++;}


						GameObject GamePrefabTemp=GameObject.Find("PoolItem").GetComponent<PoolItem>().GetPool(GamePrefab[Num],transform.position);
						if(GamePrefabTemp.GetComponent<poolEnemy>()!=null)
						{	
							GamePrefabTemp.GetComponent<poolEnemy>().ThisBorn=true;
						}
						angle=Random.Range(-180,180);
						GamePrefabTemp.transform.position=transform.position;
						GamePrefabTemp.transform.eulerAngles=new Vector3(0,0,angle);
						if(IsUn)
						{	
							GamePrefabTemp.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.down * Random.Range(200,400));
						}
						else
						{

							GamePrefabTemp.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.down * Random.Range(800,2400)); 
						}
					}
				}
			}

			// Types alternate: after any other type Num goes back to 1, and after type 1 it is
			// drawn from Min to Max inclusive.
			if(Num!=1)
			{
				Num=1;
			}else{
				Num=Random.Range(Min,Max+1);
			}
			i=i+resourceE;
		}

	}
	void cancle()
	{
		IsDamagetemp=false;
	}

	void EnemyNum()
	{
		if(Num==0)
		{
			resourceE=0.5f;
		}

		if(Num==1&&Hi[1])
		{
			resourceE=1;
		}
		else if(Num==2&&Hi[2])
		{
			resourceE=3;
		}
		else if(Num==3&&Hi[3])
		{
			resourceE=7;
		}
		else if(Num==4&&Hi[4])
		{
			resourceE=9;
		}
		else if(Num==5&&Hi[5])
		{
			resourceE=8;
		}
		else if(Num==6&&Hi[6])
		{
			resourceE=8;
		}
		else if(Num==7&&Hi[7])
		{
			resourceE=10;
		}
		else if(Num==8&&Hi[8])
		{
			resourceE=7;
		}
		else if(Num==9&&Hi[9])
		{
			resourceE=7;
		}
		else if(Num==10&&Hi[10])
		{
			resourceE=10;
		}
		else if(Num==11&&Hi[11])
		{
			resourceE=10;
		}
		else if(Num==12&&Hi[12])
		{
			resourceE=12;
		}
		else if(Num==13&&Hi[13])
		{
			resourceE=18;
		}
		else if(Num==14&&Hi[14])
		{
			resourceE=25;
		}
		else if(Num==15&&Hi[15])
		{
			resourceE=10;
		}	
		else if(Num==16&&Hi[16])
		{
			resourceE=8;
		}
		else
		{
			resourceE=0;
		}
	}

	void OnCollisionEnter2D (Collision2D other)
	{
		
		if(other.gameObject.tag=="bullet"&&other.gameObject.GetComponent<Bullet>()!=null)
		{
			
			da=da+other.gameObject.GetComponent<Bullet>().Da;
			IsDamage=true;
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag=="bullet")
		{
			// A shield blocks only trigger hits. Collision hits in OnCollisionEnter2D always add
			// the full Da.
			if(other.gameObject.GetComponent<Bullet>()!=null&& !HaveShield)
			{

				if(other.gameObject.GetComponent<Bullet>().IsSource)
				{
					da=da+other.gameObject.GetComponent<Bullet>().Da/4.5f;
				}
				else
				{
				
					da=da+other.gameObject.GetComponent<Bullet>().Da/3.5f;
				}
				IsDamage=true;
			}
		}
		
	}

	public void Die()
	{
		FireShake.shakeT=true;
		shake=true;

		GameObject explodetemp1=Instantiate(explode2);
		explodetemp1.transform.position=transform.position;
		if(!DontDebries)
		{
			GameObject Cargotemp=Instantiate(Cargo);
			Cargotemp.transform.position=transform.position;
			DebriesBorn();
		}	

		EnemyManager.HiveNum--;
		// Destroy takes effect at the end of the frame, so MoneyBorn can still use this position.
		Destroy(gameObject);
		if(Money!=null)
		{MoneyBorn();}
	}


	void DebriesBorn()
	{
		for(int i=1;i<8;i++)
		{
		GameObject DebriesTemp=Instantiate(Debries);
		DebriesTemp.transform.position=transform.position;	
		}
	}
	void MoneyBorn()
	{
		// The integer Random.Range(-1,1) gives -1 or 0. A MoneyNum of 5 therefore becomes 4 or 5,
		// and the loop then spawns 3 or 4 coins.
		MoneyNum=MoneyNum+Random.Range(-1,1);

		for(int i=1;i<MoneyNum;i++)
		{
			GameObject MoneyTemp=Instantiate(Money);
			angle=Random.Range(-180,180);
			MoneyTemp.transform.eulerAngles=new Vector3(0,0,angle);
			MoneyTemp.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up*10);
			MoneyTemp.transform.position=transform.position;	
		}
	}
}
