/*
 * Runs the stage sequence of a run. Start opens in a room chosen from Start_Stage and shuffles
 * which room prefabs the normal stages will use. Update watches DoorManager each frame and, once
 * BG.black has been raised and reads false again, replaces the current room. Outside a safe state
 * it spawns a safe room and counts the stage up by one; in a safe state it spawns a combat room
 * picked by stage number, with bosses at 6 and 10, a clear room at 11 and the GameOver scene at
 * 12. Door activation in a safe state also starts a timed sequence that overrides the tank's
 * weapon reload times and later restores them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class MainManager : MonoBehaviour
{

    //----------------ID n行目--------------------
    //---------2:ルーム生成----	
    public float Start_Stage; //Start = 1 とかにすると 2-2から始まるよ 　挿入用
    /// <summary>
    /// Guards the weapon sequence in Update so it starts once per safe activation; countTemp clears
    /// it four seconds later.
    /// </summary>
    private bool temp;

    /// <summary>
    /// Slots 1 to 4 hold the four weapons' reload times saved by StartSet and written back by
    /// countTemp; slot 0 is not used, so the array needs at least five elements.
    /// </summary>
    public float[] tem;

    public GameObject RoomA;//ルーム
    public GameObject[] RoomA_; //ルーム
    /// <summary>
    /// Next slot of RoomA_ to spawn; it advances once per room in stages 3 to 5 and 7 to 9, six in
    /// all, matching the slots 0 to 5 that Set_A fills.
    /// </summary>
    public int a_;
    public GameObject Room_boss;//ボス部屋 

    public GameObject RoomB;   //ステージクリア
    public GameObject RoomSafe1;   //戦車選択
    public GameObject RoomSafe2;   //ステージ内
    public GameObject RoomSafe0;   //1-0面目
    public GameObject Room0;
    public GameObject RoomCurrent;   //現ステージ 局部管理

    public static bool turn;
    public static bool turn2;
    public static float CurrentStage; //現ステージ　全局管理
    public float Stage; //inspecter上で数値見る用
    public static bool B;

    //(ここから)--20150907 ランダム配置追加----
    public GameObject[] RoomA_prefab;     //ルーム椅子
    /// <summary>
    /// After Set_A this is the same List object as mNumberList, not a copy, so the rewrites in
    /// NumberSet show through both.
    /// </summary>
    public static List<int> List;
    //--乱数行列設定
    public int rangeNubers;
    public static int TypeNum_A;
    public static int BossType_A;
    //(ここまで)--20150913 ランダム配置追加----


    public List<int> mNumberList = new List<int>();
    /// <summary>
    /// When true, Start takes the first branch even for a Start_Stage below 1, and Set_A fills
    /// RoomA_[0] from a random draw instead of prefab 0.
    /// </summary>
    public static bool skip = false;

    void Start()
    {
        Initialize();
        // B_Alph_Set uses this reference on every frame, so Canvas must have a Boss_warn child
        // before Start runs.
        BossWarn = GameObject.Find("Canvas").transform.FindChild("Boss_warn").gameObject;
        B_Alph = -1;
        CurrentStage = Start_Stage;
        a_ = 0;
        Set_A(); //ルーム設定
        B = true;

        // Example: Start_Stage 0.5 with skip set is raised to 1 and opens in RoomSafe1;
        // Start_Stage 7 keeps its value and opens in RoomSafe2.
        if (CurrentStage >= 1 || skip) //スタート = 1 とかでこちらを起動
        {
            if (CurrentStage <= 1)
            {
                CurrentStage = 1;
            }
            if (CurrentStage <= 4)
            {
                RoomCurrent = Instantiate(RoomSafe1);
            }
            else if (CurrentStage <= 12) //Stage = 3 とかにしてるとここで選択できる。
            {
                RoomCurrent = Instantiate(RoomSafe2);
            }
            GUIpicture.TurnOffW = true;
        }
        else //スタート = 0 またはマイナス時の初期配置
        {
            RoomCurrent = Instantiate(RoomSafe0);
            
            GameObject.Find("tank").transform.position = new Vector3(0, -26, 0);
            GameObject.Find("cameracontrol").transform.position = new Vector3(0, -26, 0);
        }

    }

    void Initialize()
    {

    }

    //-----(ここから)------20150907 ランダムルーム選択------
    void Set_A()
    {

        // checkNumber keeps drawing while the list holds at most this many entries, so it ends
        // with seven distinct numbers; NumberSet and Set_A use only the first six.
        TypeNum_A = 6;

        checkNumber();
        List = mNumberList;
        NumberSet();

        if (skip == false)
        {
            RoomA_[0] = RoomA_prefab[0];
        }
        else
        {
            RoomA_[0] = RoomA_prefab[List[5]];
        }
        RoomA_[1] = RoomA_prefab[List[0]];
        RoomA_[2] = RoomA_prefab[List[1]];
        RoomA_[3] = RoomA_prefab[List[2]];
        RoomA_[4] = RoomA_prefab[List[3]];
        RoomA_[5] = RoomA_prefab[List[4]];

    }

    //番号かぶり除去
    void checkNumber()
    {

        // Random.Range with int bounds excludes the upper one, so each draw is 0 to 23; a draw
        // already in the list is discarded and the loop draws again.
        while (mNumberList.Count <= TypeNum_A)
        {

            rangeNumber();

            if (!mNumberList.Contains(rangeNubers))
            {
                mNumberList.Add(rangeNubers);

            }
            else
            {
                continue;
            }
        }

    }

    //ランダム範囲設定
    void rangeNumber()
    {
        rangeNubers = Random.Range(0, 24);
    }

    //番号数値設定
    void NumberSet()
    {
        // Maps each of the first six draws to a prefab index from 0 to 13: values up to 20 are
        // halved with integer division (7 gives 3, 20 gives 10), and 21 to 23 drop by 10 to give
        // 11 to 13. Two draws such as 4 and 5 can give the same index.
        for (int i = 0; i <= 5; i++)
        {
            if (List[i] <= 20)
            {
                List[i] = List[i] / 2;
            }
            else
            {
                List[i] = List[i] - 10;
            }
        }

    }
    //-----(ここまで)------20150913 ランダムルーム選択------


    //-----(ここから)-----20150907　スタート時0.5秒間ショット不許可------
    void StartStat()
    {

        // StartSet fires after 0.5 s of scaled time and must run before countTemp, which Update
        // schedules at 4 s, or countTemp writes back whatever tem held before.
        Invoke("StartSet", 0.5f);
        GameObject.Find("textL").GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("textR").GetComponent<MeshRenderer>().enabled = false;

        // Tank types 1 and 3 get their skill flags at once; type 2 gets A_3 one second later
        // through Start2Char.
        if (TankManager.TankType == 1 || TankManager.TankType == 3)
        {
            skillManager.A_1 = true;
            skillManager.IsHalf = true;
        }

        if (TankManager.TankType == 2)
        {
            Invoke("Start2Char", 1f);
        }
    }

    void Start2Char()
    {
        skillManager.A_3 = true;
    }

    void countTemp()
    {

        // Writes back the reload times StartSet saved, along the same child path, then shows the
        // side texts StartStat hid and clears temp so a later safe activation can start the
        // sequence again.
        GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").FindChild("WeaponL1").GetComponent<Weapon>().ReloadTime = tem[1];
        GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").FindChild("WeaponL2").GetComponent<Weapon>().ReloadTime = tem[2];
        GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR1").GetComponent<Weapon>().ReloadTime = tem[3];
        GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR2").GetComponent<Weapon>().ReloadTime = tem[4];
        GameObject.Find("textL").GetComponent<MeshRenderer>().enabled = true;
        GameObject.Find("textR").GetComponent<MeshRenderer>().enabled = true;

        temp = false;
    }


    /// <summary>
    /// Each weapon's reload time is read into tem before being forced to 1; reversing the two steps
    /// would save 1 and lose the real value.
    /// </summary>
    void StartSet()
    {
        //ショット数
        tem[1] = GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").FindChild("WeaponL1").GetComponent<Weapon>().ReloadTime;
        GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").FindChild("WeaponL1").GetComponent<Weapon>().ReloadTime = 1f;
        GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").FindChild("WeaponL1").GetComponent<Weapon>().IsBullet = false;
        tem[2] = GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").FindChild("WeaponL2").GetComponent<Weapon>().ReloadTime;
        GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").FindChild("WeaponL2").GetComponent<Weapon>().ReloadTime = 1f;
        GameObject.Find("tank").transform.FindChild("batteryL").FindChild("canonleft").FindChild("WeaponL2").GetComponent<Weapon>().IsBullet = false;
        tem[3] = GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR1").GetComponent<Weapon>().ReloadTime;
        GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR1").GetComponent<Weapon>().ReloadTime = 1f;
        GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR1").GetComponent<Weapon>().IsBullet = false;
        tem[4] = GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR2").GetComponent<Weapon>().ReloadTime;
        GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR2").GetComponent<Weapon>().ReloadTime = 1f;
        GameObject.Find("tank").transform.FindChild("batteryR").FindChild("canonright").FindChild("WeaponR2").GetComponent<Weapon>().IsBullet = false;

        GameObject.Find("tank").GetComponent<TankMove>().GetCargoR = true;

    }
    //-----(ここまで)-----20150907　スタート時0.5秒間ショット不許可------


    void Update()
    {
        B_Alph_Set();

        //-----(ここから)-----20150907　スタート時0.5秒間ショット不許可------
        if (DoorManager.IsSafet && DoorManager.IsActivated && !temp)
        {
            // temp stays true until countTemp runs, so this block does not restart the sequence on
            // every frame the door stays active.
            StartStat();
            Invoke("countTemp", 4f);
            temp = true;
            UltimateManager.CanBeUltimate = false;
            UltimateManager.CountDown = 4;
        }
        //-----(ここまで)-----20150907　スタート時0.5秒間ショット不許可------

        Stage = CurrentStage;

        if (DoorManager.IsActivated)
        {

            //------(ここから)---20150906 切り替え時画面暗転の追加------
            if (B)
            {
                // B lets BG.black be raised only once per transition; the room swap below sets B
                // back to true.
                BG.black = true;
                B = false;
            }
            //---(ああ)-----20150906ここまで

            if (BG.black == false)
            {
                // The tank and camera rotations and the camera position are reset, and the
                // camera's AutoCam is switched off before the safe room replaces the current one.
                if (DoorManager.IsSafet == false)
                {

                    GameObject.Find("tank").transform.eulerAngles = new Vector3(0, 0, 0);
                    GameObject.Find("cameracontrol").transform.eulerAngles = new Vector3(0, 0, 0);
                    GameObject.Find("cameracontrol").transform.position = new Vector3(0, 0, 0);
                    GameObject.Find("cameracontrol").GetComponent<AutoCam>().enabled = false;

                    // The checks run from high to low stage so only one of them adds 1: stage 2
                    // fails this test, the next block turns it into 3, and this block is not
                    // checked again. With the 1 to 2 block first, stage 2 would become 3 and then
                    // 4 in the same pass.
                    if (3 <= CurrentStage && CurrentStage <= 12)
                    {
                        Destroy(RoomCurrent);
                        RoomCurrent = Instantiate(RoomSafe2);
                        CurrentStage += 1;
                    }
                    if (1 <= CurrentStage && CurrentStage <= 2)
                    {
                        Destroy(RoomCurrent);
                        RoomCurrent = Instantiate(RoomSafe1);
                        CurrentStage += 1;
                    }
                    if (CurrentStage == 0)
                    {
                        Destroy(RoomCurrent);
                        RoomCurrent = Instantiate(RoomSafe1);
                        CurrentStage += 1;
                    }

                    // turn is cleared by turnoff after 0.2 s of scaled time; that same call also
                    // clears turn2.
                    turn = true;
                    if (turn)
                    {
                        Invoke("turnoff", 0.2f);
                    }
                }
                else
                {

                    GameObject.Find("cameracontrol").GetComponent<AutoCam>().enabled = true;

                    // In a safe state the stage number is not changed; it only chooses the room,
                    // and normal stages take RoomA_ slots in order through a_.
                    if (CurrentStage == 0)
                    {
                        Destroy(RoomCurrent);
                        RoomCurrent = Instantiate(Room0);
                        GameObject.Find("tank").transform.position = new Vector3(0, -33.65f, 0);
                    }
                    if (1 <= CurrentStage && CurrentStage <= 2)
                    {
                        Destroy(RoomCurrent);
                        RoomCurrent = Instantiate(RoomA);
                    }
                    if (3 <= CurrentStage && CurrentStage <= 5)
                    {
                        Destroy(RoomCurrent);        //(ここから)--20150907 ランダム配置追加(ここから)----
                        RoomCurrent = Instantiate(RoomA_[a_]);
                        a_ = a_ + 1;
                    }
                    if (CurrentStage == 6)
                    {
                        Destroy(RoomCurrent);        //(ここから)--20150907 ランダム配置追加(ここから)----
                        BossType_A = GameObject.Find("MainManager").GetComponent<RandomManager>().RandomN(0, 5);
                        RoomCurrent = Instantiate(Room_boss);
                        Boss();
                    }
                    if (7 <= CurrentStage && CurrentStage <= 9)
                    {
                        Destroy(RoomCurrent);        //(ここから)--20150907 ランダム配置追加(ここから)----
                        RoomCurrent = Instantiate(RoomA_[a_]);
                        a_ = a_ + 1;
                    }
                    if (CurrentStage == 10)
                    {
                        Destroy(RoomCurrent);        //(ここから)--20150907 ランダム配置追加(ここから)----
                        BossType_A = GameObject.Find("MainManager").GetComponent<RandomManager>().RandomN(0, 5);
                        RoomCurrent = Instantiate(Room_boss);
                        Boss();
                    }
                    if (CurrentStage == 11)
                    {
                        Destroy(RoomCurrent);
                        RoomCurrent = Instantiate(RoomB);
                    }
                    if (CurrentStage == 12)
                    {
                        Destroy(RoomCurrent);
                        SceneManager.LoadScene("GameOver");
                    }
                }
                // B goes back to true so the next door activation raises BG.black again.
                B = true;
                turn2 = true;

                if (turn2)
                {
                    Invoke("turnoff", 0.5f);
                }
            }
        }
    }



    /// <summary>
    /// Both scheduled calls clear both flags, so whichever fires first ends turn and turn2
    /// together.
    /// </summary>
    void turnoff()
    {
        turn = false;
        turn2 = false;
    }

    //20150906 ボス警戒機能追加
    void Boss()
    {
        IsBossAdd = true;
        float timerate = 0.5f;
        Time.timeScale = timerate;
        GameObject.Find("MusicManager").transform.FindChild("BossWarn").GetComponent<AudioSource>().Play();

        // Invoke delays use scaled time, so at timeScale 0.5 Refresh2 fires after 0.75 scaled, 1.5
        // real seconds, ending the bar's growth, and Refresh restores normal speed after 1.25
        // scaled, 2.5 real seconds.
        Invoke("Refresh", 2.5f * timerate);
        Invoke("Refresh2", 1.5f * timerate);
    }

    void Refresh()
    {
        Time.timeScale = 1f;
    }

    void Refresh2()
    {
        IsBossAdd = false;
    }

    //20150906 ボス警戒機能追加
    private GameObject BossWarn;
    /// <summary>
    /// Height of the warning image, kept between -1 and 400 by B_Alph_Set; B_Alph_Add is its step
    /// and starts at 0, so the first call only clamps and sets the step to 1.
    /// </summary>
    private float B_Alph;
    private float B_Alph_Add;

    private bool IsBossAdd;

    void B_Alph_Set()
    {
        // The height applied here is the value from the previous call, since the update comes
        // after it.
        BossWarn.GetComponent<UnityEngine.UI.Image>().GetComponent<RectTransform>().sizeDelta = new Vector2(400, B_Alph);

        if (IsBossAdd)
        {
            B_Alph += B_Alph_Add;
        }
        else
        {
            B_Alph -= B_Alph_Add;
        }

        // The step doubles each frame between the bounds and drops back to 1 at either bound.
        // Growing from -1 gives 0, 2, 6, 14, 30, 62, 126, 254, then 510 clamps to 400; shrinking
        // gives 399, 397, 393, 385, 369, 337, 273, 145, then -111 clamps to -1.
        if (B_Alph <= -1)
        {
            B_Alph = -1;
            B_Alph_Add = 1;
        }
        else if (B_Alph >= 400)
        {
            B_Alph = 400;
            B_Alph_Add = 1;
        }
        else
        {
            B_Alph_Add *= 2;
        }
    }
}
