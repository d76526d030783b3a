/*
 * Drives a radial weapon gauge image from WeaponState each frame. WeaponSet copies the counter,
 * maximum and loaded or enabled state of the slot chosen by IsLeft and the GrooveSwitchLeft flags.
 * Update then fades the gauge with mouse input and sets its fill. Alp is static, so every PieChart
 * instance reads and changes the same fade value within a frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PieChart : MonoBehaviour
{
	
	public bool IsMain = false;
	
	public bool IsWait = false;
	public bool IsBullet = false;
	public bool IsLeft = false;
	
	public float MaxNum;
	public float CurrentNum;
	private float MinRate;
	private float MaxRate;
	
	private bool IsLoaded;
	
	public static float Alp = 0f;
	
	public static float AlpMi_Rate;
    
	void Start ()
	{
		
		AlpMi_Rate = 0.001f;
		
		if (IsWait)
		{
		    // Only bullet gauges read MinRate and MaxRate; the wait fill ignores them.
		    MinRate = 0.085f;
		    MaxRate = 1f;
	    }
	    
		if (IsBullet)
		{
		    MinRate = 0.695f;
		    MaxRate = 0.978f;
	    }
	    
	    Alp = 0f;
	}
	
	void Update ()
	{
	WeaponSet ();
	if (Input.GetMouseButton(0) || Input.GetMouseButton(1))
	{
        if ((!DoorManager.IsSafet || MainManager.CurrentStage == 0f && !GUIpannelManager.IsOpen) && !PauseManager.Pause)
	    {
	        // Held fire raises Alp by 0.075 per instance per frame, so one gauge reaches full from
	        // 0 in 14 frames.
	        Alp += 0.075f;
	    }
    }
    
    else
    {
	    // After release, fading only starts once the counter is at or below 0.9; in safe states
	    // Alp drops straight to 0.
	    if (CurrentNum <= 0.9f)
	    {
        if (!DoorManager.IsSafet || MainManager.CurrentStage == 0f && !GUIpannelManager.IsOpen)
	    {
	        Alp -= AlpMi_Rate;
	    }
	    
	    else
	    {
		    Alp = 0f;
	    }
        }
    }
    
    if (Alp > 0)
    {
	    // The decay step used on the next frame is 3/(Alp*1000), so lower Alp fades faster: Alp 1
	    // gives 0.003 and Alp 0.1 gives 0.03.
	    AlpMi_Rate = 3f / (Alp * 1000);
    }
    
    if (Alp > 1)
    {
	    Alp = 1;
    }
    
    if (Alp < 0)
    {
	    // Going below 0 resets the step to its starting 0.001 and clamps Alp at 0.
	    AlpMi_Rate = 0.001f;
		Alp = 0f;
    }
    if (IsMain)
    {
        
        if ((!DoorManager.IsSafet || MainManager.CurrentStage == 0f && !GUIpannelManager.IsOpen) && !PauseManager.Pause)
        {
        // The main image fades out as the others fade in, and it is hidden in safe, panel or pause
        // states.
        GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f - Alp);
        }
        
        else
	    {
            GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0f);
        }
    }
    
    else
    {
	    GetComponent<Image> ().color = new Color (1f, 1f, 1f, Alp);
    }
    
		// A zero MaxNum skips the fill so the ratio never divides by zero.
		if (MaxNum != 0)
		{
		    if (IsWait)
		    {
				// The wait fill shrinks as the counter rises: 0.5 of 2 gives 0.75.
				GetComponent<Image> ().fillAmount = 1f - (CurrentNum / MaxNum);
		    }
		    
		    if (IsBullet)
		    {
			    if (IsLoaded)
			    {
		            // Maps the ammo ratio into MinRate..MaxRate: half full gives 0.283*0.5+0.695 =
		            // 0.8365.
		            GetComponent<Image> ().fillAmount = ((MaxRate - MinRate) * (CurrentNum / MaxNum) + MinRate);
		        }
		        
		        else
		        {
			        GetComponent<Image> ().fillAmount = MinRate;
		        }
		    }
	    }
	}
	
	void WeaponSet ()
	{
		if (IsWait)
		{
		    if (IsLeft)
		    {
			    if (GrooveSwitchLeft.IsLA)
			    {
				    CurrentNum = WeaponState.l1RateC;
				    MaxNum = WeaponState.l1Rate;
				    GetComponent<Image> ().enabled = WeaponState.l1IsB;
			    }
			    
			    else
			    {
				    CurrentNum = WeaponState.l2RateC;
				    MaxNum = WeaponState.l2Rate;
				    GetComponent<Image> ().enabled = WeaponState.l2IsB;
			    }
		    }
		    
		    else
		    {
			    if (GrooveSwitchLeft.IsRA)
			    {
				    CurrentNum = WeaponState.r1RateC;
				    MaxNum = WeaponState.r1Rate;
				    GetComponent<Image> ().enabled = WeaponState.r1IsB;
			    }
			    
			    else
			    {
				    CurrentNum = WeaponState.r2RateC;
				    MaxNum = WeaponState.r2Rate;
				    GetComponent<Image> ().enabled = WeaponState.r2IsB;
			    }
		    }
		}
		
		else if (IsBullet)
		{
		    if (IsLeft)
		    {
			    if (GrooveSwitchLeft.IsLA)
			    {
				    CurrentNum = WeaponState.BNuml1;
				    MaxNum = WeaponState.BNuml1Max;
				    IsLoaded = WeaponState.l1IsB;
			    }
			    
			    else
			    {
				    CurrentNum = WeaponState.BNuml2;
				    MaxNum = WeaponState.BNuml2Max;
				    IsLoaded = WeaponState.l2IsB;
			    }
		    }
		    
		    else
		    {
			    if (GrooveSwitchLeft.IsRA)
			    {
				    CurrentNum = WeaponState.BNumr1;
				    MaxNum = WeaponState.BNumr1Max;
				    IsLoaded = WeaponState.r1IsB;
			    }
			    
			    else
			    {
				    CurrentNum = WeaponState.BNumr2;
				    MaxNum = WeaponState.BNumr2Max;
				    IsLoaded = WeaponState.r2IsB;
			    }
		    }
		}
		
		else
		{
		    if (IsLeft)
		    {
			    if (GrooveSwitchLeft.IsLA)
			    {
				    GetComponent<Image> ().enabled = WeaponState.l1IsB;
			    }
			    
			    else
			    {
				    GetComponent<Image> ().enabled = WeaponState.l2IsB;
			    }
		    }
		    
		    else
		    {
			    if (GrooveSwitchLeft.IsRA)
			    {
				    GetComponent<Image> ().enabled = WeaponState.r1IsB;
			    }
			    
			    else
			    {
				    GetComponent<Image> ().enabled = WeaponState.r2IsB;
			    }
		    }
		}
	}
}
