// J2 (the run and its rooms) and J13 (the boss stages), played through the host as a player would.
using System.Globalization;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class RunRoomsBossTests
{
    static GameObject Tank { get { return GameObject.Find("tank"); } }

    static string Room { get { return GameObject.Find("MainManager").GetComponent<MainManager>().RoomCurrent.name; } }

    static GameObject CompassTarget { get { return GameObject.Find("campass").GetComponent<campass>().target; } }

    /// <summary>Points the mouse at a world point, as the player points at what the screen shows there.</summary>
    static string PointAt(Vector3 world)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(world);
        return Game.Run(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", p.x, p.y));
    }

    /// <summary>Drives straight up (w) until the tank is just below <paramref name="y"/>, then lets it roll to a stop.</summary>
    static void DriveUpTo(float y)
    {
        Game.Run("hold w");
        for (int i = 0; i < 200 && Tank.transform.position.y < y - 0.45f; i++) Game.Run("frames 1");
        Game.Run("release w");
        Game.Run("frames 30");
    }

    [Fact]
    public void DoorsLeadFromTheTutorialRoomsIntoTheFirstSafeAndCombatRooms()
    {
        Run.Play(0, 0, Run.IntoRun);
        Assert.Equal("RoomSafe0(Clone)", Room);
        Assert.Equal("Door", CompassTarget.name);

        // Space at the tutorial door: the door closes, the screen fades to black, the 1-0 combat room is built.
        DriveUpTo(-24f);
        Game.Run("tap space");
        Assert.True(DoorManager.IsActivated);
        Assert.True(BG.black);
        Game.Run("frames 30");
        Assert.Equal("Room0(Clone)", Room);
        Assert.Equal(0f, MainManager.CurrentStage);
        Assert.InRange(Tank.transform.position.y, -34f, -33f);

        // Its hive keeps the room active (the compass points at it) until the player shoots it down.
        Game.Run("frames 10");
        GameObject hive = CompassTarget;
        Assert.NotNull(hive.GetComponent<spawner>());
        Assert.True(RoomManager.IA);
        Game.Run("mousedown 0");
        Game.Run("mousedown 1");
        for (int i = 0; i < 60 && hive != null; i++)
        {
            PointAt(hive.transform.position);
            Game.Run("frames 10");
        }
        Game.Run("mouseup 0");
        Game.Run("mouseup 1");
        Assert.True(hive == null);
        Game.Run("frames 2");
        Assert.False(RoomManager.IA);
        Assert.Equal("Door", CompassTarget.name);

        // Space at its door: one stage up, into the first safe room, where the tank is held on the lift.
        DriveUpTo(-31.65f);
        string printed = Game.Run("tap space") + Game.Run("frames 40");
        Assert.Contains("stage 1", printed);
        Assert.Equal(1f, MainManager.CurrentStage);
        Assert.Equal("RoomSafe1(Clone)", Room);
        Game.Run("frames 20");
        Assert.False(TankMove.IsMove);
        Assert.False(GameObject.Find("canonleft").GetComponent<GrooveSwitchLeft>().enabled);
        Assert.Equal(new Vector3(0f, 0.05f, 0f), Tank.transform.position);

        // A click on a safe room's door closes it only with the panels shut: not while space has the loadout
        // panel open, once escape has closed it. The combat room of stage 1 is built.
        Game.Run("tap space");
        Game.Run("frames 20");
        Assert.True(GUIpannelManager.IsOpen);
        PointAt(Vector3.zero);
        Game.Run("frames 5");
        Game.Run("click 0");
        Assert.False(DoorManager.IsActivated);
        Game.Run("tap escape");
        Game.Run("frames 20");
        Assert.False(GUIpannelManager.IsOpen);
        Game.Run("click 0");
        Assert.True(DoorManager.IsActivated);
        Game.Run("frames 40");
        Assert.Equal("RoomA(Clone)", Room);
        Assert.Equal(1f, MainManager.CurrentStage);
        // The tank and its cannons are let go, the stage's countdown runs, the compass points at a hive.
        Game.Run("frames 30");
        Assert.True(TankMove.IsMove);
        Assert.True(GameObject.Find("canonleft").GetComponent<GrooveSwitchLeft>().enabled);
        Assert.InRange(EnemyManager.CountDown, 55f, 60f);
        Assert.NotNull(CompassTarget.GetComponent<spawner>());
    }

    [Fact]
    public async Task StageTwelveEndsTheRunAndASecondRunFromTheTitleStartsInTheTutorialRoom()
    {
        // A run at its last safe room (stage 12): its RoomManager leaves the enemy kind count (TypeNum) at 6.
        Run.Play(0, 12, Run.IntoRun);
        Assert.Equal("RoomSafe2(Clone)", Room);
        Assert.Equal(6, RoomManager.TypeNum);

        // A click beside the door square does nothing; on it, the run ends in the results scene.
        PointAt(new Vector3(1.5f, 1.5f, 0f));
        Game.Run("frames 5");
        Game.Run("click 0");
        Assert.False(DoorManager.IsActivated);
        PointAt(Vector3.zero);
        Game.Run("frames 5");
        string printed = Game.Run("click 0") + Game.Run("frames 40");
        Assert.Contains("scene GameOver", printed);
        printed = Game.Run("button GameOver Home") + Game.Run("frames 60");
        Assert.Contains("scene Title", printed);

        // The second run starts at the tutorial (RoomManager.TP must set TypeNum for stage 0 too, or its
        // checkNumber looks for seven distinct kinds among three and never returns).
        Game.Stage = 0;
        Task second = Task.Run(() => { foreach (string line in Run.IntoRun) Game.Run(line); });
        Assert.True(await Task.WhenAny(second, Task.Delay(30000)) == second, "the second run hangs building the tutorial room");
        Assert.Equal("Choose", Engine.SceneName);
        Assert.Equal(0f, MainManager.CurrentStage);
        Assert.Equal("RoomSafe0(Clone)", Room);
        Assert.Equal(-26f, Tank.transform.position.y, 0);
    }

    [Fact]
    public void BossStageWarnsSlowsTimeAndBringsBossesThatOrbitEachFromItsOwnQuarter()
    {
        Run.Play(3, 10, Run.IntoRun);
        PointAt(Vector3.zero);
        Game.Run("frames 5");
        Game.Run("click 0");
        for (int i = 0; i < 30 && GameObject.Find("BossManager") == null; i++) Game.Run("frames 1");
        Game.Run("frames 2");
        Assert.Equal("Room_boss(Clone)", Room);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.True(GameObject.Find("MusicManager").transform.FindChild("BossWarn").GetComponent<AudioSource>().isPlaying);

        // BossManager brings its scenario's bosses; those that orbit (EnemyC) start in their own quarters.
        BossManager manager = GameObject.Find("BossManager").GetComponent<BossManager>();
        // Stage 10 brings two bosses (10 / 5), or four of the scenario whose bosses do not orbit (10 / 2.5).
        int count = manager.Boss == manager.BossD ? 4 : 2;
        Assert.Equal(count, manager.SpawnNum);
        var bosses = new System.Collections.Generic.List<EnemyC>();
        foreach (GameObject go in GameObject.FindGameObjectsWithTag("enemy"))
            if (go.name == manager.Boss.name + "(Clone)")
            {
                count--;
                if (go.GetComponent<EnemyC>() != null) bosses.Add(go.GetComponent<EnemyC>());
            }
        Assert.Equal(0, count);
        for (int i = 0; i < bosses.Count; i++)
        {
            Vector3 p = bosses[i].transform.position;
            float degrees = Mathf.Repeat(Mathf.Atan2(p.y, p.x) * Mathf.Rad2Deg, 360f);
            Assert.InRange(degrees, 90f * (i + 1), 90f * (i + 1) + 46f);
        }
        Game.Run("frames 10");
        RectTransform banner = GameObject.Find("Canvas").transform.FindChild("Boss_warn").GetComponent<RectTransform>();
        Assert.Equal(400f, banner.sizeDelta.y);

        // They circle the room's centre; time comes back to normal and the banner closes.
        Vector3[] before = System.Array.ConvertAll(bosses.ToArray(), b => b.transform.position);
        Game.Run("frames 150");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(-1f, banner.sizeDelta.y);
        for (int i = 0; i < bosses.Count; i++)
        {
            Vector3 p = bosses[i].transform.position;
            Assert.NotEqual(before[i], p);
            Assert.InRange(new Vector2(p.x, p.y).magnitude, 3.99f, 8.01f);
        }
    }
}
