/*
 * Controls one enemy: it tracks the nearest object tagged "play" and acts by its planar distance.
 * Beyond Range it moves forward in impulses every Rate seconds, and under RangeMin it moves
 * backward. Between the two it turns to face the target and fires ShotNum projectiles every RateF
 * seconds. Hits add to da, which Update takes off Life. At zero life, an explosion animation plays
 * and Die runs 0.6 s later: it spawns clones, the explosion, debris and coins, returns the enemy
 * to the pool or destroys it, and updates the counters in EnemyManager and GameOver. Update also
 * handles paralysis, fading out while hidden, the health tint and the range light.
 */
using UnityEngine;

public class Enemy1 : MonoBehaviour {
	public float Life;
    public float LifeLimit;
	public float accuracy ;
	public float Espeed ;
	public float Rate;
    /// <summary>
    /// The firing interval. RaTimerF counts it down in the firing band, and Rate and RaTimer do the
    /// same for movement impulses.
    /// </summary>
    public float RateF;
    public float Range;
    public float RangeMin;
	public GameObject projectile;
    public GameObject Expl;
    public float FR;
    public int ShotNum;
    public float MoneyNum;
    public GameObject Money;
    public float cloneNum;
    public GameObject cloneP;
    public bool IsHide;
    public float Time;
    public bool _state;
    public float AlphaValue;

	public float RaTimer;
	public float RaTimerF;
	public bool addforce;
	public float angle;
	public float Ac;
	public bool Isdead;

    public bool IsDamage;
    public bool IsDamagetemp;
    public float da;

	public GameObject Player;
	public GameObject ClosestTarget;

	public float distance;

    public bool LightOn;
    /// <summary>
    /// Life at Start. Ct is the current fraction of it, used for the tint.
    /// </summary>
    public float C;
    public float Ct;

    public AudioClip DieSound1;
    public AudioClip DieSound2;
    public AudioClip DieSound3;
    public bool DieTemp;


    public GameObject Debries;
    public bool DontDebries;
    public bool IsUn;

    public bool IsMissile;
    public bool IsFire;

    public bool IsParalised;
    public bool CannotBePara;
    public bool CanBeParalised;
    /// <summary>
    /// Estemp and RateT hold the speed and firing interval from before paralysis, so ReS can
    /// restore them.
    /// </summary>
    public float Estemp;
    public float RateT;
    public GameObject paraLy;

    public bool ISCannon;

    /// <summary>
    /// True from a shot until half of RateF has passed. It freezes the rotation so the enemy holds
    /// its aim after firing.
    /// </summary>
    bool Hardstraight;


	// Use this for initialization
	void Start ()
    {
        CanBeParalised = true;
        AlphaValue = 1;
        // The first shot waits a full RateF after spawning.
        RaTimerF = RateF;
        C = Life;
        // LifeLimit caps healing in Update at the starting Life.
        LifeLimit = Life;

        // The integer range (1, 4) gives 1 to 3, so each death clip is equally likely. The clip is
        // later copied onto the explosion in Die.
        int RandomVoice = Random.Range(1, 4);
        if (RandomVoice == 1)
        {
            GetComponent<AudioSource>().clip = DieSound1;
        }
        if (RandomVoice == 2)
        {
            GetComponent<AudioSource>().clip = DieSound2;
        }
        if (RandomVoice == 3)
        {
            GetComponent<AudioSource>().clip = DieSound3;
        }
    }

    void ReS()
    {
        Espeed = Estemp;
        RateF = RateT;
        CanBeParalised = true;
    }
	
