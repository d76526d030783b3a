/*
 * Spawns one Cargo with a weapon type code, drawn at random from a band chosen by
 * shop2.CargoSpawntype. Start copies the band setting, and Hajime sets min and max 0.1 s later and
 * raises temp. On the next Update a number is drawn and mapped through Number to a type string.
 * That string is written into the Cargo object's Cargo component, and the object is instantiated
 * once.
 */
using UnityEngine;

public class CargoSpawner : MonoBehaviour {

	public GameObject Cargo;

	public string type;
	public int Num;
	public int max;
	public int min;
	public static int i;
	/// <summary>
	/// k is shared by all spawners: it is 1 when the last Number call matched an enabled type and 0
	/// otherwise.
	/// </summary>
	public static int k;

	public bool temp;

	/// <summary>
	/// Each _n flag enables type n. A disabled or unmatched number leaves type as it was after the
	/// previous draw.
	/// </summary>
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
	public bool _19 = true;

	public static int CargoSpawnType = 0;

	void Start () {
		CargoSpawnType = shop2.CargoSpawntype;
		Invoke("Hajime", 0.1f);
	}

	void Hajime () {
		// Band 1 gives types 1 to 6, band 2 gives 7 to 9, band 4 gives 10 to 15 and band 3 gives
		// 16 to 19. Any other value leaves min and max at their inspector values.
		if(CargoSpawnType == 1){max = 6; min = 1;}
		if(CargoSpawnType == 2){max = 9; min = 7;}
		if(CargoSpawnType == 4){max = 15; min = 10;}
		if(CargoSpawnType == 3){max = 19; min = 16;}
		temp = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(temp){
			// RandomN receives bounds widened by one on each side; for example, band 2 passes 6
			// and 10.
			Num = GameObject.Find("MainManager").GetComponent<RandomManager>().RandomN(min-1, max+1);

			Number();
			Cargo.GetComponent<Cargo>().CargoType = type;
			Cargo.transform.position = transform.position;
			Instantiate(Cargo);
			// Clearing temp limits spawning to one cargo per Hajime call.
			temp = false;
		}
	}

	void Number () {

		// When nothing matches, k becomes 0 but type keeps its previous value, and that value is
		// still written to the cargo.
		if(Num == 1 && _1){type = "1_SMG"; k=1;}
		else if(Num == 2 && _2){type = "2_HMG"; k=1;}
		else if(Num == 3 && _3){type = "3_SSG"; k=1;}
		else if(Num == 4 && _4){type = "4_HSG"; k=1;}
		else if(Num == 5 && _5){type = "5_LRF"; k=1;}
		else if(Num == 6 && _6){type = "6_HRF"; k=1;}
		else if(Num == 7 && _7){type = "7_GTL"; k=1;}
		else if(Num == 8 && _8){type = "8_CAN"; k=1;}
		else if(Num == 9 && _9){type = "9_GRE"; k=1;}
		else if(Num == 10 && _10){type = "10_FRE"; k=1;}
		else if(Num == 11 && _11){type = "11_FRS"; k=1;}
		else if(Num == 12 && _12){type = "12_FMG"; k=1;}
		else if(Num == 13 && _13){type = "13_CAF"; k=1;}
		else if(Num == 14 && _14){type = "14_MIF"; k=1;}
		else if(Num == 15 && _15){type = "15_MEF"; k=1;}
		else if(Num == 16 && _16){type = "16_ROC"; k=1;}
		else if(Num == 17 && _17){type = "17_GRM"; k=1;}
		else if(Num == 18 && _18){type = "18_MIN"; k=1;}
		else if(Num == 19 && _19){type = "19_MAG"; k=1;}
		else {k=0;}
	}
}
