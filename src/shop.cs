/*
 * Runs a one-item shop stand whose tier, item and price are rolled shortly after spawning. The
 * player buys by pressing space while touching it or by clicking it. A purchase subtracts the
 * price and plays a spark for 0.65 s, then drops the chosen probe below the stand and blanks the
 * label. Hovering sets the shared GUI_RS.ActiveID. Stands flagged IsNotOnce replace themselves
 * with a fresh copy after each sale. The stand is destroyed once MainManager.turn2 is set while
 * turn is clear.
 */
using UnityEngine;

public class shop : MonoBehaviour {

    public bool IShutDown;

    public float price;
    public float price_=15f;

    public GameObject probe1a;
    public GameObject probe1b;
    public GameObject probe1c;
    public GameObject probe1d;
    public GameObject probe1e;
    public GameObject probe1f;

    public GameObject probe2a;
    public GameObject probe2b;
    public GameObject probe2c;

    public GameObject probe3a;
    public GameObject probe3b;
    public GameObject probe3c;
	
	public int Max;
	public int Min;
	public int MaxP;
	public int MinP;
	public int I;
	public int P_r;

    public GameObject Spark;

    public GameObject probe;
    public GameObject clone;


    /// <summary>
    /// Single-sale latch: Start sets it and each purchase path clears it. Nothing here sets it
    /// again, so a stand sells once unless Reborn replaces it with a copy whose Start reopens it.
    /// </summary>
    public bool temp;
	
	public float x;
	public float y;
	public float z;

    public AudioClip warn;
    public AudioClip over;
    public AudioClip born;

    public bool IsActive;

    public int ID;

    public bool IsNotOnce;

    public GameObject self;

    // Use this for initialization
    void Start () {

        self = this.gameObject;
        // Delayed by 0.25 s, so Hajime reads RoomManager and TankMove state a moment after spawn
        // rather than during Start.
        Invoke("Hajime", 0.25f);

        temp = true;

        x = this.transform.position.x;
        y = this.transform.position.y;

    }
	
	// Update is called once per frame
	void Update () {
	
		if(MainManager.turn2==true && MainManager.turn==false)
		{
			Destroy(this.gameObject);
		}

	}
	
	
	void OnTriggerStay2D(Collider2D other)
    {
		if(other.gameObject.tag=="player")
		{
        // Keyboard path: the key must be pressed this frame while the player is inside the
        // trigger, with enough Money. For example, 50 against a price of 45 passes, while 40 does
        // nothing.
        if(Input.GetKeyDown("space") && (GameObject.FindWithTag("player").GetComponent<TankMove>().Money-price>=0) && temp==true)
		{
            GetComponent<AudioSource>().Play();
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
        clone.transform.position = new Vector3(x,y-0.45f,-0.5f);
        // The item appears only after the spark has played for 0.65 s; ProB then destroys the
        // spark.
        Invoke("ProB", 0.65f);

    }

    void ProB()
    {

        IsActive = false;
        // Stands that rebuild keep the current GUI_RS.ActiveID; one-shot stands clear it because
        // they go inactive here.
        if (!IsNotOnce)
        {
            GUI_RS.ActiveID = 0;
        }

        Destroy(clone);

        transform.FindChild("alert").GetComponent<MeshRenderer>().enabled = false;
        transform.FindChild("alert (1)").GetComponent<MeshRenderer>().enabled = false;

        this.GetComponent<TextMesh>().text = string.Empty;

        Instantiate(probe, new Vector3(x, y - 0.45f, -0.5f), Quaternion.identity);
        if (IsNotOnce)
        {
            Invoke("Reborn", 0.2f);
        }
    }

    void Pro()
    {
		
		if(I==1){probe=probe1a;}
		if(I==2){probe=probe1b;}
		if(I==3){probe=probe1c;}
		if(I==4){probe=probe1d;}
		if(I==5){probe=probe1e;}
		if(I==6){probe=probe1f;}
		if(I==7){probe=probe2a;}
		if(I==8){probe=probe2b;}
		if(I==9){probe=probe2c;}
		if(I==10){probe=probe3a;}
		if(I==11){probe=probe3b;}
		if(I==12){probe=probe3c;}
    }

    void BuildingSet()
    {

        if (P_r == 1)
        {
			MinP=1;
			MaxP=3;
            transform.FindChild("struct").GetComponent<SpriteRenderer>().color = new Color(0.9f, 0.7f, 0.7f);
        }
        if (P_r == 2)
        {
			MinP=4;
			MaxP=6;
            transform.FindChild("struct").GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.9f);
        }
        if (P_r == 3)
        {
			MinP=10;
			MaxP=12;
            transform.FindChild("struct").GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.85f, 0.7f);
        }
    }

    void Hajime()
    {

        IShutDown = RoomManager.IShutDown0;

        // Price scales with the player's probe count; for example, price_ 15 and probeNum 3 give
        // 45.
        price = price_ * TankMove.probeNum;


        if (IShutDown == true)
        {

            GetComponent<BoxCollider2D>().enabled = false;

            // Destroy takes effect at the end of the frame, so the struct lookup in BuildingSet
            // later in this call still finds its child.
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

        transform.FindChild("alert").GetComponent<MeshRenderer>().enabled = true;
        transform.FindChild("alert (1)").GetComponent<MeshRenderer>().enabled = true;

        }


		Max=RoomManager.Max;
		Min=RoomManager.Min;

        // P_r is non-zero only when preset in the inspector or by Reborn. In that case the stand
        // keeps its tier and rolls only the item within it.
        if (P_r == 0)
        {
            P_r = GameObject.Find("MainManager").GetComponent<RandomManager>().RandomN(Min - 1, Max + 1);
        }

        BuildingSet();

		// The bounds are widened by one on each side of the tier's MinP..MaxP, matching the tier
		// roll above.
		I=GameObject.Find("MainManager").GetComponent<RandomManager>().RandomN(MinP-1,MaxP+1);

        Pro();

        // Shows a dollar sign with the price on the line below.
        this.GetComponent<TextMesh>().text = ("$\r\n" + price.ToString());

        // IsActive gates the hover sound and the ActiveID update. It stays false on stage 0, while
        // IsSafet is false, or when the stand is shut down.
        if (DoorManager.IsSafet == true && MainManager.CurrentStage != 0 && IShutDown==false) { IsActive = true; }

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
                // Short of money: raise the shared warning for one second (Enough clears it) and
                // play the warn clip.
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
        GameObject clone=Instantiate(self);
        // Carries the tier over, so the copy's Hajime skips the tier roll. The copy's own Start
        // reopens temp and rerolls the item and price.
        clone.GetComponent<shop>().P_r = P_r;
        clone.transform.position = transform.position;
        clone.transform.localScale = new Vector3(1,1,1);
        Destroy(this.gameObject);
    }
}
