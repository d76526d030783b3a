/*
 * Keeps run-wide counts of kills, money, shots fired and hits in static fields, and each frame
 * writes them into result text objects when those exist in the scene. The object survives scene
 * loads, so the counts carry from play into the result scene. It destroys itself when the static
 * Initialize flag is raised, or shortly after Home loads the title scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    /// <summary>
    /// Each static count is shared by every instance and reachable by type name; its instance twin
    /// is overwritten from it in every Update.
    /// </summary>
    public static float EnemyKill; 
    public float EnemyKill_;

    public static float MoneyGet;
    public float MoneyGet_;

    public static float BulletShot;
    public float BulletShot_;
    
    public static float EnemyShot; 
    public float EnemyShot_;

    public static float accuracy;

    public static bool Initialize;

    void Awake()
    {
        Hajime();
        DontDestroyOnLoad(transform.gameObject);
    }

    public void Hajime()
    {
        EnemyKill = 0;
        MoneyGet = 0;
        BulletShot = 0;
        EnemyShot = 0;
        accuracy = 0;
    }
    
    void Update()
    {
        // Destroy takes effect at the end of the frame, so the rest of this Update still runs once
        // more.
        if (Initialize)
        {
            Initialize = false;
            Destroy(gameObject);
        }
        //数値保存
        EnemyKill_ = EnemyKill;
        MoneyGet_ = MoneyGet;
        BulletShot_ = BulletShot;
        EnemyShot_ = EnemyShot;
        //1面に数値をリセット
        if (MainManager.CurrentStage == 1 && DoorManager.IsSafet)
        {
            // Runs on every frame while stage 1 is in a safe state, so a new run starts from zero;
            // accuracy is not touched here and keeps its last value until a shot is counted.
            EnemyKill = 0;
            MoneyGet = 0;
            BulletShot = 0;
            EnemyShot = 0;
        }


        //-------------------------------------リザルト-------------------------------------

        //命中率計算
        if (BulletShot != 0)
        {
            // Percent cut to two decimals: 37 hits from 120 shots gives 3083 / 100 = 30.83.
            accuracy = (int)((EnemyShot / BulletShot) * 10000) / 100f;
        }


        //倒した数
        if (GameObject.Find("EnK") != null)
        {
            GameObject.Find("EnK").GetComponent<TextMesh>().text = EnemyKill.ToString();
            // Finding the kills text means the result screen is showing, so the death and BG.black
            // flags are cleared here.
            DeadManager.IsDead = false;
            DeadManager.DeadTemp = false;
            BG.black = false;
        }

        //得た金額
        if (GameObject.Find("MoG") != null)
        {
            GameObject.Find("MoG").GetComponent<TextMesh>().text = MoneyGet.ToString();
        }

        //命中率
        if (GameObject.Find("Acc") != null)
        {
            GameObject.Find("Acc").GetComponent<TextMesh>().text = accuracy.ToString() + "%";
        }


    }

    public void Home()
    {
        Hajime();
        PauseManager.Pause = false;
        SceneManager.LoadScene("Title");
        // Invoke delays the Destroy by about one frame of scaled time, so the object still exists
        // while the title scene starts loading.
        Invoke("H", Time.deltaTime);
    }

    void H()
    {
        Destroy(gameObject);
    }
}
