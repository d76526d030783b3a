/*
 * Runs the exit door of a room: it opens on start, shows its floor number, and closes when the
 * player asks to leave. Doors work in two ways. On a normal door, or any door on stage 0, the
 * player stands within 0.6 of it and presses space. On a safe door after stage 0, the player
 * clicks inside a ±0.8 box around the world origin. IsActivated and IsSafet are static and shared,
 * so the door that started last sets IsSafet, and every Start clears IsActivated. Closing only
 * sets IsActivated and plays the close sound and animation.
 */
using UnityEngine;

public class DoorManager : MonoBehaviour {
    //着席中のドア用のスクリプト
    public bool IsSafe;
    /// <summary>
    /// A copy of IsSafe from the door that started last, read by all door logic and shared across
    /// doors.
    /// </summary>
    public static bool IsSafet;

    public bool IsActive; //トリガー

    public bool IsReady; //動ける準備ができているかどうか

    /// <summary>
    /// Static and cleared in Start. It becomes true once a door closes, and IsActivatedt mirrors it
    /// each frame for the inspector.
    /// </summary>
    public static bool IsActivated;
    public bool IsActivatedt;

    public AudioClip open;
    public AudioClip close;
    public float Stage;

    public GameObject select; //選択UI
    /// <summary>
    /// The instance of the select UI. It exists only on safe doors after stage 0, between Hajime
    /// and DieUI.
    /// </summary>
    GameObject C;

    public AudioClip over;

    public bool Act;

    public float x;
    public float y;

    public bool temp;

	// Use this for initialization
	void Start () {
        GetComponent<AudioSource>().clip = open;
        GetComponent<AudioSource>().Play();
        transform.FindChild("door").GetComponent<tk2dSpriteAnimator>().Play("doorAopen");
        IsSafet = IsSafe;

        IsActive = false;
        IsActivated = false;
        if (IsSafe)
        {
            IsReady = true;
        }

        if (IsSafe == false)
        {
            // Floors come in pairs per stage: on CurrentStage 0 the safe door reads 1F and the
            // normal door 2F, and on stage 2 they read 5F and 6F.
            Stage= (MainManager.CurrentStage + 1) * 2;
        }
        else
        {
            Stage= (MainManager.CurrentStage + 1) * 2-1;
        }

        GetComponentInChildren<TextMesh>().text = Stage.ToString() + "F";

        // The select UI is built 0.25 s later, in Hajime.
        Invoke("Hajime", 0.25f);
	}
	
	// Update is called once per frame
	void Update () {
        IsActivatedt = IsActivated;
        // When RoomManager.IA is set, the child "A" is moved back to z 0.2 and the door ignores
        // space. The position is set in world coordinates, not relative to the door.
        if (RoomManager.IA)
        {
            transform.FindChild("A").transform.position = new Vector3(0, 0,0.2f);
            IsActive=false;
        }
        else
        {
            transform.FindChild("A").transform.position = new Vector3(0, 0,0.16f);
            IsActive =true;
        }

        DebugTrigger();

        x = GameObject.Find("MouseFollow").transform.position.x;
        y = GameObject.Find("MouseFollow").transform.position.y;

        // temp tracks which side of the box the pointer was on, so Enter and Exit fire once per
        // crossing, not every frame. Since temp starts false, the first frame outside the box
        // calls Exit, and Enter needs the pointer to have been outside first.
        if (IsSafet == true && MainManager.CurrentStage != 0)
        {
            if (x<=0.8f&&x>=-0.8f&&y<=0.8f&&y>=-0.8f)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    Down();
                }

                if (temp == true)
                {
                    temp = false;
                    Enter();
                }
            }

            if (x <= -0.8f || x >= 0.8f || y <= -0.8f || y >= 0.8f)
            {
                if (temp == false)
                {
                    temp = true;
                    Exit();
                }
            }
        }


    }

    /// <summary>
    /// Handles the space-key exit, and also turns the compass off near the door and back on away
    /// from it. Near the door, the compass is turned off only while RoomManager.IA is false.
    /// </summary>
    void DebugTrigger()
    {
        Vector3 Doormae = transform.position;
        Vector3 carmae = GameObject.Find("tank").transform.position;
        float dis = (Doormae - carmae).magnitude;

        if (dis<0.6f)
        {
            if (RoomManager.IA==false)
            {
                campass.IsOn = false;
            }
            if (IsActive == true)
            {
                if (Input.GetKeyDown("space"))
                {
                    // A safe door after stage 0 takes a click, not space. A zoom from
                    // UltimateManager also blocks the close.
                    if (IsSafet==false||MainManager.CurrentStage==0)
                    {
                        if(UltimateManager.IsZoom==false)
                        {
                            IsActivated = true;
                            GetComponent<AudioSource>().clip = close;
                            GetComponent<AudioSource>().Play();
                            transform.FindChild("door").GetComponent<tk2dSpriteAnimator>().Play("doorAclose");
                        }
                    }
                }
            }
        }
        else
        {
            campass.IsOn = true;
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "player")
        {


        }

    }

    void DieUI()
    {
        Destroy(C);
    }

    /// <summary>
    /// The UI starts fully transparent. Act marks that it was created, so Enter and Exit do nothing
    /// on doors that never built it.
    /// </summary>
    void Hajime()
    {
        if (IsSafet==true&&MainManager.CurrentStage!=0)
        {
            Act = true;
        C = Instantiate(select);
        C.transform.position = new Vector3(this.transform.position.x,
            this.transform.position.y,
            this.transform.position.z);
        C.transform.localScale = new Vector2(1.85f, 1.85f);
        C.GetComponentInChildren<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }
    }


    /// <summary>
    /// The door closes only when the three GUI panels are all shut and EnemyManager.CountDown is
    /// exactly 0. The select UI is destroyed 0.1 s after the close begins.
    /// </summary>
    void Down()
    {
        if (IsSafet==true)
        {
            if(GUIpannelManager.IsOpen==false)
            {
                if(GUI_UpgradeManager.IsOpen==false)
                {
                    if(GUI_W_upgradeManager.IsOpen==false)
                    {
                        if(EnemyManager.CountDown==0)
                        {
                            IsActivated = true;
                            GetComponent<AudioSource>().clip = close;
                            GetComponent<AudioSource>().Play();
                            transform.FindChild("door").GetComponent<tk2dSpriteAnimator>().Play("doorAclose");

                            Invoke("DieUI",0.1f);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hovering plays the "over" clip and makes the UI opaque. The volume of 0.55 stays on the
    /// AudioSource, so later clips on it play at 0.55 too.
    /// </summary>
    void Enter()
    {
        if (IsSafet == true && MainManager.CurrentStage != 0 && Act == true)
        {
            if (C != null)
            {
                //呼び出し時の音
                GetComponent<AudioSource>().clip = over;
                GetComponent<AudioSource>().volume = 0.55f;
                GetComponent<AudioSource>().Play();

                C.GetComponentInChildren<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            }
        }
    }

    void Exit()
    {
        if (IsSafet == true && MainManager.CurrentStage != 0 && Act == true)
        {
            if (C != null)
            {
                // Hides the UI by setting its alpha to zero. It is not destroyed, so it can be
                // shown again.
                C.GetComponentInChildren<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            }
        }

    }


}