	// Update is called once per frame
	void Update ()
    {

        // Paralysis sets speed to zero and makes the next shot wait UltimateManager.ParalyT,
        // restarting the timer. CanBeParalised stays false until ReS runs after the same time, so
        // paralysis does not stack. Cannons and enemies with CannotBePara ignore it.
        if (IsParalised && CanBeParalised && CannotBePara==false&&ISCannon==false)
        {
            Estemp = Espeed;
            RateT = RateF;
            IsParalised = false;
            CanBeParalised = false;
            Espeed = 0;
            RateF = UltimateManager.ParalyT;
            RaTimerF = RateF;
            Invoke("ReS", UltimateManager.ParalyT);
            GameObject para = Instantiate(paraLy);
            para.transform.position = transform.position + new Vector3(0, 0, -0.1f);
            para.transform.parent = transform;
            Destroy(para, UltimateManager.ParalyT);
        }

        if (IsHide == false)
        {
            // Once _state is set, nothing here clears it. So after the first 0.2 s, AlphaValue
            // moves by 0.1 every frame, clamped to 0–1.2.
            Time += UnityEngine.Time.deltaTime;
            if (Time > 0.2f)
            {
                _state = true;


                Time = 0;
            }
            if (_state == true)
            {
                AlphaValue += 0.1f;
            }
            if (AlphaValue >= 1.2f)
            {
                AlphaValue = 1.2f;
            }
        }
        else
        {
            Time += UnityEngine.Time.deltaTime;
            if (Time > 0.2f)
            {
                _state = true;
                Time = 0;

            }
            if (_state == true)
            {
                AlphaValue -= 0.1f;
            }
            if (AlphaValue <= 0)
            {
                AlphaValue = 0;
            }
        }

        // The tint uses the square root of the life fraction. At a quarter of life, the root is
        // 0.5 and the color is (0.75, 0.5, 0.5). A full-health enemy is white, a dying one dark
        // red, and the damage flash is pure red.
        Ct = Life / C;

        if (Ct < 0)
        {
            Ct = 0;
        }

        if (IsDamagetemp == true)
        {
            transform.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
        }
        else
        {
            transform.GetComponent<SpriteRenderer>().color =
                   new Color(0.5f + Mathf.Sqrt(Ct) * 0.5f, Mathf.Sqrt(Ct), Mathf.Sqrt(Ct), 1);
        }



        // The four sphere renderers light up only while LightOn is true, which is in the firing
        // band between RangeMin and Range.
        if (LightOn == true)
        {
            transform.FindChild("Light").FindChild("Sphere").GetComponentInChildren<MeshRenderer>().enabled = true;
            transform.FindChild("Light").FindChild("Sphere (1)").GetComponentInChildren<MeshRenderer>().enabled = true;
            transform.FindChild("Light").FindChild("Sphere (2)").GetComponentInChildren<MeshRenderer>().enabled = true;
            transform.FindChild("Light").FindChild("Sphere (3)").GetComponentInChildren<MeshRenderer>().enabled = true;
        }
        else
        {
            transform.FindChild("Light").FindChild("Sphere").GetComponentInChildren<MeshRenderer>().enabled = false;
            transform.FindChild("Light").FindChild("Sphere (1)").GetComponentInChildren<MeshRenderer>().enabled = false;
            transform.FindChild("Light").FindChild("Sphere (2)").GetComponentInChildren<MeshRenderer>().enabled = false;
            transform.FindChild("Light").FindChild("Sphere (3)").GetComponentInChildren<MeshRenderer>().enabled = false;
        }

		FindClosestTarget();
		// If no object is tagged "play", FindClosestTarget leaves the previous target in place.
		Player = ClosestTarget;
		
		Vector3 diff1 = Player.transform.position - gameObject.transform.position;
		// The distance is measured in x and y only, so depth does not affect which band applies.
		distance = Mathf.Sqrt(diff1.x*diff1.x+diff1.y*diff1.y);

		if(distance>=Range)//プレイ距離が立ち止まる距離外に出た場合
		{
            LightOn = false;
			if(RaTimer<=0)
			{
				RaTimer=Rate;
	            // Atan gives -90° to 90°, so 180 is added when the target is to the left.
	            // Subtracting 90 from the rotation makes the local up axis point at the target.
	            // Missile and fire enemies skip the random Ac error.
	            angle=Mathf.Atan(diff1.y/diff1.x)/3.1415926f*180;
	            if(diff1.x<0)
	            {
	                angle=180+angle;
	            }
				Ac =Random.Range(-accuracy,accuracy);
                if (IsMissile == true || IsFire == true)
                {
                    gameObject.transform.eulerAngles = new Vector3(0, 0, angle - 90);
                }
                else
                {
                    gameObject.transform.eulerAngles = new Vector3(0, 0, angle - 90 + Ac);
                }
	            if(this.GetComponent<Rigidbody2D>()!=null)
	            {
	                // One impulse of Espeed along the facing per Rate seconds, so movement is in
	                // steps, not steady. An enemy without a Rigidbody2D only turns.
	                GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up*Espeed);
	            }
	        }
			RaTimer-=UnityEngine.Time.deltaTime;
		}

