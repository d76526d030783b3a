/*
 * Moves the aiming cursor to the mouse each frame, scales it with the main camera's orthographic
 * size and the screen width, and tints it against BG.AlphaValue. It shows and pulses the pivot
 * children picked by WeaponState.RL and RR. It publishes the cursor position in pos and a
 * per-frame mouse movement in distance, which AutoCam reads to decide whether to snap to the
 * mouse.
 */
using UnityEngine;

/// <summary>
///  //用于控制瞄准线位置和大小的脚本
// use to control the position and scale of the aiming arrow
/// </summary>
public class MouseFollow : MonoBehaviour
{
    public bool temp;//判断用的布尔检查变量；用来计算上下帧之间鼠标的距离
    // judge the frame

    public Vector3 pos1;//上一帧变量；用来计算上下帧之间鼠标的距离
    // the transform in the last frame

    public Vector3 pos2;//下一帧变量；用来计算上下帧之间鼠标的距离
    // the transform in the current frame

    public static Vector3 pos;//用于ShootFollow的坐标调取（准星的位置）
    // the current transform

    public Vector3 dis;//计算上下帧差异距离；用来计算上下帧之间鼠标的距离
    // the distance between 2 frames

    public static float distance;//计算上下帧差异距离；用来计算上下帧之间鼠标的距离
    // the absolute value of the distance

	public GameObject C;

    public bool IsStart;
    public Sprite UI2;
    public Sprite UI3;
    public float Scal;
    private float Rate;
    public  float alph ;

    void Start()
    {

        temp = true;
        pos = transform.position;
        distance = 0;
    }


    void Update()
    {
        Scale();
               


        // Rate comes from Scale() above, so at 1280 px wide and orthographic size 5, Scal is 5,
        // the cursor scale is 0.5 and MagnetFollow's scale is 5/3.
        if(GameObject.Find("Main Camera") != null && GameObject.Find("MagnetFollow") != null)
        {
            Scal = GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize * Rate;
            transform.localScale = new Vector3(0.1f * Scal, 0.1f * Scal, 0.1f * Scal);
            GameObject.Find("MagnetFollow").transform.localScale = new Vector3(Scal / 3, Scal / 3, Scal / 3);

        }

                // Inverts the background alpha into a gray level at full opacity, so an AlphaValue
                // of 0.25 gives gray 0.75.
                GetComponent<SpriteRenderer>().color = new Color(1f - BG.AlphaValue, 1f - BG.AlphaValue, 1f - BG.AlphaValue, 1f);
        
        

        if (IsStart == false)
        {
            GetComponent<SpriteRenderer>().sprite = UI3;

            // C is refreshed only at the end of this block, so this line uses the previous frame's
            // object, or the Inspector value on the first frame.
            transform.FindChild("pivot").transform.rotation = C.transform.rotation;


            if (WeaponState.RL == true)
            {
                transform.FindChild("pivot").FindChild("RLR").GetComponent<MeshRenderer>().enabled = true;
                transform.FindChild("pivot").FindChild("RLRC").GetComponent<MeshRenderer>().enabled = true;

                twinkle();
            }
            if (WeaponState.RL == false)
            {
                transform.FindChild("pivot").FindChild("RLR").GetComponent<MeshRenderer>().enabled = false;
                transform.FindChild("pivot").FindChild("RLRC").GetComponent<MeshRenderer>().enabled = false;

            }
            if (WeaponState.RR == true)
            {
                transform.FindChild("pivot").FindChild("RLL").GetComponent<MeshRenderer>().enabled = true;
                transform.FindChild("pivot").FindChild("RLLC").GetComponent<MeshRenderer>().enabled = true;
                // twinkle is called once for each active side, so with both RL and RR true the
                // pulse advances twice per frame.
                twinkle();
            }
            if (WeaponState.RR == false)
            {
                transform.FindChild("pivot").FindChild("RLL").GetComponent<MeshRenderer>().enabled = false;
                transform.FindChild("pivot").FindChild("RLLC").GetComponent<MeshRenderer>().enabled = false;

            }

            C = GameObject.FindWithTag("Camera");
        }
        


        // The mouse point is placed 0.3 units in front of the camera before conversion to world
        // space.
        transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition + new Vector3(0, 0, 0.3f));
		pos = transform.position;
		Cursor.visible = false;

		// temp alternates each frame, so pos1 and pos2 are written on alternate frames and dis
		// spans the last two frames. Its sign flips every frame, but distance uses only x and y,
		// so the sign and depth don't matter.
		temp = !temp;
     
		if (temp == true)
		{
			pos1 = transform.position;
		}
		else
		{

			pos2 = transform.position;
		}

		dis = pos1 - pos2;
		distance = Mathf.Sqrt(dis.x * dis.x + dis.y * dis.y);
		
	}

    void twinkle()
    {
        // alph falls 0.15 per call from 1 to about -3.5, then resets to 1. The scale 1.5 - alph/2
        // grows from 1.0 at alph 1 to 3.25 at -3.5.
        alph = alph - 0.15f;
        transform.FindChild("pivot").FindChild("RLRC").GetComponent<tk2dSprite>().color = new Color(1, 1, 1,alph);
        transform.FindChild("pivot").FindChild("RLRC").transform.localScale = new Vector3(1.5f - (alph / 2), 1.5f - (alph / 2), 1.5f - (alph / 2));

        transform.FindChild("pivot").FindChild("RLLC").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, alph);
        transform.FindChild("pivot").FindChild("RLLC").transform.localScale = new Vector3(1.5f - (alph / 2), 1.5f - (alph / 2), 1.5f - (alph / 2));
        if (alph <= -3.5f)
        {
            alph = 1;
        }
    }

    void Scale()
    {
        // A screen 640 px wide gives a Rate of 2, so narrower screens draw the cursor larger in
        // world units.
        Rate = 1280f / Screen.width;
    }


}
