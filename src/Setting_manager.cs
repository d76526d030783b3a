/*
 * Keeps sound and light levels in static fields, mirrored from two scrollbars under the Canvas's
 * Pause/"Set_ " object. Update copies them in, and Data copies them back out.
 */
using UnityEngine;
using UnityEngine.UI;

public class Setting_manager : MonoBehaviour {
	
    public static float SoundValue;
    public static float LightValue;

    public static bool Data_ = false;

    public static bool Start_ = false;
	
    void Start ()
    {	
        Start_ = true;
    }
	
    void Update ()
    {
        // Reads the scrollbars only while that panel exists, so the statics keep their last values
        // when it is gone.
        if (GameObject.Find ("Canvas").transform.FindChild ("Pause").transform.FindChild ("Set_ ") != null)
        {
        SoundValue = GameObject.Find ("Canvas").transform.FindChild ("Pause").transform.FindChild ("Set_ ").transform.FindChild ("Scrollbar1").GetComponent<Scrollbar> ().value;
        LightValue = GameObject.Find ("Canvas").transform.FindChild ("Pause").transform.FindChild ("Set_ ").transform.FindChild ("Scrollbar2").GetComponent<Scrollbar> ().value;
        }
    }
    
    /// <summary>
    /// Restores the stored values onto both scrollbars and raises Data_; the panel path must exist
    /// when this is called.
    /// </summary>
    public void Data ()
    {
        Data_ = true;
        GameObject.Find ("Canvas").transform.FindChild ("Pause").transform.FindChild ("Set_ ").transform.FindChild ("Scrollbar1").GetComponent<Scrollbar> ().value = SoundValue;
        GameObject.Find ("Canvas").transform.FindChild ("Pause").transform.FindChild ("Set_ ").transform.FindChild ("Scrollbar2").GetComponent<Scrollbar> ().value = LightValue;
    }
}
