/*
 * Start chooses one boss scenario from MainManager.BossType_A, skipping scenarios whose Tp flag is
 * off, sets the hive and boss counts from the current stage, then spawns the bosses.
 */
using UnityEngine;

public class BossManager : MonoBehaviour {

	public int Type;
	public bool[] Tp;
	public GameObject Boss;
	public int SpawnNum;
	public bool IsRandom;

	public GameObject BossB;
	public GameObject CarB;
	public GameObject BossC;
	public GameObject BossD;
	public GameObject BossE;
	public static int Tptemp = 0;

	// Use this for initialization
	void Start () {

		if (MainManager.CurrentStage == 0) {
			MainManager.CurrentStage = 6;
		}

		// Tptemp is static and outlives this object, so the scenario picked last time is switched
		// off in this instance's Tp before choosing.
		Tp[Tptemp] = false;

		Type = MainManager.BossType_A;

		//チュートリアル用
		if (Type == 0) {
			Type = 1;
		}

		//シナリオ0
		if (Type == 1) {

			if (Tp[Type]) {
				
				Boss = BossB;
				HiveSpawner.Num = (int)(MainManager.CurrentStage / 3);
				SpawnNum = (int)MainManager.CurrentStage / 5;
				IsRandom = true;

				for (int i = 1; i <= 2; i++) {

					var clone = Instantiate (CarB);

				}
				Tptemp = Type;

			} else {

				// Bumping Type lets the next block run in the same pass, e.g. type 1 with Tp[1]
				// off falls to scenario 2.
				Type = Type + 1;

			}


		}

		//シナリオ1
		if (Type == 2) {

			if (Tp[Type]) {
				
				Boss = BossC;
				HiveSpawner.Num = (int)(MainManager.CurrentStage / 2.5f);
				SpawnNum = (int)MainManager.CurrentStage / 5;
				IsRandom = false;
				Tptemp = Type;

			} else {

				Type = Type + 1;

			}


		}

		//シナリオ2
		if (Type == 3) {

			if (Tp[Type]) {
				
				Boss = BossD;
				HiveSpawner.Num = (int)(MainManager.CurrentStage / 2.5f);
				SpawnNum = (int)(MainManager.CurrentStage / 2.5f);
				IsRandom = true;
				Tptemp = Type;

			} else {

				Type = Type + 1;

			}
		
		}

		//シナリオ3
		if (Type == 4) {
			
			// Scenario 4 checks no flag, so every skipped chain ends here.
			Boss = BossE;
			HiveSpawner.Num = (int)(MainManager.CurrentStage / 2.5f);
			SpawnNum = (int)MainManager.CurrentStage / 5;
			IsRandom = false;
			Tptemp = Type;

		}

		// At stage 6 every scenario but 3 spawns (int)6 / 5 = 1 boss; scenario 3 spawns (int)(6 /
		// 2.5) = 2.
		for (int i = 1; i <= SpawnNum; i++) {

			var clone = Instantiate (Boss);

			if (IsRandom) {
				clone.transform.position = new Vector3 (Random.Range (-6, 6), Random.Range (-6, 6), clone.transform.position.z);
			}

			if (clone.GetComponent<EnemyC> () != null) {
				clone.GetComponent<EnemyC> ().temp_angle = Random.Range (90*i,90*(i+0.5f)) * Mathf.Deg2Rad;
			}

		}

	
	}
	

}
