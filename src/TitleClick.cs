/*
 * Runs a title-menu fade. While Star is set, the shared alpha alp drops by 0.05 each frame, and
 * while Star_ is set it rises by 0.05. It is clamped to 0..1, and Set_Color pushes it onto the
 * title images each frame. The Help_, Set_ and Start_M_ panels take 1-alp, so they appear as the
 * menu fades. Button handlers call Fade or Emerge and move a panel to the origin or to y=3000.
 * OnClick_Start also starts the BG component's transition.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleClick : MonoBehaviour {

	public static bool Star;
	public static bool Star_;
	public static float alp;

	public bool temp;

	void Start(){
		Star = false;
		Star_ = false;
		temp = false;
		alp = 1;
	}

	void Update(){

		// If both flags are set at once, the two steps cancel and alp holds steady.
		if (Star) {
			alp -= 0.05f;
		}

		if (Star_) {
			alp += 0.05f;
		}

		// Colors are applied before the clamp, so one frame can show alp outside 0..1. For
		// example, 0.02 - 0.05 = -0.03 is drawn, then reset to 0.
		Set_Color ();

		if (alp < 0) {
			alp = 0;
			Star = false;
		}

		if (alp > 1) {
			alp = 1;
			Star_ = false;
		}
	}

	public void OnClick_Start () {
		// The guard stops a second click during the fade-out from restarting BG. Setting temp
		// makes BG2 join the fade from now on.
		if (!Star) {
			temp = true;
			GameObject.Find ("bg").GetComponent<BG> ().trun = true;
			GameObject.Find ("bg").GetComponent<BG> ().A = 0.01f;
			BG.black = true;
			Star = true;
		}
	}

	public void Set_Color(){
		transform.FindChild("BG").GetComponent<Image>().color =  new Color( 1, 1, 1, alp);
		if(temp)transform.FindChild("BG2").GetComponent<Image>().color =  new Color( 1, 1, 1, alp);
		transform.FindChild("Start_S").GetComponent<Image>().color =  new Color( 1, 1, 1, alp);
		transform.FindChild("Start_M").GetComponent<Image>().color =  new Color( 1, 1, 1, alp);
		transform.FindChild("Pause").transform.FindChild("Set").GetComponent<Image>().color =  new Color( 1, 1, 1, alp);
		transform.FindChild("Pause").transform.FindChild("Help").GetComponent<Image>().color =  new Color( 1, 1, 1, alp);
		transform.FindChild("Pause").transform.FindChild("Help_").GetComponent<Image>().color =  new Color( 1, 1, 1, 1-alp);
		transform.FindChild("Pause").transform.FindChild("Set_ ").GetComponent<Image>().color =  new Color( 1, 1, 1, 1-alp);
		transform.FindChild("Start_M_").GetComponent<Image>().color =  new Color( 1, 1, 1, 1-alp);

		transform.FindChild("Exit").GetComponent<Image>().color =  new Color( 1, 1, 1, alp);
	}

	public void Help(){
		Fade ();
		transform.FindChild("Pause").transform.FindChild("Help_").GetComponent<RectTransform>().localPosition = new Vector3(0,0,0);
	}

	public void Help_Cancle(){
		Emerge ();
		// y=3000 moves the panel far from the origin, out of the way until Help is called again.
		transform.FindChild("Pause").transform.FindChild("Help_").GetComponent<RectTransform>().localPosition = new Vector3(0,3000,0);
	}

	public void Set(){
		Fade ();
		transform.FindChild("Pause").transform.FindChild("Set_ ").GetComponent<RectTransform>().localPosition = new Vector3(0,0,0);
	}

	public void Set_Cancle(){
		Emerge ();
		transform.FindChild("Pause").transform.FindChild("Set_ ").GetComponent<RectTransform>().localPosition = new Vector3(0,3000,0);
	}

	public void Start_M(){
		Fade ();
		transform.FindChild("Start_M_").GetComponent<RectTransform>().localPosition = new Vector3(0,0,0);
	}

	public void Start_M_Cancle(){
		Emerge ();
		transform.FindChild("Start_M_").GetComponent<RectTransform>().localPosition = new Vector3(0,3000,0);
	}

	public void Fade(){
		Star = true;
	}

	public void Emerge(){
		Star_ = true;
	}
	public void Quit(){
		Application.Quit ();
	}
}
