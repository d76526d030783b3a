/*
 * Emits smoke particles in bursts while the object named "tank" is within Dis. Each frame of a
 * burst spawns one prefab, turns it to angle plus a random spread of up to ac, and pushes it along
 * its local down by Sspeed. After Inum particles it pauses for tm seconds. Tank-mounted emitters
 * pick their prefab and spread from the upgrade level.
 */
using UnityEngine;

public class smoke : MonoBehaviour {
    public bool NotRandom;
    public bool IsActive;
    public float Dis=4;

	public float angle;
    public float ac;

	public float Sspeed;

	public Rigidbody2D sm;

	public int Inum;

	public float tm;

    public bool IsTank;

    public Rigidbody2D sm1;
    public Rigidbody2D sm2;
    public Rigidbody2D sm3;

    public Vector2 tar;
    public Vector2 pos;
    public Vector2 dis;
    public float distance;

	public int i;

	public bool button;

	// Use this for initialization
	void Start () {
		
		button = true;
		
		i = 0;

        if (NotRandom == false)
        {
            // The integer overload, so the heading is a whole degree from -180 to 179.
            angle = Random.Range(-180, 180);
        }

	}
	
	// Update is called once per frame
	void Update () {

        tar = (Vector2)GameObject.Find("tank").transform.position;
	    pos = (Vector2)transform.position;
        dis = tar - pos;
        distance = Mathf.Sqrt(dis.x * dis.x + dis.y * dis.y);
        // The burst count grows only while the tank is in range, so leaving range pauses a burst
        // midway and it resumes on return.
        if (distance <= Dis)
        {

            IsActive = true;

        }
        else
        {
            IsActive = false;
        }
        

		if(button==true && IsActive==true)
		{
	      Rigidbody2D clone = Instantiate(sm);
	      clone.transform.position = transform.position;
			clone.transform.eulerAngles = new Vector3(0, 0, angle+Random.Range(-ac,ac));
	      clone.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.down * Sspeed);
	      
			i=i+1;
		
		}
		
		// Ends a burst after Inum particles, resets the count for the next one and reopens after
		// a pause of tm.
		if(i>=Inum)
		{	
		    button = false;
            i = 0; 
		    Invoke("OpenButton", tm);

		}

        // Runs after spawning, so a changed upgrade level affects particles from the next frame.
        if (IsTank == true)
        {
            SetTank();
        }



	}
	
	void OpenButton()

	{
		button=true;
	}

    void SetTank()
    {
        // For tank types 1 and 2, levels 1, 2 and 3 give spreads of 15, 17 and 20 with prefabs
        // sm1, sm2 and sm3. Any other level keeps the current values.
        if (TankManager.TankType == 1 || TankManager.TankType == 2)
        {
            if (GUI_UpgradeManager.Status2_Level == 1)
            {
                ac = 15;
                sm = sm1;
            }

            if (GUI_UpgradeManager.Status2_Level == 2)
            {
                ac = 17;
                sm = sm2;
            }

            if (GUI_UpgradeManager.Status2_Level == 3)
            {
                ac = 20;
                sm = sm3;
            }
        
        }


    }


	

}
