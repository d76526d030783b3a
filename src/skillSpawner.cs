/*
 * Spawns one skill pickup. Shortly after start it reads the room's skill range, draws a number,
 * maps it to a skill name and a cooldown, and passes both to a new CargoSkill copy.
 */
using UnityEngine;

public class skillSpawner : MonoBehaviour
{
	[Header("Skill")]
	public GameObject skill;
	public GameObject clone;
	public static int i = 0;
	public string type;
	public int Num;
	public int max;
	public int min;
	public bool temp;
	public static int k;
	public int[] coolD;
	public int coolD_;
	//OK
	public bool _1 = true;
	public bool _2 = true;
	public bool _3 = true;
	public bool _4 = true;
	public bool _5 = true;
	public bool _6 = true;
	public bool _7 = true;
	public bool _8 = true;
	public bool _9 = true;
	public bool _10 = true;
	public bool _11 = true;
	public bool _12 = true;
	public bool _13 = true;
	public bool _14 = true;
	public bool _15 = true;
	public bool _16 = true;
	public bool _17 = true;
	public bool _18 = true;
	
	// Use this for initialization
	void Start ()
	{
		// The 0.1 s delay means the RoomManager values are read after other scripts have had a
		// chance to set them.
		Invoke("Hajime", 0.1f);
	}
	
	void Hajime()
	{
		max = RoomManager.MaxS;
		min = RoomManager.MinS;
		temp = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(temp == true)
		{
			// temp is set only by Hajime, so this block runs once, and the bounds are widened by
			// one on each side before RandomN.
			Num = GameObject.Find("MainManager").GetComponent<RandomManager>().RandomN(min -1, max + 1);
			Number();
			clone = Instantiate(skill);
			clone.GetComponent<CargoSkill>().typeName = type;
			clone.GetComponent<CargoSkill>().Num = coolD_;
			clone.transform.position = transform.position + new Vector3(0, 0, -0.1f);
			temp = false;
		}
	}
	
	void Number()
	{
		// Numbers 1 to 18 map in order to the skillManager flag names A_1 to F_3. A cleared _n
		// switch rejects its number, which leaves k at 0 and type unchanged.
		if(Num == 1 && _1)
		{
			type = "A_1";
			k = 1;	
		}
		else if(Num == 2 && _2)
		{
			type = "A_2";		
			k = 1;
		}
		else if(Num == 3 && _3)
		{
			type = "A_3";		
			k = 1;
		}
		else if(Num == 4 && _4)
		{
			type = "B_1";	
			k = 1;
		}
		else if(Num == 5 && _5)
		{
			type = "B_2";	
			k = 1;
		}
		else if(Num == 6 && _6)
		{
			type = "B_3";	
			k = 1;
		}
		else if(Num == 7&& _7)
		{
			type = "C_1";
			k = 1;
		}
		else if(Num == 8 && _8)
		{
			type = "C_2";
			k = 1;
		}
		else if(Num == 9 && _9)
		{
			type = "C_3";
			k = 1;
		}
		
		
		else if(Num == 10 && _10)
		{
			type = "D_1";
			k = 1;
		}
		else if(Num == 11 && _11)
		{
			type = "D_2";
			k = 1;
		}
		else if(Num == 12 && _12)
		{
			type = "D_3";
			k = 1;
		}
		
		
		else if(Num == 13 && _13)
		{
			type = "E_1";
			k = 1;
		}
		else if(Num == 14 && _14)
		{
			type = "E_2";
			k = 1;
		}
		else if(Num == 15 && _15)
		{
			type = "E_3";
			k = 1;
		}
		else if(Num == 16 && _16)
		{
			type = "F_1";
			k = 1;
		}
		else if(Num == 17 && _17)
		{
			type = "F_2";
			k = 1;
		}
		else if(Num == 18 && _18)
		{
			type = "F_3";
			k = 1;
		}
		else
		{k = 0;}
		
		// coolD is indexed by Num even when no skill matched, so it needs an entry for every value
		// RandomN can return.
		coolD_ = coolD[Num];
	}
}
