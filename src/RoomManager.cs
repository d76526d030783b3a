/*
 * Sets up and watches one room of a stage-based tank game. On Start, TP reads
 * MainManager.CurrentStage and writes that stage's enemy caps, timers, prices, ranges and shutdown
 * flags into static fields that other scripts read. Depending on IsSafe, TP also rolls shutdown
 * flags, destroys named hive spawners or spawns creatures. checkNumber then fills a list with
 * distinct random numbers. Every frame, CountNum scans enemy-tagged objects to set IsActive, and
 * Update freezes or restores the tank's movement, turrets and camera effect according to
 * DoorManager.IsSafet.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Its static fields are shared by every instance, so if several rooms run Start, each TP call
/// overwrites the values written by the one before.
/// </summary>
public class RoomManager : MonoBehaviour
{
    /// <summary>
    /// Picks between the two setups in TP: when true, prices, ranges and random shutdown rolls are
    /// set; when false, named hive spawners are destroyed, or creatures are spawned on stage 11. In
    /// Update, it also forces IsActive off while i is zero.
    /// </summary>
    public bool IsSafe;
    /// <summary>
    /// Recomputed by CountNum each frame. It is true when an enemy is near the lift, when a spawner
    /// was seen, or when the closest enemy has an enabled Collider2D.
    /// </summary>
    public bool IsActive;

    /// <summary>
    /// Static copy of IsActive for other scripts. Update copies it before CountNum runs, so it
    /// holds the previous frame's decision.
    /// </summary>
    public static bool IA;


    public GameObject box;
    /// <summary>
    /// Prefab that TP clones three times on stage 11 when IsSafe is false.
    /// </summary>
    public GameObject alie;

    public int i;
    public int it;

    /// <summary>
    /// Start points this at the same list object as mNumberList, so numbers that checkNumber adds
    /// afterwards are also seen through this static reference.
    /// </summary>
    public static List<int> List;

    /// <summary>
    /// Grows in checkNumber until it holds TypeNum + 1 distinct values, for example two values on
    /// stage 1 where TypeNum is 1.
    /// </summary>
    public List<int> mNumberList = new List<int>();

    /// <summary>
    /// Holds the latest value from rangeNumber; checkNumber reads it straight after each draw.
    /// </summary>
    public int rangeNubers;
    // 産む種類
    public static int TypeNum;
    // 種類Num
    public int MinNum;
    /// <summary>
    /// TP sets MinNum and MaxNum per stage, and rangeNumber passes them on to RandomN widened by
    /// one on each side.
    /// </summary>
    public int MaxNum;

    /// <summary>
    /// TP writes these once per stage. Random.Range with int arguments excludes its upper bound, so
    /// resource = Random.Range(12, 18) gives 12 to 17.
    /// </summary>
    public static int resource;
    public static int respawnT;
    public static int Max;
    public static int Min;

    /// <summary>
    /// The C and S pairs, like the plain Max and Min, are assigned only in safe rooms. The B pair
    /// is set regardless of IsSafe on stages 1 to 11 and left alone on stages 0 and 12.
    /// </summary>
    public static int MaxC;
    public static int MinC;
    public static int MaxB;
    public static int MinB;
    public static int MaxS;
    public static int MinS;

    /// <summary>
    /// On stages 1 to 12, TP clears all three flags first, and only the safe-room rolls can raise
    /// them. In an unsafe room they therefore stay false.
    /// </summary>
    public static bool IShutDown0;
    public static bool IShutDown;
    public static bool IShutDown2;
    public static float IShutDown3Num;

    public static bool temp;
    /// <summary>
    /// Set in safe rooms. The exceptions are that the tutorial zeroes price2 and the unsafe stage
    /// 11 room sets price to 30.
    /// </summary>
    public static float price;
    public static float price2;
    public static float price3;

    /// <summary>
    /// Loop counter for the creature spawn in TP; because it is static, every instance shares it.
    /// </summary>
    public static int j;


    // 乱数値
    public int x;
    /// <summary>
    /// x, y and z keep the three shutdown rolls made in TP, each an int from 0 to 79.
    /// </summary>
    public int y;
    public int z;

    /// <summary>
    /// These hold squared distances. CountNum resets both to infinity before each scan and stores
    /// the sqrMagnitude of the nearest enemy to the player and to the lift.
    /// </summary>
    public float distance = Mathf.Infinity;
    public float distance2 = Mathf.Infinity;

    /// <summary>
    /// Nearest active enemy to the player. CountNum only ever replaces it and never sets it to
    /// null, so it can still hold an earlier target.
    /// </summary>
    public GameObject ClosestTarget;
    /// <summary>
    /// Set to the last enemy in the scan that carries a spawner component, whatever its distance.
    /// </summary>
    public GameObject CloseHive;
    /// <summary>
    /// Nearest active enemy to the lift, kept only while its squared distance is below 30.
    /// </summary>
    public GameObject CloseToDoor;


    // Use this for initialization
    void Start()
    {
        List = mNumberList;
        // Order matters here. TP sets TypeNum, MinNum and MaxNum for the current stage, and
        // checkNumber needs all three.
        TP();
        checkNumber();
        // The room starts inactive; CountNum decides the state from the first Update onward.
        IsActive = false;
    }

    // Update is called once per frame
    void Update()
    {
        IA = IsActive;

        CountNum ();

        // This runs after CountNum, so in a safe room with i at zero, IsActive ends the frame
        // false whatever the enemy scan found.
        if (IsSafe && i == 0)
        {
            IsActive = false;
        }
        // While IsSafet holds on a non-tutorial stage, the tank is frozen. Movement, both turret
        // scripts, all four weapons' IsBullet and the magnet pivot sprite are turned off, and the
        // tank is put back at (0, 0.05, 0) on every frame.
        if (DoorManager.IsSafet && MainManager.CurrentStage != 0)
        {
            (GameObject.Find("Main Camera").GetComponent("ContrastVignette") as MonoBehaviour).enabled = false;
            TankMove.IsMove = false;
            GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").GetComponent<GrooveSwitchLeft>().enabled = false;
            GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").GetComponent<GrooveSwitchLeft>().enabled = false;
            GameObject.Find("tank").transform.FindChild("batteryL").GetComponent<BatteryLook>().enabled = false;
            GameObject.Find("tank").transform.FindChild("batteryR").GetComponent<BatteryLook>().enabled = false;
            GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").FindChild("WeaponL1").GetComponent<Weapon>().IsBullet = false;
            GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").FindChild("WeaponL2").GetComponent<Weapon>().IsBullet = false;
            GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR1").GetComponent<Weapon>().IsBullet = false;
            GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR2").GetComponent<Weapon>().IsBullet = false;
            GameObject.Find("MagnetFollow").transform.FindChild("pivot").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("tank").transform.position = new Vector3(0, 0.05f, 0);
        }
        else if (MainManager.CurrentStage != 0 && DeadManager.IsDead == false)
        {
            (GameObject.Find("Main Camera").GetComponent("ContrastVignette") as MonoBehaviour).enabled = true;
            TankMove.IsMove = true;
            GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").GetComponent<GrooveSwitchLeft>().enabled = true;
            GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").GetComponent<GrooveSwitchLeft>().enabled = true;
            GameObject.Find("tank").transform.FindChild("batteryL").GetComponent<BatteryLook>().enabled = true;
            GameObject.Find("tank").transform.FindChild("batteryR").GetComponent<BatteryLook>().enabled = true;

            // The magnet pivot sprite is shown again only while GUIpannelManager.IsActive is
            // false.
            if (GUIpannelManager.IsActive == false)
            {
                GameObject.Find("MagnetFollow").transform.FindChild("pivot").GetComponent<SpriteRenderer>().enabled = true;
            }
        }

    }

    /// <summary>
    /// Finds the nearest active enemies to the player and to the lift, then decides IsActive. If
    /// none of the final conditions match, IsActive keeps its earlier value.
    /// </summary>
    void CountNum ()
    {
        // With no enemy in the scene, the room goes inactive and the lift target is cleared.
        // ClosestTarget and CloseHive keep their values, and the checks below still run on them.
        if (GameObject.FindWithTag("enemy") == null)
        {
            IsActive = false;
            CloseToDoor = null;
        }
        else
        {
            // ゲームオブジェクト配列を作成し、
            // 敵タグのオブジェクトを探して格納していく
            GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("enemy");
            // プレイヤーの座標
            Vector3 player = GameObject.FindGameObjectWithTag("player").transform.position;
            // ドアの座標
            Vector3 door = GameObject.Find("lift").transform.position;
            // Reset on every call so the nearest enemy is found afresh instead of being compared
            // with the previous frame's distance.
            distance = Mathf.Infinity;
            distance2 = Mathf.Infinity;
            foreach (GameObject t in gameObjects)
            {
                // 敵のポジションを取得して、
                // プレイヤーと敵の座標からベクトルを求める
                Vector3 diff = t.transform.position - player;
                // 敵とドアの座標からベクトルを求める
                Vector3 diff2 = t.transform.position - door;
                // 求めたベクトルから距離を求める
                float curDistance = diff.sqrMagnitude;
                // Squared lengths skip the square root and keep the same ordering as true
                // distances.
                float curDistance2 = diff2.sqrMagnitude;
                // 今見つけた敵のほうが近かったら、
                // curDistanceとclosetTargetを上書き更新する
                if (curDistance < distance && t.activeSelf == true && MainManager.CurrentStage != 0)
                {
                    ClosestTarget = t;
                    distance = curDistance;
                }
                // This test does not use distance: when several spawners exist, the last one in
                // the array is kept.
                if (t.GetComponent<spawner>() != null)
                {
                    CloseHive = t;
                }

                // 今見つけた敵のほうがドアに近かったら、
                // distance2とCloseToDoorを上書き更新する
                if (curDistance2 < distance2 && t.activeSelf == true && MainManager.CurrentStage != 0)
                {
                    distance2 = curDistance2;
                    CloseToDoor = t;
                }
            }
            // The threshold applies to a squared distance, so an enemy about 5.48 units from the
            // lift or farther (5.48² ≈ 30) is dropped. The target is also cleared when no active
            // enemy was found, because distance2 then stays infinite.
            if (distance2 >= 30)
            {
                CloseToDoor = null;
            }
        }
        // The checks run in order. IsSafet forces false, and a spawner or an enemy near the lift
        // forces true. Otherwise the closest target's Collider2D decides: an active target whose
        // collider is disabled makes the room inactive.
        if (DoorManager.IsSafet == true)
        {
            IsActive = false;
        }
        else if (CloseHive != null || CloseToDoor != null)
        {
            IsActive = true;
        }
        else if (ClosestTarget != null && ClosestTarget.activeSelf == true && ClosestTarget.GetComponent<Collider2D>() != null)
        {
            if (ClosestTarget.GetComponent<Collider2D>().enabled == true)
            {
                IsActive = true;
            }
            else
            {
                IsActive = false;
            }
        }

    }

    void Iplus()
    {
        it = it + 1;
    }

    /// <summary>
    /// Keeps drawing until the list holds TypeNum + 1 distinct values and throws away duplicates.
    /// For example, stage 7 with TypeNum 3 needs four different numbers.
    /// </summary>
    public void checkNumber()
    {
        while (mNumberList.Count <= TypeNum)
        {
            rangeNumber();
            if (!mNumberList.Contains(rangeNubers))
            {
                mNumberList.Add(rangeNubers);
            }
            else
            {
                // A repeated value is simply not added, and the loop draws again.
                continue;
            }
        }
    }
    public void rangeNumber()
    {
        // Looks up MainManager by name on every call. The bounds passed are widened by one on each
        // side, for example 0 and 5 on stage 1 where MinNum is 1 and MaxNum is 4.
        rangeNubers = GameObject.Find("MainManager").GetComponent<RandomManager>().RandomN(MinNum - 1, MaxNum + 1);
    }
    /// <summary>
    /// Applies the settings for MainManager.CurrentStage and runs only one branch. Any static field
    /// a branch does not assign keeps the value a previous stage left.
    /// </summary>
    void TP()
    {
        //  チュートリアル
        if (MainManager.CurrentStage == 0)
        {
            // In the tutorial, 10 * 10 gives both enemy caps 100, and TypeNum 0 makes checkNumber
            // draw a single number.
            EnemyManager.EneNum_Max = 10*10;
            EnemyManager.Ene1Num_Max = 10 * 10;

            TypeNum = 0;
            resource = 0;
            price2 = 0;

            MinNum = 1;
            MaxNum = 3;

            // In the safe tutorial room, IShutDown is raised with no roll; this branch does not
            // reset IShutDown0 or IShutDown2.
            if (IsSafe == true)
            {
                IShutDown = true;

                MinC = 1;
                MaxC = 2;
            }
        }
        //  資源室１
        else if (MainManager.CurrentStage == 1)
        {
            // The flags are cleared first so that only this stage's rolls can raise them.
            IShutDown0 = false;
            IShutDown = false;
            IShutDown2 = false;

            TypeNum = 1;

            EnemyManager.EneNum_Max = 5;
            EnemyManager.Ene1Num_Max = 45;

            resource = UnityEngine.Random.Range(12, 18);
            respawnT = 60;

            MinNum = 1;
            MaxNum = 4;

            MaxB = 2;
            MinB = 1;

            // The safe room sets fixed prices, three independent shutdown rolls and the plain, C
            // and S ranges.
            if (IsSafe == true)
            {
                price = 10;
                price2 = 10;

                if ((x = UnityEngine.Random.Range(0, 80)) >= 0)
                {
                    IShutDown0 = true;
                }

                if ((y = UnityEngine.Random.Range(0, 80)) >= 0)
                {
                    IShutDown = true;
                }

                if ((z = UnityEngine.Random.Range(0, 80)) >= 80)
                {
                    IShutDown2 = true;
                }

                Max = 1;
                Min = 1;

                MinC = 1;
                MaxC = 1;

                IShutDown3Num = 120;

                price3 = 3;

                MinS = 1;
                MaxS = 6;

            }
            else
            {

            }
        }
        //  資源室２
        else if (MainManager.CurrentStage == 2)
        {
            IShutDown0 = false;
            IShutDown = false;
            IShutDown2 = false;

            TypeNum = 1;

            EnemyManager.EneNum_Max = 3;
            EnemyManager.Ene1Num_Max = 50;

            resource = UnityEngine.Random.Range(15, 25);
            respawnT = 60;

            MinNum = 1;
            MaxNum = 10;
            CargoR_Spawner.NumR = 1;
            MaxB = 0;
            MinB = 0;

            if (IsSafe == true)
            {
                price = 10;
                price2 = 10;

                if ((x = UnityEngine.Random.Range(0, 80)) >= 90)
                {
                    IShutDown0 = true;
                }

                if ((y = UnityEngine.Random.Range(0, 80)) >= 50)
                {
                    IShutDown = true;
                }

                if ((z = UnityEngine.Random.Range(0, 80)) >= 20)
                {
                    IShutDown2 = true;
                }

                Max = 1;
                Min = 1;

                MinC = 1;
                MaxC = 3;

                IShutDown3Num = 120;

                price3 = 3;

                MinS = 1;
                MaxS = 6;

            }
            else
            {

            }
        }
        //  資源室３
        else if (MainManager.CurrentStage == 3)
        {
            IShutDown0 = false;
            IShutDown = false;
            IShutDown2 = false;

            TypeNum = 1;

            EnemyManager.EneNum_Max = 4;
            EnemyManager.Ene1Num_Max = 55;

            resource = UnityEngine.Random.Range(8, 12);
            respawnT = 16;

            // HiveSpawner.Num is assigned whether or not the room is safe; the unsafe branch below
            // then destroys spawners by name.
            HiveSpawner.Num = 2;

            MinNum = 1;
            MaxNum = 10;

            MaxB = 2;
            MinB = 1;

            CargoR_Spawner.NumR = 1;

            if (IsSafe == true)
            {
                price = 10;
                price2 = 15;

                if ((x = UnityEngine.Random.Range(0, 80)) >= 75)
                {
                    IShutDown0 = true;
                }

                if ((y = UnityEngine.Random.Range(0, 80)) >= 40)
                {
                    IShutDown = true;
                }

                if ((z = UnityEngine.Random.Range(0, 80)) >= 75)
                {
                    IShutDown2 = true;
                }

                Max = 2;
                Min = 2;

                MinC = 1;
                MaxC = 3;

                IShutDown3Num = 120;

                price3 = 3;

                MinS = 4;
                MaxS = 9;
            }
            else
            {
                // Each named spawner must exist in the scene, otherwise the .gameObject access on
                // the Find result fails before Destroy runs.
                GameObject desObj = GameObject.Find("HiveSpawner (1)").gameObject;
                Destroy(desObj);
                desObj = GameObject.Find("HiveSpawner (2)").gameObject;
                Destroy(desObj);
            }
        }
        //  機械室１
        else if (MainManager.CurrentStage == 4)
        {
            IShutDown0 = false;
            IShutDown = false;
            IShutDown2 = false;

            TypeNum = 2;

            EnemyManager.EneNum_Max = 6;
            EnemyManager.Ene1Num_Max = 60;

            resource = UnityEngine.Random.Range(10, 15);
            respawnT = 14;

            HiveSpawner.Num = 3;

            MinNum = 1;
            MaxNum = 10;

            MaxB = 4;
            MinB = 1;

            CargoR_Spawner.NumR = 1;

            if (IsSafe == true)
            {
                price = 20;
                price2 = 15;

                // Each roll is an int from 0 to 79. A threshold of 75 raises the flag for the five
                // values 75 to 79, a one-in-sixteen chance.
                if ((x = UnityEngine.Random.Range(0, 80)) >= 75)
                {
                    IShutDown0 = true;
                }

                if ((y = UnityEngine.Random.Range(0, 80)) >= 75)
                {
                    IShutDown = true;
                }

                if ((z = UnityEngine.Random.Range(0, 80)) >= 75)
                {
                    IShutDown2 = true;
                }

                Max = 2;
                Min = 1;


                MinC = 2;
                MaxC = 3;

                IShutDown3Num = 80;

                price3 = 5;

                MinS = 4;
                MaxS = 15;
            }
            else
            {
                GameObject desObj = GameObject.Find("HiveSpawner (1)").gameObject;
                Destroy(desObj);
                desObj = GameObject.Find("HiveSpawner (2)").gameObject;
                Destroy(desObj);
                desObj = GameObject.Find("HiveSpawner (3)").gameObject;
                Destroy(desObj);
            }
        }
        //  機械室２
        else if (MainManager.CurrentStage == 5)
        {
            IShutDown0 = false;
            IShutDown = false;
            IShutDown2 = false;

            TypeNum = 2;

            EnemyManager.EneNum_Max = 8;
            EnemyManager.Ene1Num_Max = 60;

            resource = UnityEngine.Random.Range(15, 24);
            // From this stage on, respawnT is random as well: Random.Range(5, 10) gives 5 to 9.
            respawnT = UnityEngine.Random.Range(5, 10);

            HiveSpawner.Num = 4;

            MinNum = 1;
            MaxNum = 10;

            MaxB = 4;
            MinB = 1;

            CargoR_Spawner.NumR = 2;

            if (IsSafe == true)
            {
                price = 30;
                price2 = 15;

                if ((x = UnityEngine.Random.Range(0, 80)) >= 75)
                {
                    IShutDown0 = true;
                }

                if ((y = UnityEngine.Random.Range(0, 80)) >= 75)
                {
                    IShutDown = true;
                }

                if ((z = UnityEngine.Random.Range(0, 80)) >= 75)
                {
                    IShutDown2 = true;
                }

                Max = 2;
                Min = 1;

                MinC = 2;
                MaxC = 3;

                IShutDown3Num = 80;

                price3 = 5;

                MinS = 1;
                MaxS = 15;
            }
            else
            {
                GameObject desObj = GameObject.Find("HiveSpawner (1)").gameObject;
                Destroy(desObj);
                desObj = GameObject.Find("HiveSpawner (2)").gameObject;
                Destroy(desObj);
                desObj = GameObject.Find("HiveSpawner (3)").gameObject;
                Destroy(desObj);
            }
        }
        //  機械室３
        else if (MainManager.CurrentStage == 6)
        {
            // This stage has no unsafe branch and does not assign HiveSpawner.Num, so the earlier
            // value stays.
            TypeNum = 2;

            IShutDown0 = false;
            IShutDown = false;
            IShutDown2 = false;

            CargoR_Spawner.NumR = 1;

            TypeNum = 2;

            EnemyManager.EneNum_Max = 8;
            EnemyManager.Ene1Num_Max = 70;

            resource = UnityEngine.Random.Range(25, 35);
            respawnT = UnityEngine.Random.Range(10, 20);

            MinNum = 1;
            MaxNum = 3;

            MaxB = 4;
            MinB = 1;

            if (IsSafe == true)
            {
                price = 20;
                price2 = 15;

                if ((x = UnityEngine.Random.Range(0, 80)) >= 75)
                {
                    IShutDown0 = true;
                }

                if ((y = UnityEngine.Random.Range(0, 80)) >= 81)
                {
                    IShutDown = true;
                }

                if ((z = UnityEngine.Random.Range(0, 80)) >= 60)
                {
                    IShutDown2 = true;
                }

                Max = 2;
                Min = 1;

                MinC = 3;
                MaxC = 3;

                IShutDown3Num = 80;

                price3 = 5;

                MinS = 1;
                MaxS = 15;
            }
        }
        //  プロトタイプ室１
        else if (MainManager.CurrentStage == 7)
        {
            IShutDown0 = false;
            IShutDown = false;
            IShutDown2 = false;

            TypeNum = 3;

            EnemyManager.EneNum_Max = 7;
            EnemyManager.Ene1Num_Max = 70;

            resource = UnityEngine.Random.Range(12, 20);
            respawnT = UnityEngine.Random.Range(15, 27);

            HiveSpawner.Num = 4;

            // A narrow range: RandomN receives 10 and 15, and with TypeNum 3, checkNumber must
            // collect four distinct values from it.
            MinNum = 11;
            MaxNum = 14;

            MaxB = 3;
            MinB = 3;

            CargoR_Spawner.NumR = 2;

            if (IsSafe == true)
            {
                price = 30;
                price2 = 30;

                if ((x = UnityEngine.Random.Range(0, 80)) >= 70)
                {
                    IShutDown0 = true;
                }

                if ((y = UnityEngine.Random.Range(0, 80)) >= 81)
                {
                    IShutDown = true;
                }

                if ((z = UnityEngine.Random.Range(0, 80)) >= 80)
                {
                    IShutDown2 = true;
                }

                Max = 3;
                Min = 3;

                MinC = 4;
                MaxC = 4;

                IShutDown3Num = 80;

                price3 = 10;

                MinS = 12;
                MaxS = 15;
            }
            else
            {
                // Five spawners are destroyed by name, so all five must be present in this stage's
                // scene.
                GameObject desObj = GameObject.Find("HiveSpawner (1)").gameObject;
                Destroy(desObj);
                desObj = GameObject.Find("HiveSpawner (2)").gameObject;
                Destroy(desObj);
                desObj = GameObject.Find("HiveSpawner (3)").gameObject;
                Destroy(desObj);
                desObj = GameObject.Find("HiveSpawner (4)").gameObject;
                Destroy(desObj);
                desObj = GameObject.Find("HiveSpawner (5)").gameObject;
                Destroy(desObj);
            }
        }
        //  プロトタイプ室２
        else if (MainManager.CurrentStage == 8)
        {
            IShutDown0 = false;
            IShutDown = false;
            IShutDown2 = false;

            TypeNum = 3;

            EnemyManager.EneNum_Max = 8;
            EnemyManager.Ene1Num_Max = 80;

            resource = UnityEngine.Random.Range(16, 24);
            respawnT = UnityEngine.Random.Range(10, 18);

            HiveSpawner.Num = 5;

            MinNum = 7;
            MaxNum = 14;

            MaxB = 7;
            MinB = 1;

            CargoR_Spawner.NumR = 2;

            if (IsSafe == true)
            {
                price = 20;
                price2 = 30;

                if ((x = UnityEngine.Random.Range(0, 80)) >= 70)
                {
                    IShutDown0 = true;
                }

                if ((y = UnityEngine.Random.Range(0, 80)) >= 70)
                {
                    IShutDown = true;
                }

                if ((z = UnityEngine.Random.Range(0, 80)) >= 80)
                {
                    IShutDown2 = true;
                }

                Max = 3;
                Min = 1;

                MinC = 3;
                MaxC = 4;

                IShutDown3Num = 65;

                price3 = 10;
                
                MinS = 1;
                MaxS = 15;
            }
            else
            {
                GameObject desObj = GameObject.Find("HiveSpawner (1)").gameObject;
                Destroy(desObj);
                desObj = GameObject.Find("HiveSpawner (2)").gameObject;
                Destroy(desObj);
                desObj = GameObject.Find("HiveSpawner (3)").gameObject;
                Destroy(desObj);
                desObj = GameObject.Find("HiveSpawner (4)").gameObject;
                Destroy(desObj);
                desObj = GameObject.Find("HiveSpawner (5)").gameObject;
                Destroy(desObj);
                desObj = GameObject.Find("HiveSpawner (6)").gameObject;
                Destroy(desObj);
            }
        }
        //  プロトタイプ室３
        else if (MainManager.CurrentStage == 9)
        {
            IShutDown0 = false;
            IShutDown = false;
            IShutDown2 = false;

            TypeNum = 4;

            EnemyManager.EneNum_Max = 11;
            EnemyManager.Ene1Num_Max = 90;

            resource = UnityEngine.Random.Range(21, 30);
            respawnT = UnityEngine.Random.Range(8, 15);

            HiveSpawner.Num = 6;

            MinNum = 5;
            MaxNum = 14;

            MaxB = 7;
            MinB = 1;

            CargoR_Spawner.NumR = 2;

            if (IsSafe == true)
            {
                price = 20;
                price2 = 30;

                if ((x = UnityEngine.Random.Range(0, 80)) >= 70)
                {
                    IShutDown0 = true;
                }

                if ((y = UnityEngine.Random.Range(0, 80)) >= 70)
                {
                    IShutDown = true;
                }

                if ((z = UnityEngine.Random.Range(0, 80)) >= 80)
                {
                    IShutDown2 = true;
                }

                Max = 3;
                Min = 1;

                MinC = 2;
                MaxC = 4;

                IShutDown3Num = 65;

                price3 = 10;

                MinS = 1;
                MaxS = 15;
            }
            else
            {
                GameObject desObj = GameObject.Find("HiveSpawner (1)").gameObject;
                Destroy(desObj);
                desObj = GameObject.Find("HiveSpawner (2)").gameObject;
                Destroy(desObj);
                desObj = GameObject.Find("HiveSpawner (3)").gameObject;
                Destroy(desObj);
            }
        }
        //  自動制御室
        else if (MainManager.CurrentStage == 10)
        {
            // Like stage 6, this stage has no unsafe branch and leaves HiveSpawner.Num unchanged.
            IShutDown0 = false;
            IShutDown = false;
            IShutDown2 = false;

            CargoR_Spawner.NumR = 2;

            TypeNum = 2;

            EnemyManager.EneNum_Max = 18;
            EnemyManager.Ene1Num_Max = 80;

            resource = UnityEngine.Random.Range(15, 30);
            respawnT = UnityEngine.Random.Range(20, 40);

            MinNum = 1;
            MaxNum = 4;

            MaxB = 7;
            MinB = 1;

            if (IsSafe == true)
            {
                price = 20;
                price2 = 30;

                if ((x = UnityEngine.Random.Range(0, 80)) >= 80)
                {
                    IShutDown0 = true;
                }

                if ((y = UnityEngine.Random.Range(0, 80)) >= 80)
                {
                    IShutDown = true;
                }

                if ((z = UnityEngine.Random.Range(0, 80)) >= 80)
                {
                    IShutDown2 = true;
                }

                Max = 3;
                Min = 1;

                MinC = 1;
                MaxC = 4;

                IShutDown3Num = 65;

                price3 = 10;

                MinS = 1;
                MaxS = 15;
            }
        }
        //  防御ユニット
        else if (MainManager.CurrentStage == 11)
        {
            IShutDown0 = false;
            IShutDown = false;
            IShutDown2 = false;

            TypeNum = 6;

            // Ene1Num_Max is not assigned on this stage, so the last value written to it remains.
            EnemyManager.EneNum_Max = 100;

            resource = UnityEngine.Random.Range(35, 50);
            respawnT = UnityEngine.Random.Range(10, 15);

            HiveSpawner.Num = 8;

            MinNum = 4;
            MaxNum = 16;

            MaxB = 7;
            MinB = 1;

            CargoR_Spawner.NumR = 3;

            if (IsSafe == true)
            {
                price = 40;
                price2 = 50;

                if ((x = UnityEngine.Random.Range(0, 80)) >= 70)
                {
                    IShutDown0 = true;
                }

                if ((y = UnityEngine.Random.Range(0, 80)) >= 75)
                {
                    IShutDown = true;
                }

                if ((z = UnityEngine.Random.Range(0, 80)) >= 70)
                {
                    IShutDown2 = true;
                }

                Max = 3;
                Min = 1;

                MinC = 2;
                MaxC = 4;

                IShutDown3Num = 65;

                price3 = 10;

                MinS = 1;
                MaxS = 9;
            }
            else
            {
                // 生物
                price = 30;

                // The loop runs for j = 0, 1 and 2, cloning alie three times. Int Random.Range(-6,
                // 6) puts each clone at whole x and y coordinates from -6 to 5, with z fixed at
                // -0.05.
                for (j = 0; j <= 2; j++)
                {
                    GameObject abc = Instantiate(alie);
                    abc.transform.position = new Vector3(UnityEngine.Random.Range(-6, 6), UnityEngine.Random.Range(-6, 6), -0.05f);
                }
            }

        }
        else if (MainManager.CurrentStage == 12)
        {
            IShutDown0 = false;
            IShutDown = false;
            IShutDown2 = false;

            TypeNum = 6;

            // Stage 12 assigns neither Ene1Num_Max nor MinB and MaxB, so those keep their previous
            // values.
            EnemyManager.EneNum_Max = 150;

            resource = UnityEngine.Random.Range(50, 60);
            respawnT = UnityEngine.Random.Range(10, 15);

            HiveSpawner.Num = 8;

            CargoR_Spawner.NumR = 3;

            MinNum = 4;
            MaxNum = 16;

            if (IsSafe == true)
            {
                price = 50;
                price2 = 100;

                if ((x = UnityEngine.Random.Range(0, 80)) >= 75)
                {
                    IShutDown0 = true;
                }

                if ((y = UnityEngine.Random.Range(0, 80)) >= 75)
                {
                    IShutDown = true;
                }

                if ((z = UnityEngine.Random.Range(0, 80)) >= 75)
                {
                    IShutDown2 = true;
                }

                Max = 9;
                Min = 1;

                MinC = 1;
                MaxC = 13;

                IShutDown3Num = 65;

                price3 = 10;

                MinS = 1;
                MaxS = 18;
            }
        }

    }

}
