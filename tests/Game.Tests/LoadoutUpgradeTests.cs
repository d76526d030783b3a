// J8 (the loadout panel of the type-0 station) and J9 (the upgrade shops of the type-1 and type-2 stations),
// driven through the host: the stations sit in the safe room the run starts in (--stage 1 or 2), the tank on
// the type-0 one; the camera sees 120 pixels a unit around the origin, so the panel slots lie at fixed pixels.
using UnityEngine;
using Xunit;

public class LoadoutUpgradeTests
{
    // Screen points of the loadout panel's slots and of the upgrade stations and buttons.
    const string L1 = "220 480", L2 = "220 360", R1 = "1060 480", R2 = "1060 360", Cargo1 = "400 204";
    const string Base1 = "1024 480", Base2 = "1024 240", ShopWeapon = "640 120";

    static string Do(params string[] commands)
    {
        var printed = new System.Text.StringBuilder();
        foreach (string c in commands) printed.Append(Game.Run(c));
        return printed.ToString();
    }

    /// <summary>Presses the left button on one point, moves over the panel and lets go on another.</summary>
    static void Drag(string from, string to)
    {
        Do("mouse " + from, "frames 2", "mousedown 0", "frames 2", "mouse 640 420", "frames 2", "mouse " + to, "frames 3", "mouseup 0", "frames 3");
    }

    static void Click(string at) { Do("mouse " + at, "frames 2", "click 0", "frames 5"); }

    static Weapon Mount(string name) { return GameObject.Find(name).GetComponent<Weapon>(); }
    static TankMove Tank() { return GameObject.Find("tank").GetComponent<TankMove>(); }
    static Transform Panel() { return GameObject.Find("cameracontrol").transform.FindChild("Weapon"); }
    static string Tip(string line) { return Panel().FindChild("Data").FindChild("TextLable").FindChild(line).GetComponent<TextMesh>().text; }

    [Fact]
    public void DraggedWeaponGoesOnTheTankAndFiresAsItsNewType()
    {
        Run.Play(1, 1, Run.IntoRun);
        Do("tap space", "frames 60");
        Assert.True(GUIpannelManager.IsOpen);
        Assert.Equal("s3", Panel().FindChild("skill1").GetComponent<SpriteRenderer>().sprite.name);

        Drag(R1, L1);
        Assert.Equal("2_HMG", Panel().FindChild("batteryL1").GetComponent<GUIbattery>().type);
        Assert.Equal("1_SMG", Panel().FindChild("batteryR1").GetComponent<GUIbattery>().type);
        Do("mouse 640 100", "click 1", "frames 60");
        Assert.False(GUIpannelManager.IsOpen);

        // Through the door into the combat room; the right button fires the left cannon, now the HMG.
        Do("mouse 640 360", "frames 2", "click 0", "frames 200", "mouse 640 600", "mousedown 1", "frames 30", "mouseup 1", "frames 1");
        string shown = Do("show");
        Assert.Contains("ammo WeaponL1 2_HMG", shown);
        Assert.Contains("ammo WeaponR1 1_SMG 40", shown);
        Assert.InRange(Mount("WeaponL1").N, 50f, 59f);
        Assert.Equal("MG", Mount("WeaponL1").BulletType);
    }

    [Fact]
    public void LockedButtonsAndSlotsRefuseAndABoughtCargoWeaponGoesOn()
    {
        Run.Play(3, 2, Run.IntoRun);
        Tank().Money = 10;
        Click(ShopWeapon);
        Do("frames 150");
        string cargo = Panel().FindChild("Cargo1").GetComponent<GUIbattery>().type;
        Assert.NotEqual("", cargo);
        Do("mouse 640 360", "frames 2", "tap space", "frames 60");

        // Tank 3's cannon buttons are locked: they do not move, and a slot under one takes no other weapon.
        Drag(R1, L2);
        Assert.Equal(new Vector3(3.5f, 1f, -0.01f), Panel().FindChild("weapon4").localPosition);
        Drag(L1, R2);
        Assert.Equal(new Vector3(-3.5f, 1f, -0.01f), Panel().FindChild("weapon1").localPosition);
        Assert.Equal("9_GRE", Panel().FindChild("batteryR2").GetComponent<GUIbattery>().type);

        // The cargo weapon onto the empty battery L2; the tooltip shows its numbers.
        Drag(Cargo1, L2);
        Assert.Equal(cargo, GUI_Weapon_Data.Type);
        string magazine = Tip("BNum"), reload = Tip("ReloadRate");
        Assert.Equal("", Panel().FindChild("Cargo1").GetComponent<GUIbattery>().type);
        Do("mouse 640 100", "tap escape", "frames 60");
        Assert.Equal(cargo, Mount("WeaponL2").WeaponType);
        Assert.Equal(magazine, Mount("WeaponL2").BNum.ToString());
        Assert.Equal(reload, Mount("WeaponL2").ReloadTime.ToString("f2"));
        Assert.Equal("9_GRE", Mount("WeaponR2").WeaponType);
    }

