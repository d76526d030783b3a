/*
 * Runs a shop stand in three variants: half-price, skill and regular. Each takes its shutdown
 * state and price from RoomManager a moment after spawn. Buying by space key or click subtracts
 * the price and plays a spark. It then spawns the Armor prefab just below the stand, or just above
 * it for skill stands, and blanks the label. Weapon stands show an icon picked by a cargo type
 * shared by every instance. Hover handling, the not-enough warning, single-sale locking and
 * IsNotOnce self-replacement work as in the single-item shop.
 */
using UnityEngine;

public class shop2 : MonoBehaviour {

    public bool IsWeaponShop;

    public Sprite[] W_icon;

    /// <summary>
    /// Static, so one value serves every shop2. Each instance's Start overwrites it, and each
    /// Hajime 0.25 s later reads whichever roll was written last.
    /// </summary>
    public static int CargoSpawntype;

    public bool IShutDown;

    public bool ISRandom;

    public float price;

    public bool IsHalf;
    public bool IsSkill;

    public GameObject Spark;

    public bool ReadyToBuy;


    public GameObject Armor;

    public GameObject clone;

    public bool temp;

    public float x;
    public float y;
    public float z;

    public float t;

    public GameObject select;
    public GameObject selection;

    public AudioClip warn;
    public AudioClip over;
    public AudioClip born;

    public bool IsActive;

    public GameObject self;

    public bool IsNotOnce;

    public int ID;

    // Use this for initialization
    void Start()
    {

        self = this.gameObject;

        // The bounds are widened by one on each side of RoomManager's MinC..MaxC.
        CargoSpawntype=GameObject.Find("MainManager").GetComponent<RandomManager>().RandomN(RoomManager.MinC - 1, RoomManager.MaxC + 1);

        Invoke("Hajime", 0.25f);

        temp = true;

        x = this.transform.position.x;
        y = this.transform.position.y;
        z = this.transform.position.z;

        if (ISRandom == true)
        {
            // The integer overload of Random.Range excludes its maximum, so random stands land on
            // whole coordinates from -6 to 5.
            x = Random.Range(-6, 6);
            y = Random.Range(-6, 6);
        }


        transform.position = new Vector3(x,y,z);
    }

