// The GameOver scene: a camera and the three result labels (kills, money, accuracy) that the GameOver script,
// kept from the run by DontDestroyOnLoad, fills in; its Home() is the scene's button.
using UnityEngine;

public static class GameOverScene
{
    public static void Build()
    {
        GameObject camera = B.Obj("Main Camera", null, "MainCamera");
        camera.transform.position = new Vector3(0f, 0f, -10f);
        B.Add<Camera>(camera).orthographicSize = 5f;

        Label("EnK", 1f);
        Label("MoG", 0f);
        Label("Acc", -1f);
    }

    static void Label(string name, float y)
    {
        GameObject go = B.Obj(name, null, 0f, y);
        B.Add<MeshRenderer>(go);
        B.Add<TextMesh>(go);
    }
}
