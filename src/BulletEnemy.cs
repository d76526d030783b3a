/*
 * Runs one enemy projectile, of one of three kinds: an ordinary bullet, a fire blob, or a missile.
 * Start picks the sound for the kind, then calls Hajime, which resets the projectile so that a
 * pooled object can be fired again. Update counts down the lifetime in T, grows and fades fire
 * blobs with distance, and calls Die once, on timeout or on a hit. Die destroys missiles and hands
 * the rest back to the pool through poolEnemy.ThisDie.
 */
using UnityEngine;

public class BulletEnemy : MonoBehaviour {
    public bool IsDead;
    public GameObject IsDamaging;
    public bool IsFire;
    public bool IsSource;
    public bool temp;
    public bool IsMissle;
    public float T=128;
    public float Damage;
    public float Da;

    public bool IsDamage;
    public bool IsDamaget;

    public float Timer;

    public AudioClip enemyBullet1;
    public AudioClip enemyBullet2;
    public AudioClip enemyFire;
    public AudioClip enemyMissle;

    public float distance2;
    public float distance4;
    public float distance5;
    public Vector3 ori;
    public Vector3 pos;
    public Vector3 dis2;
    public Vector3 play;

    public GameObject MissT;

	// Use this for initialization
    public void Hajime () {
        IsDead = false;
        transform.position=transform.position + new Vector3(0,0,Random.Range(-0.1f,-0.6f));
        if (IsFire == true)
        {
            ori = transform.position;
        }

        // Timer is the lifetime in seconds, and Update counts T down to zero.
        T = Timer;

        distance2 = 0;

        GetComponent<AudioSource>().Play();
        // The sprite, and for ordinary bullets the collider and trail, stay off for 0.1 s, so a
        // shot is not drawn or hit at the muzzle.
        Invoke("StartTrail", 0.1f);

        if (IsMissle == false && IsFire == false)
        {
            Da = Damage + Random.Range(-30, 20);
        }
	}

    void Start()
    {
        if (IsFire == true)
        {
            GetComponent<AudioSource>().clip = enemyFire;
            // Fire damage is drawn once per object, from half to twice Damage, and cut to a whole
            // number. Damage 40 gives 20 to 79.
            Da=(int)Random.Range(Damage/2, Damage * 2);
        }

        else if (IsMissle == true)
        {
            GetComponent<AudioSource>().clip = enemyMissle;
            // A missile also spawns the MissT marker at a random point within 0.7 of the tank.
            Launch();
        }
        else
        {
            // The integer range (1, 3) yields only 1 or 2, so each of the two clips is picked half
            // the time.
            int RandomVoice = Random.Range(1, 3);
            if (RandomVoice == 1)
            {
                GetComponent<AudioSource>().clip = enemyBullet1;
            }
            else
            {
                GetComponent<AudioSource>().clip = enemyBullet2;
            }
        }
        Hajime();
    }

    void StartTrail()
    {
        if (IsMissle == false && IsFire == false)
        {
            GetComponent<TrailRenderer>().enabled = true;
            GetComponent<Collider2D>().enabled = true;
        }
        GetComponent<SpriteRenderer>().enabled = true;
    }


    void Update()
    {
        T -= Time.deltaTime;

        if (T<=0)
        {
            IsDamage = true;
        }

        // IsDead stops a second impact spawn if IsDamage is set again before the pool reuses the
        // object.
        if (IsDamage && IsDead == false)
        {
            IsDead = true;
            if (IsFire == false)
            {
                GameObject Dam = Instantiate(IsDamaging);
                Dam.transform.position = this.transform.position;
            }
            IsDamage = false;
            Die();
        }

        if (IsFire == true)
        {
            pos = this.gameObject.transform.position;

            // A position within 0.03 of the world origin counts as not yet moved, so the travelled
            // distance stays zero.
            if (pos.magnitude <= 0.03f)
            {
                pos = ori;
            }
            dis2 = pos - ori;
            // The distance is measured in x and y only, so the z offset from Hajime does not
            // count. If distance4 is 2 and distance2 is 1, the ratio is 0.5: the color becomes
            // (0.5, 1, 0.5, 0.5) and the scale 3.75. At the full range the blob is invisible at
            // scale 7.5.
            distance2 = Mathf.Sqrt(dis2.x * dis2.x + dis2.y * dis2.y);

            //カラーと半径をいじって徐々に弱くなるように

            GetComponent<SpriteRenderer>().color = new Color(1 - distance2 / distance4, 1, 1 - distance2 / distance4, 1 - distance2 / distance4);
            transform.localScale = new Vector3(distance2 / distance4 * 7.5f, distance2 / distance4 * 7.5f, distance2 / distance4 * 7.5f);

            if (distance2 > distance4 && IsDead == false)
            {
                // Past its range, the blob ends through the normal timeout path on the next frame.
                // It spawns no IsDamaging object, because it is fire.
                T = 0;
            }


            play = GameObject.Find("tank").transform.position;
            distance5 = (play - pos).magnitude;
            // Fire hurts only while it is within 0.35 of the tank and FireShake.EnemyEff is off.
            // The collider is switched on and off every frame.
            if (distance5<0.35f&&FireShake.EnemyEff==false)
            {
                GetComponent<Collider2D>().enabled = true;
            }
            else
            {
                GetComponent<Collider2D>().enabled = false;
            }
        }
    }



    void Die()
    {
        GetComponent<TrailRenderer>().enabled = false;
        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<Collider2D>().enabled = false;
        if (IsMissle == true)
        {
            Destroy(this.gameObject);
        }
        else
        {
            DiePool();
        }
    }

    /// <summary>
    /// A hit only sets IsDamage, and the next Update spawns the impact and calls Die.
    /// </summary>
    public void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "player")
        {
            IsDamage = true;
        }
        if (other.gameObject.tag == "play")
        {
            IsDamage = true;
        }

        if (other.gameObject.tag == "Charge")
        {
            IsDamage = true;
        }

    }

    public void Launch()
    {
        GameObject MissCreate = Instantiate(MissT);

        MissCreate.transform.position = GameObject.Find("tank").transform.position +
            new Vector3(Random.Range(-.7f, .7f), Random.Range(-.7f, .7f), 0);


    }

    void DiePool()
    {
        // The scale goes back to 0.7 because fire blobs leave Update with their scale grown.
        transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        //死亡プールへ行く
        GetComponent<poolEnemy>().ThisDie = true;
    }
}
