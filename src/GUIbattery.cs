using UnityEngine;

/// <summary>
/// A drop slot for a dragged UI weapon. It records the weapon's type and lock state and moves the
/// return points GUIweaponManager.orin1 and orin2.
/// </summary>
public class GUIbattery : MonoBehaviour
{
    /** ION determinate is there any collision of "UIweapon" and "UIweapon2"
     */
    public bool ION;
    /// <summary>
    /// For "UIweapon" slots this is copied from the weapon being dragged. For "UIcargo" slots it
    /// goes either way, depending on IsGetCargo.
    /// </summary>
    public string type;
    public bool IsEmpty;
    public bool IsLocked;
    /** Value x as a temporary cell for battery slot collider to vibrate a little bit
     *  for the collider to update the changes of patter when collider is not really change
     *  and transform position / parent are in staying place.
     */
    private float x;
    /// <summary>
    /// Static, so one cargo slot that is handing its type back affects every cargo slot until
    /// IsGetCargoEnd clears it 0.1 s later.
    /// </summary>
    public static bool IsGetCargo = false;
    void Start()
    {
        x = 0.001f;
    }

    void Update()
    {
        // Flips the offset between +0.001 and -0.001 every frame so the physics engine keeps
        // sending OnTriggerStay2D while nothing else moves.
        GetComponent<Collider2D>().offset = new Vector2(x, 0);
        x = -x;
    }
    void OnTriggerStay2D(Collider2D other)
    {
        /** when UI weapon end collider (UIweapon2) collides a battery slot then 
         *  save the UI weapon's Type value for transmit data to another scrip.
         */

        if (other.tag == "UIweapon2" && other.GetComponent<GUIweapon>().IsFirst == false)
        {
            if (this.tag == "UIweapon")
            {
                type = other.GetComponent<GUIweapon>().type;
                IsLocked = other.GetComponent<GUIweapon>().IsLocked;
            }

            if (this.tag == "UIcargo")
            {
                if (IsGetCargo == true)
                {
                    if (type != null)
                    {
                        other.GetComponent<GUIweapon>().type = type;
                    }

                    // Several stay events can each schedule their own clear during the 0.1 s
                    // window; each one only sets the flag back to false.
                    Invoke("IsGetCargoEnd", 0.1f);
                }
                if (IsGetCargo == false)
                {
                    type = other.GetComponent<GUIweapon>().type;
                }
            }

            // ION makes this run once per drag: the first slot touched sets both return points and
            // marks the weapon IsFirst. ION is cleared again once the weapon's IOn turns false.
            if (other.GetComponent<GUIweapon>().IOn == true && ION == false)
            {
                other.GetComponent<GUIweapon>().IsFirst = true;
                // The -0.01 on z puts the returned button just in front of the slot.
                GUIweaponManager.orin1 = transform.localPosition + new Vector3(0, 0, -0.01f);
                GUIweaponManager.orin2 = transform.localPosition + new Vector3(0, 0, -0.01f);
                ION = true;
            }
            if (other.GetComponent<GUIweapon>().IOn == false)
            {
                ION = false;
            }

        }
        /** 1.when UI weapon collides again a battery slot then
         *  the orin2 vaule will chage to this battery's position
         *  become new destination button pull back to.
         * 
         *  2.But if current slot Has a permit (IsLocked).the orin2 vaule will
         *  sill use last battery position.
         */
        if (other.tag == "UIweapon2" && other.GetComponent<GUIweapon>().IsFirst == true && IsLocked == false)
        {
            // A locked slot never becomes the new return point, so orin2 stays on the last
            // unlocked slot.
            GUIweaponManager.orin2 = transform.localPosition + new Vector3(0, 0, -0.01f);
        }
    }
    /**
     *  This script will set "orin1" to this battey position
     *  while button be back place/  
     * */
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "UIweapon2" && other.GetComponent<GUIweapon>().IsFirst == true)
        {
            // Leaving a slot during a drag makes that slot the orin1 point.
            GUIweaponManager.orin1 = transform.localPosition + new Vector3(0, 0, -0.01f);
        }
    }
    void IsGetCargoEnd()
    {
        IsGetCargo = false;
    }
}
