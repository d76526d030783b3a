// J3 (the tank) and J4 (the weapons), driven through the host as a player would.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TankWeaponTests
{
    static string Play(int tank, params string[] commands)
    {
        return Run.Play(tank, 0, Run.IntoRun.Concat(commands).ToArray());
    }

    static string Do(params string[] commands)
    {
        return string.Concat(commands.Select(Game.Run));
    }

    static GameObject Obj(string name) { return GameObject.Find(name); }

    static Weapon Gun(string name) { return Obj(name).GetComponent<Weapon>(); }

    static int Count(string name)
    {
        return Engine.Objects.Count(o => o.activeInHierarchy && o.name == name + "(Clone)");
    }

    /// <summary>A weapon put on a battery slot (as the loadout panel's drag leaves it) and the panel opened and
    /// closed, which hands the slot types to the cannons (GUIpannelManager / WeaponManager).</summary>
    static void Arm(string slot, string button, string type)
    {
        Transform panel = Obj("cameracontrol").transform.Find("Weapon");
        panel.Find(button).GetComponent<GUIweapon>().type = type;
        panel.Find(slot).GetComponent<GUIbattery>().type = type;
        GUIpannelManager.IsActive = true;
        Do("frames 2");
        GUIpannelManager.IsActive2 = true;
        Do("frames 45");
    }

    [Fact]
    public void TheTankDrivesAndTurnsAndTheCameraReticleAndBatteriesFollow()
    {
        string printed = Play(1, "hold w", "frames 50", "hold a", "frames 30", "release a", "release w", "mouse 900 200", "frames 5", "show");

        GameObject tank = Obj("tank");
        Assert.Contains("tank at ", printed);
        Assert.True(tank.transform.position.y > -25f);
        Assert.Equal(60f, tank.transform.eulerAngles.z, 0);
        Assert.Contains(Engine.Objects, o => o.activeInHierarchy && o.GetComponent<smokeCube>() != null);
        Assert.True((Obj("cameracontrol").transform.position - tank.transform.position).magnitude < 1f);
        Vector3 aim = Camera.main.ScreenToWorldPoint(new Vector3(900f, 200f, 0.3f));
        Vector3 reticle = Obj("MouseFollow").transform.position;
        Assert.Equal(aim.x, reticle.x, 2);
        Assert.Equal(aim.y, reticle.y, 2);
        Vector3 toAim = reticle - tank.transform.Find("batteryR").position;
        Assert.Equal(Mathf.Repeat(Mathf.Atan2(toAim.y, toAim.x) * Mathf.Rad2Deg, 360f), tank.transform.Find("batteryR").eulerAngles.z, 0);
    }

    [Fact]
    public void EachTankTypeGetsItsNumbersAndOnlyTypeThreeTurnsInPlace()
    {
        var expected = new[] {
            (type: 1, life: 4500f, power: 100f, mass: 40f, turn: 2f, right: "2_HMG", drone: "probe_Tank1(Clone)", skill: "A_3"),
            (type: 2, life: 2000f, power: 75f, mass: 25f, turn: 3f, right: "3_SSG", drone: "probe_Tank2(Clone)", skill: "D_1"),
            (type: 3, life: 8000f, power: 160f, mass: 80f, turn: 1.75f, right: "8_CAN", drone: "probe_Tank3(Clone)", skill: "D_3") };
        foreach (var t in expected)
        {
            string printed = Play(t.type, "show", "hold a", "frames 20", "release a", "show");
            GameObject tank = Obj("tank");
            Assert.Contains("tank life " + t.life + "/" + t.life, printed);
            Assert.Equal(t.power, tank.GetComponent<TankMove>().Speed);
            Assert.Equal(t.mass, tank.GetComponent<Rigidbody2D>().mass);
            Assert.Equal(t.turn, tank.GetComponent<TankMove>().RoatateSpeed);
            Assert.Contains("ammo WeaponR1 " + t.right + " ", printed);
            Assert.NotNull(Obj(t.drone));
            Assert.Equal(t.skill, Obj("skill1").GetComponent<GUIskill>().SkillType);
            Assert.Equal(t.type == 3 ? 20f * t.turn : 0f, tank.transform.eulerAngles.z, 1);
        }
    }

    [Fact]
    public void ExhaustLeavesBehindTheTankAndTheEngineStartsOnlyWhenItMayMove()
    {
        Play(1, "hold w", "hold d", "frames 90", "release d", "frames 3");
        GameObject tank = Obj("tank");
        // Turned 180 degrees: the exhaust (thrown along its local down) points the way the tank faces away from.
        Assert.Equal(tank.transform.eulerAngles.z, tank.GetComponentInChildren<smoke>().angle, 1);
        // It puffs in bursts of Inum (3) with a pause of tm (0.1 s) after each: 3 puffs every 8 frames.
        var puffs = new System.Collections.Generic.HashSet<GameObject>(Engine.Objects.Where(o => o.GetComponent<smokeCube>() != null));
        int before = puffs.Count;
        for (int f = 0; f < 40; f++)
        {
            Do("frames 1");
            puffs.UnionWith(Engine.Objects.Where(o => o.GetComponent<smokeCube>() != null));
        }
        Assert.InRange(puffs.Count - before, 14, 16);
        Do("release w", "frames 10");

        AudioSource start = tank.transform.Find("engine/engine (2)").GetComponent<AudioSource>();
        TankMove.IsMove = false;
        start.Stop();
        Do("tap w", "tap s");
        Assert.False(start.isPlaying);
        TankMove.IsMove = true;
        Do("tap s");
        Assert.True(start.isPlaying);
    }

    [Fact]
    public void ShotsShakeTheCameraAndLowLifeBringsTheNoise()
    {
        // Tank type 2's shotgun (SG) kicks the camera; it settles once the shots stop.
        Play(2, "mouse 640 600", "mousedown 0", "frames 2");
        GameObject camera = Obj("Main Camera");
        Assert.NotEqual(new Vector3(0f, 0f, -1f), camera.transform.localPosition);
        Do("mouseup 0", "frames 60");
        Assert.Equal(new Vector3(0f, 0f, -1f), camera.transform.localPosition);
        Assert.False(camera.GetComponent<Noise>().enabled);

        // At a fifth of the life or less the screen gets the noise filter.
        Obj("tank").GetComponent<TankMove>().Life = 400f;
        Do("frames 2");
        Assert.True(camera.GetComponent<Noise>().enabled);
    }

    [Fact]
    public void MouseButtonsFireTheCannonsMagazinesRunOutAndReload()
    {
        // Right button: the left cannon (1_SMG, MG2 bullets); left button: the right cannon (2_HMG, MG bullets).
        string printed = Play(1, "mouse 640 600", "mousedown 1", "frames 24", "mouseup 1", "show");
        Assert.Contains("ammo WeaponL1 1_SMG 34 + 8", printed);
        Assert.Contains("ammo WeaponR1 2_HMG 60 + 6", printed);
        Assert.Contains("shots 6 ", printed);
        Assert.Contains("BulletMG2 x", printed);

        printed = Do("mousedown 0", "frames 6", "show");
        Assert.Contains("ammo WeaponR1 2_HMG 59 + 6", printed);
        GameObject bullet = Engine.Objects.Last(o => o.activeInHierarchy && o.name == "BulletMG(Clone)");
        float y = bullet.transform.position.y;
        Do("frames 3");
        Assert.True(bullet.transform.position.y > y + 0.3f);

        // 60 rounds at 0.12 s: the last one 7.08 s after the first; the magazine refills from a holder in the
        // 2 s reload, whose time the label (textL shows the right cannon) counts down in real time.
        printed = Do("frames 346", "show");
        Assert.Contains("ammo WeaponR1 2_HMG 60 + 6", printed);
        Assert.Contains("shots 66 ", printed);
        Assert.Contains("text textL: 2.0", printed);
        Assert.False(Gun("WeaponR1").IsBullet);
        printed = Do("frames 50", "show");
        Assert.Contains("text textL: 1.0", printed);
        printed = Do("frames 51", "mouseup 0", "show");
        Assert.True(Gun("WeaponR1").IsBullet);
        Assert.Contains("ammo WeaponR1 2_HMG 60 + 5", printed);
        Assert.Contains("text textL: \n", printed.Replace("\r", ""));

        // The pool hands the same few bullets out again, each starting from rest at the muzzle.
        Assert.InRange(Engine.Objects.Count(o => o.name == "BulletMG(Clone)"), 1, 4);
        Do("mousedown 0", "frames 6", "mouseup 0");
        var flying = Engine.Objects.Where(o => o.activeInHierarchy && o.name == "BulletMG(Clone)").ToList();
        Assert.NotEmpty(flying);
        Assert.All(flying, b => Assert.Equal(9f, b.GetComponent<Rigidbody2D>().velocity.magnitude, 0));

        // The ammo arc round the cursor follows the active slot.
        Assert.Equal(60f, Obj("PieBulletR").GetComponent<PieChart>().MaxNum);
        Assert.True(Obj("PieBulletR").GetComponent<Image>().fillAmount > 0.695f);
    }

    [Fact]
    public void EachBulletTypeFiresItsOwnProjectileAndTheBulletsGoBackToThePool()
    {
        var kinds = new[] {
            (type: "2_HMG", shot: "BulletMG", per: 1), (type: "1_SMG", shot: "BulletMG2", per: 1),
            (type: "5_LRF", shot: "BulletRF", per: 1), (type: "6_HRF", shot: "BulletRF2", per: 1),
            (type: "7_GTL", shot: "BulletGT", per: 1), (type: "3_SSG", shot: "BulletSG2", per: 6),
            (type: "8_CAN", shot: "BulletCA", per: 1), (type: "10_FRE", shot: "BulletFR", per: 1),
            (type: "18_MIN", shot: "MineSpawner", per: 1), (type: "14_MIF", shot: "MissileLauncherF", per: 1) };
        Play(1, "mouse 640 600");
        foreach (var k in kinds)
        {
            Arm("batteryR1", "weapon4", k.type);
            float shots = GameOver.BulletShot;
            Do("mousedown 0", "frames 1");
            Assert.Equal(shots + k.per, GameOver.BulletShot);
            Assert.Equal(k.per, Count(k.shot));
            // A burst of flames: each slows down and still goes back to the pool at 70% of its reach.
            Do("frames " + (k.shot == "BulletFR" ? 30 : 1), "mouseup 0", "frames 100");
            if (Gun("WeaponR1").projectile.GetComponent<Bullet>() != null)
                Assert.Equal(0, Count(k.shot));
        }
        // The mine spawner's sparks turned into ShotNum (4) mines where the reticle points.
        Assert.Equal(4, Count("Mine"));
    }

    [Fact]
    public void QAndESwitchTheCannonsSlotsAndAnEmptySlotHandsBack()
    {
        // Tank type 3: the right cannon holds the cannon (8_CAN) and the grenade launcher (9_GRE).
        Play(3, "mouse 640 600", "tap q", "mousedown 0", "frames 1");
        Assert.False(GrooveSwitchLeft.IsRA);
        Assert.Equal(3, Count("BulletCA2"));
        Assert.Equal(3f, Gun("WeaponR1").N);
        Do("tap q");
        Assert.False(GrooveSwitchLeft.IsRA);
        Do("mouseup 0", "tap q");
        Assert.True(GrooveSwitchLeft.IsRA);

        // The left cannon's second slot is empty: firing it hands over to the first slot, which shoots.
        Do("tap e");
        Assert.False(GrooveSwitchLeft.IsLA);
        Do("mousedown 1", "frames 3", "mouseup 1");
        Assert.True(GrooveSwitchLeft.IsLA);
        Assert.True(Gun("WeaponL1").N < 40f);
    }

    [Fact]
    public void LeavingTheSafeRoomReloadsEachSideOnceAndKeepsItsSpares()
    {
        // The active slots get a spare more on leaving the room, and each side's one reload spends it.
        Play(3, "hold w");
        while (Obj("tank").transform.position.y < -24.9f) Do("frames 1");
        Do("release w", "frames 30", "tap space", "frames 300");
        Assert.False(DoorManager.IsSafet);
        Assert.Equal(new[] { 40f, 8f, 3f, 6f, 4f, 6f }, new[] { Gun("WeaponL1").N, Gun("WeaponL1").HN,
            Gun("WeaponR1").N, Gun("WeaponR1").HN, Gun("WeaponR2").N, Gun("WeaponR2").HN });
    }

    [Fact]
    public void InACombatRoomBulletsLeaveDebrisRocketsStrikeAndMinesBlowUp()
    {
        Play(1);
        Arm("batteryR2", "weapon2", "14_MIF");
        Arm("batteryL2", "weapon3", "19_MAG");
        // Up two units to the door of the tutorial room, then into the combat room with its small hive.
        GameObject tank = Obj("tank");
        Do("hold w");
        while (tank.transform.position.y < -24.9f) Do("frames 1");
        Do("release w", "frames 30", "tap space", "frames 300");
        GameObject hive = GameObject.FindGameObjectWithTag("enemy");
        spawner life = hive.GetComponent<spawner>();
        Vector3 at = Camera.main.WorldToScreenPoint(hive.transform.position);
        Do("mouse " + at.x + " " + at.y, "frames 60", "mousedown 0", "frames 30", "mouseup 0");
        Assert.True(GameOver.EnemyShot > 0);
        Assert.True(Count("DebrisPiece") > 0);
        float hurt = life.Life;

        // e: magnetic mines on the hive (they arm themselves and blow up 4 s later); q: the rocket salvo, whose
        // strike markers fall round the tank and draw missiles in.
        Do("tap e", "tap q", "mousedown 1", "mousedown 0", "frames 2", "mouseup 1", "mouseup 0", "frames 60");
        Assert.Equal(2, Count("MineMag"));
        Do("frames 150");
        Assert.True(Count("MissileTarget") > 0);
        Assert.True(Count("Missile") > 0);
        Do("frames 150");
        Assert.Equal(0, Count("MineMag"));
        Assert.True(Count("Explosion") > 0);
        Assert.True(life.Life < hurt);
    }

    [Fact]
    public void TheMiddleButtonRingPushesThingsAwayForAQuarterSecond()
    {
        Play(1, "mouse 640 600", "mousedown 0", "frames 2", "mouseup 0", "frames 1");
        GameObject bullet = Engine.Objects.Last(o => o.activeInHierarchy && o.name == "BulletMG(Clone)");
        float speed = bullet.GetComponent<Rigidbody2D>().velocity.magnitude;
        GameObject ring = Obj("tank").transform.Find("shiled").gameObject;
        Do("click 2", "frames 3");
        Assert.True(ring.GetComponent<CircleCollider2D>().enabled);
        Assert.True(bullet.GetComponent<Rigidbody2D>().velocity.magnitude > speed + 3f);
        Do("frames 12");
        Assert.False(ring.GetComponent<CircleCollider2D>().enabled);
    }
}
