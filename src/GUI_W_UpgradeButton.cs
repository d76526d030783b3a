/*
 * Drives one clickable upgrade button for a weapon slot, picked by the type string, and feeds the
 * shared hover state that GUI_W_Upgrade_Data reads. Every frame, Set works out the price from the
 * GUI_W_upgradeManager costs and locks the button once that slot's level reaches 2. A click on an
 * unlocked button either deducts Money from the player-tagged TankMove and raises the slot's IsUp
 * flag, or flashes the uWMoney text red for a second with a warning sound. Hovering writes
 * CurrentType, IsMax and temp so the stats panel recomputes, and leaving clears them.
 */
using UnityEngine;

public class GUI_W_UpgradeButton : MonoBehaviour {

    /// <summary>
    /// Nothing in this class sets this back to false; Set turns it on when the slot level reaches
    /// 2.
    /// </summary>
    public bool IsLocked;
    public AudioClip Bought =null;
    public AudioClip over =null;
    public AudioClip warn=null;
    public string type;
    public Sprite NotActive;
    public Sprite IsActive;
    /// <summary>
    /// Overwritten by Set every frame for the eight known types, so a value set in the Inspector
    /// only survives for other type strings.
    /// </summary>
    public float cost;
	
	// Update is called once per frame
	void Update () {
        // Set runs before the lock check, so a level reaching 2 shows the NotActive sprite in the
        // same frame.
        Set();
        if(IsLocked==true)
		{
			this.GetComponent<SpriteRenderer>().sprite = NotActive;
		}
	}
    void OnMouseDown()
    {
		if(IsLocked==false)
		{
			// Spending down to exactly zero is allowed; for example, Money 50 against cost 50
			// passes.
			if(GameObject.FindWithTag("player").GetComponent<TankMove>().Money-cost>=0)
			{
				GetComponent<AudioSource>().clip=Bought;
				GetComponent<AudioSource>().Play();
				Buy();
				// Refresh is deferred by 0.1 s rather than called directly, so the panel
				// recomputes a little after Buy has set the IsUp flag.
				Invoke("Refresh",0.1f);
			}
			else
			{
				GameObject.Find("uWMoney").GetComponent<TextMesh>().color=new Color(1f,0.1f,0.1f,1f);
				// Enough turns the money text back to white after one second.
				Invoke("Enough",1f);
				GetComponent<AudioSource>().clip=warn;
				GetComponent<AudioSource>().Play();
			}
		}
    }
	/// <summary>
	/// Publishes this button as the hovered entry; temp makes GUI_W_Upgrade_Data recompute on its
	/// next Update, and IsMax tells it to show no increments for a locked button.
	/// </summary>
	void Refresh()
	{
		GUI_W_Upgrade_Data.CurrentType = type;
		if(IsLocked==false)
		{
			GUI_W_Upgrade_Data.IsMax=false;
		}
		else
		{
			GUI_W_Upgrade_Data.IsMax=true;
		}
		GUI_W_Upgrade_Data.temp=true;
	}
	void Set()
	{
		if(type=="L1A"&&GUI_W_upgradeManager.StatusL1A_Level>=2)
		{
			IsLocked = true;
		}
		if(type=="L1B"&&GUI_W_upgradeManager.StatusL1B_Level>=2)
		{
			IsLocked = true;
		}
		if(type=="L2A"&&GUI_W_upgradeManager.StatusL2A_Level>=2)
		{
			IsLocked = true;
		}
		if(type=="L2B"&&GUI_W_upgradeManager.StatusL2B_Level>=2)
		{
			IsLocked = true;
		}
		if(type=="R1A"&&GUI_W_upgradeManager.StatusR1A_Level>=2)
		{
			IsLocked = true;
		}
		if(type=="R1B"&&GUI_W_upgradeManager.StatusR1B_Level>=2)
		{
			IsLocked = true;
		}
		if(type=="R2A"&&GUI_W_upgradeManager.StatusR2A_Level>=2)
		{
			IsLocked = true;
		}
		if(type=="R2B"&&GUI_W_upgradeManager.StatusR2B_Level>=2)
		{
			IsLocked = true;
		}
		// Each B type costs half of its A counterpart; for example, cost1 = 100 gives L1A 100 and
		// L1B 50.
		if(type=="L1A")
		{
			cost=GUI_W_upgradeManager.cost1;
		}
		if(type=="L1B")
		{
			cost=GUI_W_upgradeManager.cost1/2;
		}
		if(type=="L2A")
		{
			cost=GUI_W_upgradeManager.cost2;
		}
		if(type=="L2B")
		{
			cost=GUI_W_upgradeManager.cost2/2;
		}
		if(type=="R1A")
		{
			cost=GUI_W_upgradeManager.cost3;
		}
		if(type=="R1B")
		{
			cost=GUI_W_upgradeManager.cost3/2;
		}
		if(type=="R2A")
		{
			cost=GUI_W_upgradeManager.cost4;
		}
		if(type=="R2B")
		{
			cost=GUI_W_upgradeManager.cost4/2;
		}
	}
	void Buy()
	{
		// Uses the cost from the latest Set. Only the IsUp flag is raised here; the level itself
		// is not changed in this class.
		GameObject.FindWithTag("player").GetComponent<TankMove>().Money-=cost;
		if(type=="L1A")
		{
			GUI_W_upgradeManager.StatusL1A_IsUp=true;
		}
		if(type=="L1B")
		{
			GUI_W_upgradeManager.StatusL1B_IsUp=true;
		}
		if(type=="L2A")
		{
			GUI_W_upgradeManager.StatusL2A_IsUp=true;
		}
		if(type=="L2B")
		{
			GUI_W_upgradeManager.StatusL2B_IsUp=true;
		}
		if(type=="R1A")
		{
			GUI_W_upgradeManager.StatusR1A_IsUp=true;
		}
		if(type=="R1B")
		{
			GUI_W_upgradeManager.StatusR1B_IsUp=true;
		}
		if(type=="R2A")
		{
			GUI_W_upgradeManager.StatusR2A_IsUp=true;
		}
		if(type=="R2B")
		{
			GUI_W_upgradeManager.StatusR2B_IsUp=true;
		}
	}
	void Enough()
	{
		GameObject.Find("uWMoney").GetComponent<TextMesh>().color=new Color(1f,1f,1f,1f);
	}
    /// <summary>
    /// Refresh runs immediately on hover, unlike the delayed call after a purchase.
    /// </summary>
    void OnMouseEnter()
    {
        Refresh();
        GetComponent<AudioSource>().clip = over; // Se Setting
        GetComponent<AudioSource>().Play();
        GetComponent<SpriteRenderer>().sprite = IsActive;
    }
    void OnMouseStay()
    {
        GetComponent<SpriteRenderer>().sprite = IsActive;
    }
    void OnMouseExit()
    {
        // An empty CurrentType makes GUI_W_Upgrade_Data blank its labels on its next Update.
        GUI_W_Upgrade_Data.IsMax = false;
        GUI_W_Upgrade_Data.CurrentType = string.Empty;
        GetComponent<SpriteRenderer>().sprite = NotActive;
    }
    
}
