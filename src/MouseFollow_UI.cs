/*
 * Moves a UI cursor image to the mouse on the canvas every frame and tints it gray as
 * BG.AlphaValue rises; 0.25 gives 0.75. Unless IsStart is set, it also swaps between two sprites
 * based on game state.
 */
using UnityEngine;
using UnityEngine.UI;

public class MouseFollow_UI : MonoBehaviour {

	public bool IsStart;
	public Sprite UI2;
	public Sprite UI3;
	
	public Canvas canvas;
	
	private RectTransform rectTransform;
	
	public Vector2 pos;
	
	public Camera ScreenCamera;


	// Use this for initialization
	void Start () {
		
		canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
		
		rectTransform = canvas.transform as RectTransform;
	}
	
	// Update is called once per frame
	void Update () {
	Pos ();
	
	if (!IsStart)
	{
		// && binds before ||, so UI3 shows in a safe area outside stage 0, in stage 0 with the
		// panel open, or while paused.
		if (DoorManager.IsSafet && MainManager.CurrentStage != 0f || MainManager.CurrentStage == 0f && GUIpannelManager.IsOpen || PauseManager.Pause)
		{
	        GetComponent<Image> ().sprite = UI3;
	    }
	    
	    else
	    {
		    GetComponent<Image> ().sprite = UI2;
	    }
    }
    
    GetComponent<Image> ().color = new Color (1f - BG.AlphaValue, 1f - BG.AlphaValue, 1f - BG.AlphaValue, 1f);
	}
	
	void Pos ()
	{
		
		// Maps the screen-space mouse point into the canvas rectangle's local space through the
		// canvas camera.
		if(RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform,Input.mousePosition, canvas.worldCamera, out pos))
        {
            transform.GetComponent<RectTransform>().anchoredPosition = pos;
        }
		
		transform.GetComponent<RectTransform>().localPosition = pos;
	}
}
