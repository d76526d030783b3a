/*
 * Runs a repeating charge cycle for the child probe. Every ChargingTime seconds it stops the
 * probe's orbit for five seconds. After 1.5 seconds of that it plays a sound, sets the shared
 * Charge flags using this ChargingRate, and blinks the probe mesh for 2.5 seconds.
 */
using UnityEngine;

public class probeShiled : MonoBehaviour
{
    public float ChargingRate;
    public float ChargingTime;

    public bool IsRecharging;
    public float temp_spped;
    public bool temp1 = false;
    public bool temp2 = false;
    public bool temp3;

    // Use this for initialization
    void Start() {
        temp3 = true;
        temp_spped = GetComponentInChildren<probe>()._angle_speed;
    }

    // Update is called once per frame
    void Update() {
        // StartCharge sets temp3 again, so one Invoke is queued per cycle and a new cycle starts
        // every ChargingTime seconds.
        if (temp3)
        {
            Invoke("StartCharge", ChargingTime);
            temp3 = false;
        }

        if (IsRecharging)
        {
            if (temp1)
            {
                // The speed is saved before being zeroed, so the else branch can restore the orbit
                // once OverCharge clears IsRecharging.
                temp_spped = GetComponentInChildren<probe>()._angle_speed;
                GetComponentInChildren<probe>()._angle_speed = 0f;				// WTF???
                Invoke("TurnOn", 1.5f);
                temp1 = false;
                Invoke("OverCharge", 5f);
            }
        }
        else
        {
            GetComponentInChildren<probe>()._angle_speed = temp_spped;
            temp1 = true;
        }
    }

    void TurnOn()
    {
        temp2 = true;
        Charge.chargeTemp = true;
        if (temp2)
        {
            GetComponent<AudioSource>().Play();
            Charge.IsCharging = true;
            Charge.ChargingRate = ChargingRate;
            temp2 = false;
        }
        // This toggles rather than sets, so the matching toggle in TurnOff puts the mesh back as
        // it was.
        transform.FindChild("probe").GetComponentInChildren<MeshRenderer>().enabled =
            !transform.FindChild("probe").GetComponentInChildren<MeshRenderer>().enabled;
        Invoke("TurnOff", 2.5f);
    }

    void TurnOff()
    {
        transform.FindChild("probe").GetComponentInChildren<MeshRenderer>().enabled =
            !transform.FindChild("probe").GetComponentInChildren<MeshRenderer>().enabled;
    }

    void OverCharge()
    {
        IsRecharging = false;
    }

    void StartCharge()
    {
        IsRecharging = true;
        temp3 = true;
    }
}
