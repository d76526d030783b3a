// J7 (pickups) and J10 (item shops), driven through the host: the rooms come from its builders, the player
// clicks stands, drives and presses keys. Where a purchase needs money, the test hands it over as the coins of a
// cleared combat room would.
using System.Linq;
using UnityEngine;
using Xunit;

public class PickupShopTests
{
    static TankMove Tank { get { return GameObject.Find("tank").GetComponent<TankMove>(); } }

    /// <summary>Points the mouse at a stand (screen pixels through the camera) and clicks it.</summary>
    static string Click(string stand)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(GameObject.Find(stand).transform.position);
        return Game.Run("mouse " + p.x + " " + p.y) + Game.Run("frames 2") + Game.Run("click 0");
    }

    static GameObject[] With<T>() where T : Component
    {
        return Engine.Objects.Where(g => g.activeInHierarchy && g.GetComponent<T>() != null).ToArray();
    }

    [Fact]
    public void CoinsAndBoughtCratesReachTheTankAndChangeIt()
    {
        Run.Play(0, 2, Run.IntoRun);
        // The seconds left on the last combat room's countdown come out as coins in the safe room.
        EnemyManager.CountDown = 25;
        for (int i = 0; i < 200 && Tank.Money == 0; i++) Game.Run("frames 1");
        string floating = Game.Run("frames 1") + Game.Run("show");
        Assert.True(floating.Split('\n').Count(l => l.StartsWith("gui: $")) >= 2, floating); // HUD and Money_UI
        Game.Run("frames 150");
        Assert.Empty(With<Money>());
        Assert.Equal(25f, Tank.Money);
        Assert.Equal(GameOver.MoneyGet, Tank.Money);

        float money = Tank.Money;
        Click("shop2 weapon");
        Click("shop2 skill");
        Click("shop2 reload");
        string shown = Game.Run("frames 350") + Game.Run("show");
        Assert.Equal(money - 23f, Tank.Money);
        Assert.Matches(@"cargo slots: \d+_[A-Z]{3}, -, -, -, -", shown);
        Assert.Matches(@"skill slots: A_3 55s, [A-F]_[1-3] \d+s, -, -, -", shown);
        Assert.Contains("ammo WeaponR1 2_HMG 60 + 7", shown); // the reload crate adds a holder
    }

    [Fact]
    public void CoinsFromAHiveFlyToTheTankAndPayOneDollarEach()
    {
        Run.Play(0, 0, Run.IntoRun.Concat(new[] { "hold w", "frames 45", "release w", "frames 20", "tap space", "frames 300" }).ToArray());
        // The tank parked below the 1-0 hive; shot down, it drops its coins where it stood.
        GameObject hive = GameObject.FindGameObjectWithTag("enemy");
        Vector3 nest = hive.transform.position;
        Tank.transform.position = nest + new Vector3(0f, -2f, 0f);
        Game.Run("frames 30");
        Vector3 at = Camera.main.WorldToScreenPoint(nest);
        Game.Run("mouse " + at.x + " " + at.y);
        Game.Run("mousedown 0");
        Game.Run("mousedown 1");
        for (int i = 0; i < 1000 && hive != null; i++) Game.Run("frames 1");
        Game.Run("mouseup 0");
        Game.Run("mouseup 1");
        var coins = With<Money>().Select(c => c.GetComponent<Money>()).ToList();
        Assert.NotEmpty(coins);

        // Up to them: each one within reach flies in and pays $1 once.
        Game.Run("hold w");
        while (Tank.transform.position.y < nest.y - 1.1f) Game.Run("frames 1");
        Game.Run("release w");
        Game.Run("frames 150");
        Assert.All(coins, c => Assert.True(c == null));
        Assert.Equal(coins.Count, Tank.Money);
        Assert.Equal(coins.Count, GameOver.MoneyGet);
    }

    [Fact]
    public void SkillCrateSpinsOutLockedAndBlowsUpWhenEverySlotIsTaken()
    {
        Run.Play(0, 2, Run.IntoRun);
        for (int i = 2; i <= 5; i++) GameObject.Find("skill" + i).GetComponent<GUIskill>().SkillType = "C_1";
        Tank.Money = 3;
        Click("shop2 skill");
        GameObject locked = null;
        for (int i = 0; i < 300 && locked == null; i++)
        {
            Game.Run("frames 1");
            locked = With<CargoSkill>().FirstOrDefault(g => g.GetComponent<CargoSkill>().IsLocked);
        }
        Assert.NotNull(locked);
        Assert.True(TankMove.IsSkillFull);
        Vector3 start = locked.transform.position;
        string shown = Game.Run("frames 20") + Game.Run("show");
        Assert.True((locked.transform.position - start).magnitude > 0.2f); // thrown out, not pulled in
        Assert.Contains("skill slots: A_3 55s, C_1 0s, C_1 0s, C_1 0s, C_1 0s", shown);
        Game.Run("frames 100");
        Assert.Empty(With<CargoSkill>());
        Assert.Contains(Engine.Objects, g => g.name == "ExplodeEnemy1(Clone)");
    }

    /// <summary>A weapon crate as a broken box or a hive drops it, rolled in from beside the tank.</summary>
    static GameObject Crate(string weapon)
    {
        GameObject crate = Object.Instantiate(Prefabs.Get("Cargo"));
        crate.GetComponent<Cargo>().CargoType = weapon;
        crate.transform.position = GameObject.Find("tank").transform.position + new Vector3(0.6f, 0f, 0f);
        Game.Run("frames 20");
        return crate;
    }

    static string Slots() { return string.Join(",", Enumerable.Range(1, 5).Select(i => GameObject.Find("Cargo" + i).GetComponent<GUIbattery>().type)); }

    [Fact]
    public void WeaponCrateIsOfTheBandTheStandShowsAndWaitsWhileTheCargoIsFull()
    {
        Run.Play(0, 2, Run.IntoRun);
        Tank.Money = 10;
        // Every shop2 of the room rolled CargoSpawntype in its Start; the weapon stand shows the one that stood.
        int type = shop2.CargoSpawntype;
        Assert.Equal("w" + type, GameObject.Find("shop2 weapon").transform.Find("getLife").GetComponent<SpriteRenderer>().sprite.name);
        Click("shop2 weapon");
        Game.Run("frames 150");
        string weapon = GameObject.Find("Cargo1").GetComponent<GUIbattery>().type;
        int number = int.Parse(weapon.Split('_')[0]);
        int[][] bands = { null, new[] { 1, 6 }, new[] { 7, 9 }, new[] { 16, 19 }, new[] { 10, 15 } };
        Assert.InRange(number, bands[type][0], bands[type][1]);

        foreach (string code in new[] { "12_FMG", "13_CAF", "14_MIF", "15_MEF" }) Crate(code);
        Assert.Empty(With<Cargo>());
        Assert.Equal(weapon + ",12_FMG,13_CAF,14_MIF,15_MEF", Slots());
        // A sixth crate finds no room: it is made heavy and stays where it touched the tank.
        GameObject refused = Crate("2_HMG");
        Assert.True(refused != null && TankMove.IsCargoFull);
        Assert.Equal(100f, refused.GetComponent<Rigidbody2D>().mass);
        Assert.Equal(weapon + ",12_FMG,13_CAF,14_MIF,15_MEF", Slots());
    }

    [Fact]
    public void CombatRoomSpawnersPlaceTheirPickups()
    {
        Run.Play(0, 3, Run.IntoRun);
        Game.Run("mouse 640 360");
        Game.Run("frames 2");
        Game.Run("click 0"); // the safe room's door
        Game.Run("frames 40");
        Assert.False(DoorManager.IsSafet);

        GameObject reload = Assert.Single(With<cargoReload>()); // NumR x TYPE = 1, on a strip along the walls
        Vector3 at = reload.transform.position;
        Assert.True(Mathf.Max(Mathf.Abs(at.x), Mathf.Abs(at.y)) >= 4f, at.ToString());
        burst mine = Assert.Single(With<burst>()).GetComponent<burst>();
        Assert.Contains(mine.type, new[] { "A", "B" }); // MinB 1 .. MaxB 2 at stage 3
        CargoSkill skill = Assert.Single(With<CargoSkill>()).GetComponent<CargoSkill>();
        Assert.Contains(skill.typeName, new[] { "B_1", "B_2", "B_3", "C_1", "C_2", "C_3" }); // MinS 4 .. MaxS 9
        Assert.Contains(skill.Num, new[] { 40, 50 }); // coolD of those numbers
        Assert.True(With<box>().Length < 4); // boxspawner: fewer than CMaxNum crates
    }

    [Fact]
    public void BurstMineFiresItsPatternFromTheTank()
    {
        Run.Play(0, 0, Run.IntoRun);
        Game.Run("hold w");
        Game.Run("frames 45");
        Game.Run("release w");
        Game.Run("frames 20");
        Game.Run("tap space"); // the tutorial door: into the 1-0 combat room
        Game.Run("frames 60");
        Assert.False(DoorManager.IsSafet);

        // A pattern D mine, as burstSpawner places it, a unit from the tank: it rolls in and fires lasers from
        // the tank over the free range of 4, wherever the mouse aims (burst sets IsFree after calling Hajime).
        GameObject tank = GameObject.Find("tank");
        GameObject mine = Object.Instantiate(Prefabs.Get("Burst"));
        mine.GetComponent<burst>().type = "D";
        mine.transform.position = tank.transform.position + new Vector3(-1f, 0f, 0f);
        Game.Run("mouse 1270 710");
        Game.Run("frames 60");
        Bullet[] lasers = With<Bullet>().Select(g => g.GetComponent<Bullet>()).Where(b => b.IsFree).ToArray();
        Assert.True(lasers.Length >= 5, lasers.Length.ToString());
        Assert.All(lasers, b => Assert.Equal(4f, b.distance1));
        Assert.All(lasers, b => Assert.True((b.ori - tank.transform.position).magnitude < 0.5f));
        Game.Run("frames 50");
        Assert.True(mine == null); // gone 1.25 s after its first volley
    }

    [Fact]
    public void SafeRoomStandsHighlightRefuseShortMoneyAndSellWithARestock()
    {
        Run.Play(0, 2, Run.IntoRun);
        string refused = Click("shop (1)") + Game.Run("show");
        Assert.Matches(@"highlighted: .*shop \(1\)/info", refused);
        Assert.Contains("money shown red: not enough", refused);
        Assert.Equal(0f, Tank.Money);
        Assert.Equal("$\r\n15", Run.Label("shop (1)"));
        Assert.DoesNotContain("not enough", Game.Run("frames 60") + Game.Run("show"));

        Tank.Money = 100;
        int drones = TankMove.probeNum;
        Game.Run("click 0");
        Assert.Equal(85f, Tank.Money);
        Game.Run("frames 250");
        Assert.Equal(drones + 1, TankMove.probeNum); // the drone flew to the tank and joined it
        Assert.Equal("$\r\n" + (15 * drones), Run.Label("shop (1)(Clone)")); // restocked, priced by drones owned

        Click("shop2 reload");
        Assert.Equal(75f, Tank.Money); // RoomManager.price at stage 2
        Game.Run("frames 40");
        Assert.Equal("", Run.Label("shop2 reload"));
        Game.Run("mouse 640 360");
        Assert.DoesNotMatch(@"highlighted: .*shop", Game.Run("frames 2") + Game.Run("show"));
    }

    [Fact]
    public void TutorialStandsSellBySpaceOnlyWhileTheTankStandsInThem()
    {
        Run.Play(0, 0, Run.IntoRun);
        Tank.Life = 1000f;
        Game.Run("tap space");
        Game.Run("frames 20");
        Assert.Equal("$\r\n0", Run.Label("shop2 life")); // price2 is set from stage 1 on
        Assert.Equal(1000f, Tank.Life);

        Game.Run("hold s");
        Game.Run("frames 40");
        Game.Run("release s");
        Game.Run("frames 20");
        Game.Run("tap space");
        Game.Run("frames 60");
        Assert.Equal("", Run.Label("shop2 life"));
        Assert.InRange(Tank.Life, 1000f + 4500f / 4f, 1000f + 4500f / 2f); // the life crate heals a quarter to a half, once
        Assert.Empty(With<CargoLife>());

        int drones = Engine.Objects.Count(g => g.GetComponent<probe>() != null);
        Game.Run("hold w");
        Game.Run("frames 52");
        Game.Run("release w");
        Game.Run("frames 10");
        Game.Run("tap space");
        Game.Run("frames 60");
        Assert.Equal("$\r\n15", Run.Label("shop (1)")); // $0 for $15: refused
        Assert.Equal(drones, Engine.Objects.Count(g => g.GetComponent<probe>() != null));
        Tank.Money = 15f; // the same press with the price in hand buys it: the tank did stand in the stand
        Game.Run("tap space");
        Game.Run("frames 60");
        Assert.Equal(0f, Tank.Money);
        Assert.Equal("", Run.Label("shop (1)"));
    }
}