    // Update is called once per frame
    void Update()
    {

        if (MainManager.turn2 == true && MainManager.turn == false)
        {


            Destroy(this.gameObject);
        }

    }


    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "player")
        {

            // Unlike the click path, this path has no IsSafet check and plays no sound.
            if (Input.GetKeyDown("space") && (GameObject.FindWithTag("player").GetComponent<TankMove>().Money - price >= 0) && temp == true)
            {
                Buy();
                temp = false;
            }
        }

    }

    void Buy()
    {



        GameObject.FindWithTag("player").GetComponent<TankMove>().Money = GameObject.FindWithTag("player").GetComponent<TankMove>().Money - price;
        clone = Instantiate(Spark);
        clone.transform.FindChild("pivot").GetComponent<tk2dSpriteAnimator>().playAutomatically = true;

        // Skill stands place the spark and the item 0.45 above the stand, others 0.45 below. The
        // stand's z is kept, so both appear at its depth.
        if (IsSkill==false)
        {
        clone.transform.position = new Vector3(x,y-0.45f,z);     
        }
        else
        {        
        clone.transform.position = new Vector3(x, y + 0.45f, z);        
        }

        Invoke("ProB", 0.65f);

    }

    void ProB()
    {
        IsActive = false;
        if (!IsNotOnce)
        {
            GUI_RS.ActiveID = 0;
        }
        Destroy(clone);

        transform.FindChild("alert").GetComponent<MeshRenderer>().enabled = false;
        transform.FindChild("alert (1)").GetComponent<MeshRenderer>().enabled = false;

        this.GetComponent<TextMesh>().text = string.Empty;

        if (!IsSkill)
        {
            Instantiate(Armor, new Vector3(x, y-0.45f, z), Quaternion.identity);
        }
        else
        {
            Instantiate(Armor, new Vector3(x, y + 0.45f, z), Quaternion.identity);
        }

        if (IsNotOnce)
        {
            Invoke("Reborn", 0.2f);
        }
    }

    void Hajime()
    {

        price = RoomManager.price;
        
        // Each variant sets the price from its own RoomManager field. Half-price and regular
        // stands also copy their shutdown flag from there.
        if (IsHalf==true)
        {
        IShutDown = RoomManager.IShutDown2;
        price = RoomManager.price2;
        }
        else
        if (IsSkill == true)
        {
            // The float roll runs up to IShutDown3Num; for example, a limit of 100 shuts roughly
            // 40% of skill stands, and a limit under 60 almost never does. An unshut stand keeps
            // IShutDown as it already was.
            t = Random.Range(0f, RoomManager.IShutDown3Num);

            if (t >= 60)
            {
                IShutDown = true;
            }

            price = RoomManager.price3;
        }

        else
        {
            IShutDown = RoomManager.IShutDown;
            price = RoomManager.price;
        }


        if (IShutDown == true)
        {

            GetComponent<BoxCollider2D>().enabled = false;

            // Children are removed only at the end of the frame, so the getLife lookup below still
            // finds one in this call.
            for (int i = 0; i < transform.childCount; i++)
            {
                GameObject Child = transform.GetChild(i).gameObject;
                Destroy(Child);
            }


        }
        else
        {



            GetComponent<Collider2D>().enabled = true;
            GetComponent<MeshRenderer>().enabled = true;

            transform.FindChild("struct").GetComponent<SpriteRenderer>().enabled = true;
            transform.FindChild("getLife").GetComponent<SpriteRenderer>().enabled = true;

            transform.FindChild("alert").GetComponent<MeshRenderer>().enabled = true;
            transform.FindChild("alert (1)").GetComponent<MeshRenderer>().enabled = true;

        }

        this.GetComponent<TextMesh>().text = ("$\r\n" + price.ToString());

        // IsActive gates the hover sound and ActiveID. It stays false on stage 0, while IsSafet is
        // false, or when the stand is shut down.
        if (DoorManager.IsSafet == true && MainManager.CurrentStage != 0 && IShutDown == false) { IsActive = true; }

        if (IsWeaponShop == true)
        {
            // The icon index is CargoSpawntype minus one; for example, type 3 shows W_icon[2].
            if (transform.FindChild("getLife") != null)
            {
                transform.FindChild("getLife").GetComponent<SpriteRenderer>().sprite = W_icon[CargoSpawntype-1];
            }
        }

    }

    void OnMouseDown()
    {
        if (DoorManager.IsSafet == true && temp == true && IShutDown == false)
        {
            if (GameObject.FindWithTag("player").GetComponent<TankMove>().Money - price >= 0)
            {
                GetComponent<AudioSource>().clip = born;
                GetComponent<AudioSource>().Play();

                Buy();
                temp = false;
            }
            else
            {
                // Short of money: the shared warning shows for one second until Enough clears it,
                // and the warn clip plays.
                GUImain.NotEnough = true;
                Invoke("Enough", 1);

                GetComponent<AudioSource>().clip = warn;
                GetComponent<AudioSource>().Play();
            }
        }
    }

    void OnMouseEnter()
    {
        if (DoorManager.IsSafet == true && MainManager.CurrentStage != 0 && IsActive == true)
        {
            GetComponent<AudioSource>().clip = over;
            GetComponent<AudioSource>().volume = 0.55f;
            GetComponent<AudioSource>().Play();

            // Publishes this stand's ID as GUI_RS.ActiveID; leaving the stand or completing a
            // one-shot sale resets it to 0.
            GUI_RS.ActiveID = ID;

        }
    }

    void OnMouseExit()
    {
        if (DoorManager.IsSafet == true && MainManager.CurrentStage != 0 && IsActive == true)
        {
            GUI_RS.ActiveID = 0;
        }

    }

    void Enough()
    {
        GUImain.NotEnough = false;
    }

    void Reborn()
    {
        // The copy's Start runs again: it reopens temp, rerolls the shared cargo type and, 0.25 s
        // later, the shutdown state and price.
        GameObject clone = Instantiate(self);
        clone.transform.position = transform.position;
        clone.transform.localScale=new Vector3(1,1,1);
        Destroy(this.gameObject);
    }

}
