/*
 * Lights one pip of a slot's level bar. Each frame it compares the GUI_W_upgradeManager level for
 * the slot named by U_Type with U_Code, and shows IsActive when the level is at least U_Code and
 * NotActive otherwise.
 */
using UnityEngine;

public class GUI_W_upgradeCube : MonoBehaviour {

	public string U_Type;
    /// <summary>
    /// The level at which this pip lights; for example, U_Code 2 stays dark at level 1 and lights
    /// at level 2 or above, while U_Code 0 is lit from level 0.
    /// </summary>
    public int U_Code;
    public Sprite NotActive;
    public Sprite IsActive;

	// Update is called once per frame
	void Update () {
        // At most one of the eight branches matches; an unrecognised U_Type leaves the sprite as
        // it was set in the scene.
        if (U_Type == "L1A")
        {
            if (GUI_W_upgradeManager.StatusL1A_Level >= U_Code)
            {
                GetComponent<SpriteRenderer>().sprite = IsActive;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = NotActive;
            }
        }
		if (U_Type == "L1B")
        {
            if (GUI_W_upgradeManager.StatusL1B_Level >= U_Code)
            {
                GetComponent<SpriteRenderer>().sprite = IsActive;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = NotActive;
            }
        }
		if (U_Type == "L2A")
        {
            if (GUI_W_upgradeManager.StatusL2A_Level >= U_Code)
            {
                GetComponent<SpriteRenderer>().sprite = IsActive;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = NotActive;
            }
        }
		if (U_Type == "L2B")
        {
            if (GUI_W_upgradeManager.StatusL2B_Level >= U_Code)
            {
                GetComponent<SpriteRenderer>().sprite = IsActive;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = NotActive;
            }
        }
		if (U_Type == "R1A")
        {
            if (GUI_W_upgradeManager.StatusR1A_Level >= U_Code)
            {
                GetComponent<SpriteRenderer>().sprite = IsActive;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = NotActive;
            }
        }
		if (U_Type == "R1B")
        {
            if (GUI_W_upgradeManager.StatusR1B_Level >= U_Code)
            {
                GetComponent<SpriteRenderer>().sprite = IsActive;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = NotActive;
            }
        }
		if (U_Type == "R2A")
        {
            if (GUI_W_upgradeManager.StatusR2A_Level >= U_Code)
            {
                GetComponent<SpriteRenderer>().sprite = IsActive;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = NotActive;
            }
        }
		// The comparison is re-evaluated each frame, so a level change elsewhere shows on the next
		// frame without any event or callback.
		if (U_Type == "R2B")
        {
            if (GUI_W_upgradeManager.StatusR2B_Level >= U_Code)
            {
                GetComponent<SpriteRenderer>().sprite = IsActive;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = NotActive;
            }
        }
	}
}