    [Fact]
    public void TooltipShowsTheShotsAWeaponUpgradeAdds()
    {
        // The shot bonus comes from ShotNumPlusrate, as the shotgun fires ShotNum * ShotNumPlusrate, not from RatePlusrate.
        Run.Play(2, 2, Run.IntoRun);
        Tank().Money = 20;
        Click(Base2);
        Do("frames 60");
        Click("760 480");
        Do("mouse 640 100", "tap escape", "frames 60", "mouse 640 360", "tap space", "frames 60", "mouse " + R1, "frames 5");
        Assert.Equal("6+3", Tip("ShotNum"));
        Assert.Equal("0.60-0.12s", Tip("FireRate"));
        Assert.Equal("2.00-0.40s", Tip("ReloadRate"));

        Do("tap escape", "frames 60", "mouse 640 360", "frames 2", "click 0", "frames 200");
        float before = GameOver.BulletShot;
        Do("mouse 640 600", "mousedown 0", "frames 3", "mouseup 0", "frames 2");
        Assert.Equal(9f, GameOver.BulletShot - before);
    }

    [Fact]
    public void UpgradesTakeTheMoneyChangeTheNumbersAndAreRefusedWhenShort()
    {
        Run.Play(1, 1, Run.IntoRun);
        Tank().Money = 25;
        Click(Base1);
        Do("frames 60");
        Assert.True(GUI_UpgradeManager.IsOpen);
        Click("400 480");
        Assert.Equal(15f, Tank().Money);
        Assert.Equal(700f, GameObject.Find("tank").transform.FindChild("Charge").GetComponent<Charge>().LifeLimit);
        Assert.Equal("cube_on", GameObject.Find("UAcube1").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("G2", GameObject.Find("Generator").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("$20", Run.Label("UBtextM"));

        // $20 now: refused, the money text turns red.
        Click("640 480");
        Assert.Equal(15f, Tank().Money);
        Assert.Equal(0f, GUI_UpgradeManager.Status2_Level);
        Assert.Equal(100f, TankMove.S);
        Assert.Equal(0.1f, GameObject.Find("uMoney").GetComponent<TextMesh>().color.g, 3);
        // Space closes the shop; the tank stands on the type-0 station, whose loadout panel stays shut.
        Do("mouse 640 100", "tap space", "frames 60");
        Assert.False(GUI_UpgradeManager.IsOpen);
        Assert.False(GUIpannelManager.IsOpen);

        // Weapon upgrades: the ammo (B) button costs and shows half the mount's price; its preview is what it buys.
        Click(Base2);
        Do("frames 60");
        Assert.Equal("$10", Run.Label("UR1BtextM"));
        Do("mouse 760 336", "frames 5");
        Assert.Equal("60+12", Tip2("BNum"));
        Do("click 0", "frames 40");
        Assert.Equal(5f, Tank().Money);
        Assert.Equal(72f, Mount("WeaponR1").BNum);
        Assert.Equal(7f, Mount("WeaponR1").BHolderNum);
        Assert.Equal("72+14", Tip2("BNum"));
        Assert.Equal("cube_on", GameObject.Find("R1Bcube1").GetComponent<SpriteRenderer>().sprite.name);
        Click("280 480");
        Assert.Equal(5f, Tank().Money);
        Assert.Equal(0f, GUI_W_upgradeManager.StatusL1A_Level);
        Assert.Equal(1f, Mount("WeaponL1").RatePlusrate);
    }

    static string Tip2(string line)
    {
        return GameObject.Find("cameracontrol").transform.FindChild("W_Upgrade").FindChild("Data").FindChild("TextLable").FindChild(line).GetComponent<TextMesh>().text;
    }

    [Fact]
    public void EachTankTypeUpgradesItsOwnNumbers()
    {
        // Tank 2: shield +50%, speed x1.3^3 and mass x1.45, the drone charges twice as fast.
        Run.Play(2, 2, Run.IntoRun);
        Tank().Money = 100;
        GameObject drone = GameObject.Find("probe_Tank2(Clone)");
        float charging = drone.GetComponent<probeShiled>().ChargingRate;
        Click(Base1);
        Do("frames 60");
        Click("400 480");
        Click("640 480");
        Click("880 480");
        Assert.Equal(1300f, GameObject.Find("tank").transform.FindChild("Charge").GetComponent<Charge>().LifeLimit);
        Assert.Equal(75f * 1.3f * 1.3f * 1.3f, TankMove.S, 2);
        Assert.Equal(36.25f, GameObject.Find("tank").GetComponent<Rigidbody2D>().mass, 2);
        Assert.Equal(2f * charging, drone.GetComponent<probeShiled>().ChargingRate, 2);

        // Tank 3: the first view upgrade counts its own level, so the combat room's view widens.
        Run.Play(3, 2, Run.IntoRun);
        Tank().Money = 100;
        Click(Base1);
        Do("frames 60");
        Click("640 480");
        Assert.Equal(4.83f, GUI_UpgradeManager.Size, 2);
        Do("mouse 640 100", "tap escape", "frames 60", "mouse 640 360", "frames 2", "click 0", "frames 200");
        Assert.False(DoorManager.IsSafet);
        Assert.Equal(4.83f, Camera.main.orthographicSize, 2);
    }
}
