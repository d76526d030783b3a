// The Title scene: camera, fade (bg), the start and settings buttons (Title), the five title hives (spawner),
// the backdrop chooser (TitleStart), the reticle (MouseFollow) and the uGUI menu Canvas (TitleClick,
// Setting_manager). With the camera at the origin, world (x, y) is screen (640 + 72x, 360 + 72y).
using UnityEngine;
using UnityEngine.UI;

public static class TitleScene
{
    public static void Build()
    {
        GameObject camera = B.Obj("Main Camera", null, "MainCamera");
        camera.transform.position = new Vector3(0f, 0f, -10f);
        B.Add<Camera>(camera).orthographicSize = 5f;

        GameObject bg = B.Obj("bg");
        B.Add<SpriteRenderer>(bg).sprite = new Sprite("bg");
        B.Add<BG>(bg);

        B.Obj("listen");
        GameObject dummy = B.Obj("dummy", null, -1.5f, -5f);
        B.Add<SpriteRenderer>(dummy).sprite = new Sprite("dummy");

        // Title.GameStart turns the hives' spawners on; they bob in place and, with no resource to
        // spend, send out nothing (the title has no pool and no enemy targets).
        string[] hives = { "Hive2", "Hive2 (1)", "Hive2 (2)", "Hive2 (3)", "Hive2 (4)" };
        float[,] at = { { -6f, 3f }, { 6f, 3f }, { -6f, -3f }, { 6f, -3f }, { 0f, 4f } };
        for (int i = 0; i < hives.Length; i++)
        {
            GameObject hive = B.Obj(hives[i], null, at[i, 0], at[i, 1]);
            B.Add<SpriteRenderer>(hive).sprite = new Sprite("Hive2");
            spawner s = B.Add<spawner>(hive);
            Prefabs.Fill(s);
            s.enabled = false;
            s.IsUn = true;
            s.Life = 1000f;
            s.respawnT = 10f;
            s.resource = 0f;
        }

        // Start is at screen (640, 504), Setting at (640, 216); the mouse starts at the screen's centre.
        Button("Start", 0f, 2f, false);
        Button("Setting", 0f, -2f, true);

        TitleStart start = B.Add<TitleStart>(B.Obj("TitleStart"));
        Prefabs.Fill(start);

        GameObject reticle = B.Obj("MouseFollow");
        B.Add<SpriteRenderer>(reticle).sprite = new Sprite("UI3");
        MouseFollow follow = B.Add<MouseFollow>(reticle);
        follow.IsStart = true;
        follow.UI2 = new Sprite("UI2");
        follow.UI3 = new Sprite("UI3");

        GameObject canvas = B.Obj("Canvas");
        B.Add<RectTransform>(canvas);
        B.Add<Canvas>(canvas);
        B.Add<TitleClick>(canvas);
        B.Add<Setting_manager>(canvas);
        Panel("BG", canvas, 0f);
        Panel("BG2", canvas, 0f);
        Panel("Start_S", canvas, 0f);
        Panel("Start_M", canvas, 0f);
        Panel("Start_M_", canvas, 3000f);
        Panel("Exit", canvas, 0f);
        GameObject pause = Panel("Pause", canvas, 0f);
        Panel("Set", pause, 0f);
        Panel("Help", pause, 0f);
        Panel("Help_", pause, 3000f);
        GameObject set = Panel("Set_ ", pause, 3000f);
        B.Add<Scrollbar>(B.Obj("Scrollbar1", set)).value = 1f;
        B.Add<Scrollbar>(B.Obj("Scrollbar2", set)).value = 1f;
    }

    /// <summary>A title button: Title, its collider for the mouse, and the spinning pivot.</summary>
    static void Button(string name, float x, float y, bool setting)
    {
        GameObject button = B.Obj(name, null, x, y);
        B.Add<SpriteRenderer>(button).sprite = new Sprite(name);
        B.Add<BoxCollider2D>(button).size = new Vector2(2f, 2f);
        GameObject pivot = B.Obj("pivot", button);
        B.Add<SpriteRenderer>(pivot).sprite = new Sprite(name + "_pivot");
        Title title = B.Add<Title>(button);
        Prefabs.Fill(title);
        title.IsSetting = setting;
    }

    /// <summary>A uGUI image of the menu, parked at y when it is a closed panel.</summary>
    static GameObject Panel(string name, GameObject parent, float y)
    {
        GameObject go = B.Obj(name, parent);
        B.Add<RectTransform>(go).localPosition = new Vector3(0f, y, 0f);
        B.Add<Image>(go).sprite = new Sprite(name);
        return go;
    }
}
