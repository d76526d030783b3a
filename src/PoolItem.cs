/*
 * Reuses deactivated GameObjects through one dictionary of lists, reached via the static instance.
 * GetPool turns a prefab into its clone name, takes the first stored object under that key or
 * instantiates a new one, then activates it and its direct children and moves it to the position.
 * IntoPool deactivates an object and stores it under its name only if that key exists; otherwise
 * it just creates the key.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// オブジェクトプールを管理する
/// </summary>
public class PoolItem : MonoBehaviour
{

    // プールを参照するクラスを一つに制限しシングルトンで利用する
    public static PoolItem instance;

    // プール
    // キーにObject名+"(Clone)"を入れることで名前での取得をなくす
    Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

    // 初期化
    void Start()
    {
        // Callers reach the pool through instance only after this Start has run.
        instance = this;
    }

    /// <summary>
    /// プールからオブジェクトを取得する   
    /// </summary>
    /// <param name="go">取得したいオブジェクト</param>
    /// <param name="position">位置情報</param>
    /// <returns>GameObject</returns>
    public GameObject GetPool(GameObject go, Vector3 position)
    {
        // プールを利用する場合はInstantiate名前が変わるのでClone付きで扱う
        string goName = go.name + "(Clone)";

        // 戻り用
        GameObject reGo;

        // プールに残りがある場合
        if (pool.ContainsKey(goName) && pool[goName].Count > 0)
        {
            // リストから最初に取得したものを返す
            reGo = pool[goName][0];

            // Listから削除しプール dictionaryの中から取得したオブジェクトの削除
            pool[goName].RemoveAt(0);
        }
        // プールが空の場合は新たに作成する
        else if (pool.ContainsKey(goName) && pool[goName].Count <= 0)
        {
            // An empty list and a missing key both instantiate; only a missing key also adds a
            // list for IntoPool to fill.
            reGo = Instantiate(go, position, Quaternion.identity) as GameObject;
        }
        // 参照がない場合
        else
        {
            // 渡されたオブジェクトを新たに作成しプール辞書に格納
            reGo = Instantiate(go, position, Quaternion.identity) as GameObject;

            // keyを作り Objectの名前は変更できないので.Nameでオブジェクトの名前自体は保存できる
            pool.Add(goName, new List<GameObject>());
        }

        // オブジェクトをActiveにしてから返す
        reGo.SetActive(true);

        // 子要素のアクティブも変更
        foreach (Transform t in reGo.transform)
        {
            // foreach over a Transform visits direct children only, so deeper descendants keep
            // their own active state.
            t.gameObject.SetActive(true);
        }
        // 位置を渡して渡されたオブジェクトを返す
        reGo.transform.position = position;
        // The clone keeps the name Instantiate gave it, so IntoPool's lookup by go.name reaches
        // this key unless the object is renamed.
        return reGo;
    }

    /// <summary>
    /// 使用したオブジェクトを指定したプールの中に入れる
    /// </summary>
    /// <param name="go">プールに格納したいオブジェクト</param>
    public void IntoPool(GameObject go)
    {
        // プールへ格納したいオブジェクトの名前を変数に格納
        string goName = go.name;

        // プールの辞書にkeyがあるかどうか判断する
        // ない場合はリストを作るだけで格納はしない
        if (pool.ContainsKey(goName))
        {
            // プールのリストの最後に格納したいオブジェクトを追加する
            pool[goName].Add(go);
        }
        else
        {
            // 新たにプールリストのインスタンスを作る
            pool.Add(goName, new List<GameObject>());
        }

        // プールした後はアクティブ切って表示しないようにする
        go.SetActive(false);
    }

}
