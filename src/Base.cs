/*
 * Lets the player open and close one of three upgrade panels from a blinking base sprite. Trigger
 * contact with a "player"-tagged collider sets Active, and while Active, space opens the panel
 * chosen by BaseType. While any of the three panels is open, space, escape or a right click closes
 * one. Each path first sets BG.black, then runs OpenPannel or OpenPanne2 0.2 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class Base : MonoBehaviour
{
	public int BaseType;

	public bool Active;

	public static float RaTimer;

	public float Alph;

	public float At;

	public GameObject select;

	private GameObject C;

	public AudioClip over;

	public bool IsActive;

	public int ID;

	private void Start()
	{
		// Each base blinks by its own Alph and At, so more bases do not blink faster.
		Alph = 1f;
		At = 1f;
		Invoke("Hajime", 0.25f);
	}

	private void Update()
	{
		GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, Alph);
		// Alpha falls while At is 1 and rises while At is -1, at 1.5 per second, so one full fade
		// takes about 0.67 seconds; the checks below flip At at 0 and 1.
		Alph -= Time.deltaTime * 1.5f * At;
		if (Alph <= 0f)
		{
			At = -1f;
		}
		if (Alph >= 1f)
		{
			At = 1f;
		}
		if (Active && !GUIpannelManager.IsOpen && !GUI_UpgradeManager.IsOpen && !GUI_W_upgradeManager.IsOpen && Input.GetKeyDown("space"))
		{
			BG.black = true;
			Invoke("OpenPannel", 0.2f);
		}
		else
		{
			// Returns unless some panel is open and a close key went down this frame, so a close
			// press does nothing while no panel is showing.
			if ((!GUIpannelManager.IsOpen && !GUI_UpgradeManager.IsOpen && !GUI_W_upgradeManager.IsOpen) || (!Input.GetKeyDown("space") && !Input.GetKeyDown("escape") && !Input.GetMouseButtonDown(1)))
			{
				return;
			}
			BG.black = true;
			Invoke("OpenPanne2", 0.2f);
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "player")
		{
			Active = true;
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == "player")
		{
			Active = false;
		}
	}

	private void OnMouseDown()
	{
		if (DoorManager.IsSafet && !(MainManager.CurrentStage == 0f) && !GUIpannelManager.IsActive)
		{
			BG.black = true;
			Invoke("OpenPannel", 0.2f);
		}
	}

	private void OnMouseEnter()
	{
		if (DoorManager.IsSafet && !(MainManager.CurrentStage == 0f) && IsActive)
		{
			GetComponent<AudioSource>().clip = over;
			GetComponent<AudioSource>().volume = 0.55f;
			GetComponent<AudioSource>().Play();
			GUI_RS.ActiveID = ID;
		}
	}

	private void OnMouseExit()
	{
		if (DoorManager.IsSafet && !(MainManager.CurrentStage == 0f) && IsActive)
		{
			GUI_RS.ActiveID = 0;
		}
	}

	private void OpenPannel()
	{
		if (BaseType == 0)
		{
			GUIpannelManager.IsActive = true;
			GUIpannelManager.IsOpen = true;
		}
		if (BaseType == 1)
		{
			GUI_UpgradeManager.IsActive = true;
			GUI_UpgradeManager.IsOpen = true;
		}
		if (BaseType == 2)
		{
			GUI_W_upgradeManager.IsActive = true;
			GUI_W_upgradeManager.IsOpen = true;
		}
	}

	private void OpenPanne2()
	{
		if (BaseType == 0)
		{
			GUIpannelManager.IsActive2 = true;
			GUIpannelManager.IsOpen = false;
		}
		if (BaseType == 1)
		{
			GUI_UpgradeManager.IsActive2 = true;
			GUI_UpgradeManager.IsOpen = false;
		}
		if (BaseType == 2)
		{
			GUI_W_upgradeManager.IsActive2 = true;
			GUI_W_upgradeManager.IsOpen = false;
		}
	}

	/// <summary>
	/// IDs 11, 12 and 13 follow BaseType 0, 1 and 2; hovering hands the ID to GUI_RS.ActiveID and
	/// leaving resets it to 0.
	/// </summary>
	private void Hajime()
	{
		if (DoorManager.IsSafet && !(MainManager.CurrentStage == 0f))
		{
			IsActive = true;
			if (BaseType == 0)
			{
				ID = 11;
			}
			if (BaseType == 1)
			{
				ID = 12;
			}
			if (BaseType == 2)
			{
				ID = 13;
			}
		}
	}
}
