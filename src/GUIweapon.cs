using UnityEngine;

/// <summary>
/// A weapon button of the loadout panel, resting on a battery or cargo slot (GUIbattery) that
/// copies its type. Pressed with the left mouse button it follows the pointer; let go, it lands on
/// GUIweaponManager.orin2, the last unlocked slot GUIbattery saw it touch, and the button resting
/// there goes back to orin1, the slot the dragged one came from. A locked button does not move.
/// While the pointer rests on it, its type and battery are handed to GUI_Weapon_Data.
/// </summary>
public class GUIweapon : MonoBehaviour
{
    /// <summary>
    /// Weapon code as WeaponManager matches it ("1_SMG" ... "19_MAG"); empty for an empty slot.
    /// </summary>
    public string type = string.Empty;
    public bool IsLocked;
    /** IsFirst is set by the first slot that sees this button during a drag
     *  (GUIbattery), and cleared again when the button is let go.
     */
    public bool IsFirst;
    /** IOn is true while the button is being dragged.
     */
    public bool IOn;

    // Where the drag started, for a drag that no slot registered.
    private Vector3 orin;
    // The slot this button rests on, kept from the trigger events while it is not dragged.
    private Transform slot;

    void Update()
    {
        if (IOn)
        {
            // The stand-in has no OnMouseDrag, so the button follows the pointer itself while the
            // button is held; letting go anywhere (or the panel closing) drops it.
            if (Input.GetMouseButton(0) && GUIpannelManager.IsOpen)
            {
                Vector3 m = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                transform.position = new Vector3(m.x, m.y, transform.position.z);
            }
            else
            {
                Drop();
            }
        }
    }

    void OnMouseDown()
    {
        if (IsLocked == false && GUIpannelManager.IsOpen)
        {
            orin = transform.localPosition;
            IOn = true;
        }
    }

    void OnMouseUp()
    {
        if (IOn)
        {
            Drop();
        }
    }

    /**  The button lands on orin2. Whatever button rested on that slot takes this one's
     *   old place (orin1), so every slot keeps one button and GUIbattery reads the new
     *   types from them on the next physics step.
     */
    void Drop()
    {
        IOn = false;
        if (IsFirst)
        {
            foreach (GameObject G in GameObject.FindGameObjectsWithTag("UIweapon2"))
            {
                GUIweapon other = G.GetComponent<GUIweapon>();
                if (other != null && other != this && other.slot != null
                    && other.slot.localPosition + new Vector3(0, 0, -0.01f) == GUIweaponManager.orin2)
                {
                    G.transform.localPosition = GUIweaponManager.orin1;
                }
            }
            transform.localPosition = GUIweaponManager.orin2;
            IsFirst = false;
        }
        else
        {
            // No slot saw the drag, so orin2 may be left over from an earlier one.
            transform.localPosition = orin;
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (IOn == false && other.GetComponent<GUIbattery>() != null)
        {
            slot = other.transform;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform == slot)
        {
            slot = null;
        }
    }

    /** Focus for the tooltip: GUI_Weapon_Data shows this type's numbers and, on a
     *  battery slot ("UIweapon"), that battery's bonus.
     */
    void OnMouseOver()
    {
        GUI_Weapon_Data.Type = type;
        if (slot != null && slot.tag == "UIweapon")
        {
            GUI_Weapon_Data.Battery = slot.name;
        }
        else
        {
            GUI_Weapon_Data.Battery = string.Empty;
        }
    }

    void OnMouseExit()
    {
        // The pointer can leave the button for a frame while dragging, before Update catches up.
        if (IOn == false)
        {
            GUI_Weapon_Data.Type = string.Empty;
            GUI_Weapon_Data.Battery = string.Empty;
        }
    }
}