		else if (distance < RangeMin)
		{
            LightOn = false;
            if (RaTimer <= 0)
            {
                RaTimer = Rate;
                angle = Mathf.Atan(diff1.y / diff1.x) / 3.1415926f * 180;
                if (diff1.x < 0)
                {
                    angle = 180 + angle;
                }
                Ac = Random.Range(-accuracy, accuracy);
                if (IsMissile == true || IsFire == true)
                {
                    gameObject.transform.eulerAngles = new Vector3(0, 0, angle - 90);
                }
                else
                {
                    gameObject.transform.eulerAngles = new Vector3(0, 0, angle - 90 + Ac);
                }
                if (this.GetComponent<Rigidbody2D>() != null)
                {
                    // The same impulse, reversed, moves the enemy away from a target that is
                    // closer than RangeMin.
                    GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up * -Espeed);
                }
            }
            RaTimer -= UnityEngine.Time.deltaTime;
		}

		else
		{
            LightOn = true;
            //light
            angle=Mathf.Atan(diff1.y/diff1.x)/3.1415926f*180;
            if(diff1.x<0)
            {
                angle=180+angle;
            }
            if (Hardstraight == false)
            {
                gameObject.transform.eulerAngles = new Vector3(0, 0, angle - 90);
            }
            // With RateF 2, the enemy fires when the timer hits 0 and keeps that heading until 1 s
            // is left on the timer.
            if (RaTimerF <= RateF / 2) 
            {

                Hardstraight = false;
            }

			if(RaTimerF<=0)
			{
                Hardstraight = true;
				RaTimerF=RateF;
                for (int i = 0; i < ShotNum; i++)
                {
                    GameObject Attack;

                    if (IsMissile == false)
                    {
                        // Non-missile shots come from the PoolItem pool, and Hajime re-initialises
                        // the reused BulletEnemy. Missiles are new instances each time.
                        Attack = GameObject.Find("PoolItem").GetComponent<PoolItem>().GetPool(projectile, transform.position);
                        Attack.GetComponent<BulletEnemy>().Hajime();
                    }
                    else
                    {
                        Attack = Instantiate(projectile);
                        Attack.transform.position = transform.position;

                    }

                    // The integer Random.Range(-ShotNum, ShotNum) gives -ShotNum to ShotNum-1.
                    // With ShotNum 3 and FR 100, a shot is off by -3° to 2° and gets a force of 55
                    // to 130.
                    Attack.transform.eulerAngles = new Vector3(0, 0, angle - 90 + Random.Range(-ShotNum, ShotNum));
                    if (IsMissile == false)
                    {
                        Attack.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up * (FR + 15 * Random.Range(-ShotNum, ShotNum)));
                    }
                    else
                    {
                        // Missile prefabs are pushed along their local down axis, not their up
                        // axis.
                        Attack.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.down * FR);

                    }



                }
            }
			RaTimerF-=UnityEngine.Time.deltaTime;
		}

        if(IsDamage)
        {
            // da holds all hits from the frame, so several bullets in one frame come off together.
            // The red flash is cleared after about ten frames at the current frame time.
            Life = Life - da;
            da = 0;
            IsDamage = false;
            IsDamagetemp = true;

            Invoke("cancle",10*UnityEngine.Time.deltaTime);
        }

        if (Life<=0&&IsUn==false)
        {
            // DieTemp lets only one death be scheduled. The 0.6 s delay lets the explosion
            // animation play on the ExplodeEnemy1 child first.
            if (DieTemp==false)
            {
                DieTemp = true;
                Invoke("Die", 0.6f);
                transform.FindChild("ExplodeEnemy1").FindChild("pivot").GetComponent<tk2dSpriteAnimator>().Play("ExplosionEnemy1");
            }
        }

        if (Life >= LifeLimit)
        {
            Life = LifeLimit;
        }

        // While MainManager.turn is set, Life is forced below zero and DieTemp cleared, so the
        // death path runs on the next frame.
        if (MainManager.turn == true)
        {
            Life = -1;
            DieTemp = false;
        }


	}

    void cancle()
    {
        IsDamagetemp = false;
    }

	public void Die()
	{
		Isdead=true;
		// Each spawned clone comes from the pool, is marked ThisBorn, and adds one to an enemy
		// counter, so EnemyManager tallies it before this enemy is taken off.
		for(int i=0;i<cloneNum;i++)
		{
            GameObject clone;

            clone = GameObject.Find("PoolItem").GetComponent<PoolItem>().GetPool(cloneP, transform.position);

			if(clone.GetComponent<poolEnemy>()!=null)
			{
				clone.GetComponent<poolEnemy>().ThisBorn=true;
			}
            if (this.gameObject.name == "Enemy11(Clone)")
            {
                EnemyManager.Ene1Num++;
            }
            else
            {
                EnemyManager.EneNum++;
            }
			clone.transform.position = transform.position;

		}



        GameObject Explode = Instantiate(Expl);
        Explode.transform.position = new Vector3(transform.position.x, transform.position.y -0.05f, transform.position.z);
        // The explosion copies the enemy's scale only while Espeed is nonzero. A paralysed enemy,
        // with speed zero, gets the prefab's own scale.
        if (Espeed != 0)
        {
            Explode.transform.localScale = transform.transform.localScale;
        }
        Explode.GetComponent<AudioSource>().clip = GetComponent<AudioSource>().clip;

        Explode.GetComponent<AudioSource>().Play();

        if (Expl.name == "ExplodeEnemy1")
        {
            Explode.transform.FindChild("pivot").GetComponent<tk2dSpriteAnimator>().PlayFromFrame(15);
        }

        Explode.transform.FindChild("pivot").GetComponent<tk2dSpriteAnimator>().Play("ExplosionEnemy1");

        Isdead = false;
        if (DontDebries == false)
        {
            DebriesBorn();
        }
        MoneyBorn();
        // Cannons are destroyed, and every other enemy is flagged for its poolEnemy to recycle.
        if (ISCannon == false)
        {
            GetComponent<poolEnemy>().ThisDie = true;
        }
        else
        {
            Destroy(this.gameObject);
        }


        if (this.gameObject.name == "Enemy1(Clone)")
        {
            EnemyManager.Ene1Num--;
        }
        else
        {
            EnemyManager.EneNum--;
        }


        GameOver.EnemyKill++;


	}

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "bullet")
        {
            if (other.gameObject.GetComponent<bulletProbe>() == null)
            {
                // A bullet that carries bulletProbe is read for damage there, and any other bullet
                // through Bullet. The same logic runs for triggers below.
                da += other.gameObject.GetComponent<Bullet>().Da;
            }
            else//Probe
            {
                da += other.gameObject.GetComponent<bulletProbe>().Da;
            }
            IsDamage = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
         // Explosions add their damage when their trigger leaves this enemy, and only while Espeed
         // is nonzero, so an enemy paralysed to zero speed takes no blast damage.
         if (other.gameObject.tag == "Explosion" && Espeed != 0)
         {
             da += other.gameObject.GetComponent<Explosion>().Da;
             IsDamage = true;
         }
    }

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag == "bullet")
        {
            if (other.gameObject.GetComponent<bulletProbe>() == null)
            {
                da += other.gameObject.GetComponent<Bullet>().Da;
            }
            else//Probe
            {
                da += other.gameObject.GetComponent<bulletProbe>().Da;
            }
            IsDamage = true;
        }
    }


	void MoneyBorn()
	{
		// Integer Random.Range(-1, 1) gives -1 or 0, so coins never increase; weak enemies lose 0
		// to 3 more. The count is a local copy, so a pooled enemy starts from its own MoneyNum
		// again at its next death.
		float MoneyNum=this.MoneyNum+Random.Range(-1,1);
        if (LifeLimit <= 50)
        {
            MoneyNum = MoneyNum + Random.Range(-3, 1);
        }

		// One coin drops in place, and larger counts fling MoneyNum - 1 coins in random directions
		// with force 10. MoneyNum 4 gives three coins, and 0 or less gives none.
		if(MoneyNum==1)
		{
			GameObject ma = Instantiate(Money);
			ma.transform.position=this.transform.position;
		}

		for(int i=1;i<MoneyNum;i++)
		{
			GameObject ma = Instantiate(Money);
			angle=Random.Range(-180,180);
			ma.transform.eulerAngles=new Vector3(0,0,angle);
			ma.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.up*10);
			ma.transform.position=this.transform.position;
		}
		
	}

    void DebriesBorn()
    {
        GameObject De = Instantiate(Debries);
        De.transform.position = this.transform.position;
    }


	/// <summary>
	/// Squared distances are enough to compare, so no square root is taken. If no object is tagged
	/// "play", the loop never runs and ClosestTarget keeps its old value.
	/// </summary>
	GameObject FindClosestTarget ()
	{
		GameObject[] activeTargets = GameObject.FindGameObjectsWithTag ("play");
		
		float closestDistance = Mathf.Infinity;
		Vector3 gameObjectPosition = transform.position;
		foreach (GameObject currentTarget in activeTargets) 
		{
			Vector3 directionToTarget = currentTarget.transform.position - gameObjectPosition;
			float dSqrToTarget = directionToTarget.sqrMagnitude;
			if(dSqrToTarget < closestDistance)
			{
			   
				ClosestTarget = currentTarget;
				closestDistance = dSqrToTarget;
			}
		}
		return ClosestTarget;
		
	}


}
