// J5 (combat) and J12 (drones and allies) through the host: stage 1's combat room (two hives), or that room
// emptied and stopped with one enemy kind at a time let out of the pool as a hive lets it out.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The tests drive the game only through Game.Run commands such as frames, mouse, click, tap and
/// show, then read the scene back through Engine.Objects and GameObject.Find; the mouse 640 360 in
/// IntoCombat is the middle of the 1280 by 720 Screen.
/// </summary>
public class CombatDroneTests
{
    // Title, stage N's safe room, a click on the door square, its combat room.
    static string[] IntoCombat(params string[] more) =>
        Run.IntoRun.Concat(new[] { "mouse 640 360", "frames 30", "click 0", "frames 150" }).Concat(more).ToArray();

    /// <summary>
    /// Looked up again on every use, so after a new Run.Play they reach that run's tank; with no
    /// object named tank, Tank is null and the members after it throw.
    /// </summary>
    static GameObject Tank => GameObject.Find("tank");
    static float TankLife => Tank.GetComponent<TankMove>().Life;
    static Charge Shield(string name) => Tank.transform.Find(name).GetComponent<Charge>();
    /// <summary>
    /// Live counts only objects active in the hierarchy, so a pooled enemy that is switched off
    /// drops out, while Count takes every object of that name; together they show whether the pool
    /// reused bodies or made new ones.
    /// </summary>
    static List<GameObject> Live(string name) => Engine.Objects.Where(o => o.activeInHierarchy && o.name == name).ToList();
    static int Count(string name) => Engine.Objects.Count(o => o.name == name);
    static float Away(GameObject o) => (o.transform.position - Tank.transform.position).magnitude;
    static string F(string c) => Game.Run(c);

    /// <summary>
    /// Goes through the main camera's WorldToScreenPoint and truncates to whole pixels; with
    /// Camera's default orthographicSize of 5 a pixel is 5 / 360 of a unit, so the aim is off by
    /// under 0.014.
    /// </summary>
    static string Aim(Vector3 at)
    {
        Vector3 s = Camera.main.WorldToScreenPoint(at);
        return "mouse " + (int)s.x + " " + (int)s.y;
    }

    // Both buttons held, aimed at the target, until it is gone or the frames are up; what was printed.
    static string FireAt(GameObject target, int frames)
    {
        string printed = F("mousedown 0") + F("mousedown 1");
        // The target is checked only between five-frame steps, so it may have fallen up to five
        // frames before the buttons are let go; 300 frames give at most 60 aims, and frames that
        // are not a multiple of five lose the remainder.
        for (int i = 0; i < frames / 5 && target.activeInHierarchy; i++) printed += F(Aim(target.transform.position)) + F("frames 5");
        return printed + F("mouseup 0") + F("mouseup 1");
    }

    // The combat room with its hives, waves (and the tank's drone) gone, the spawners stopped, Charge3's cover over.
    static void QuietRoom(int tank = 1, bool keepDrone = false)
    {
        Run.Play(tank, 1, IntoCombat());
        // Raised before the cull so no wave refills the room during the test; the hive test lowers
        // it again.
        campass.ShutDownSpawner = true;
        // Reads as the enemy tag, or a probe_Tank name when keepDrone is false, since && binds
        // tighter than ||; ToList takes a snapshot so the Destroy calls do not run inside the
        // query over Engine.Objects.
        foreach (GameObject g in Engine.Objects.Where(o => o.activeInHierarchy && (o.tag == "enemy" || !keepDrone && o.name.StartsWith("probe_Tank"))).ToList())
            Object.Destroy(g);
        F("frames 300");
    }

    static GameObject Spawn(string prefab, float x, float y)
    {
        // Taken from the PoolItem pool rather than from Instantiate, so a fallen enemy can come
        // back as the very same object, as the Assert.Same in the shield test checks.
        GameObject e = GameObject.Find("PoolItem").GetComponent<PoolItem>().GetPool(Prefabs.Get(prefab), Tank.transform.position + new Vector3(x, y, 0f));
        if (e.GetComponent<poolEnemy>() != null) e.GetComponent<poolEnemy>().ThisBorn = true;
        return e;
    }

    static GameObject Drone(string prefab) => Object.Instantiate(Prefabs.Get(prefab), Tank.transform.position + new Vector3(0f, -1.5f, -0.5f), Quaternion.identity);

    // ------------------------------------------------------------------ J5 combat

    [Fact]
    public void Combat_HivesSendWavesThatShootTheTankAndFallToItsFire()
    {
        string shown = Run.Play(1, 1, IntoCombat("frames 300", "show"));
        Assert.Contains("Hive1(Clone) x2", shown);
        Assert.InRange(Live("Enemy1(Clone)").Count, 1, EnemyManager.Ene1Num_Max + 1);
        Assert.True(TankLife < TankMove.LifeLimit);
        F("mousedown 0");
        F("mousedown 1");
        for (int i = 0; i < 40; i++)
        {
            // Aims at the nearest live Enemy1 each time; First throws if none is live, so the room
            // must keep at least one through all 40 steps of five frames.
            F(Aim(Live("Enemy1(Clone)").OrderBy(Away).First().transform.position));
            F("frames 5");
        }
        shown = F("show");
        Assert.True(GameOver.EnemyShot > 0 && GameOver.EnemyKill >= 3);
        Assert.Contains("kills " + GameOver.EnemyKill + " ", shown);
        // A kill leaves the enemy in Engine.Objects switched off, back in the pool, rather than
        // destroyed.
        Assert.Contains(Engine.Objects, o => o.name == "Enemy1(Clone)" && !o.activeSelf);
    }

    [Fact]
    public void HiveWavesStopAtTheStageCapsAndThePoolBringsTheDeadBack()
    {
        QuietRoom();
        campass.ShutDownSpawner = false;
        // Both counts start from zero so the caps below are reached by this hive's waves alone.
        EnemyManager.EneNum = EnemyManager.Ene1Num = 0;
        spawner s = Object.Instantiate(Prefabs.Get("Hive1"), new Vector3(4f, 4f, 0f), Quaternion.identity).GetComponent<spawner>();
        // With Hi[8] set the later waves are Enemy8, as the asserts after 160 frames show.
        s.Hi[8] = true;
        s.resource = 300;
        s.respawnT = 3;
        // Stage 1: EneNum_Max 5, Ene1Num_Max 45, tested with <=. The first wave, born before Start reads Hi, is gunners.
        F("frames 2");
        // 45 + 1 = 46: the <= check lets one more in than Ene1Num_Max.
        Assert.Equal(46, Live("Enemy1(Clone)").Count);
        Assert.Empty(Live("Enemy8(Clone)"));
        F("frames 160");
        // Six is EneNum_Max 5 plus one by the same rule; the assert after the kill shows Enemy8 is
        // counted in EneNum.
        Assert.Equal(6, Live("Enemy8(Clone)").Count);
        foreach (GameObject e in Live("Enemy8(Clone)")) e.GetComponent<EnemyAround>().Life = 0;
        F("frames 60");
        Assert.Empty(Live("Enemy8(Clone)"));
        Assert.Equal(0, EnemyManager.EneNum);
        F("frames 100");
        Assert.Equal(6, Live("Enemy8(Clone)").Count);
        // Six in all, active or not, means the second wave reused the six pooled bodies instead of
        // creating more.
        Assert.Equal(6, Count("Enemy8(Clone)"));

        // One gunner out of the pool again and again drops its coin at every death (the tank kept alive under the waves).
        for (int death = 1; death <= 4; death++)
        {
            Tank.GetComponent<TankMove>().Life = 4500f;
            GameObject e = Spawn("Enemy0", -2.5f, -1f);
            F("frames 2");
            int coins = Count("Money(Clone)");
            e.GetComponent<Enemy1>().Life = 0;
            F("frames 40");
            // Still a single Enemy0 object after each death: the pool hands back the same body
            // every time.
            Assert.Equal(1, Count("Enemy0(Clone)"));
            Assert.Equal(coins + 1, Count("Money(Clone)"));
            Assert.Equal(2f, e.GetComponent<Enemy1>().MoneyNum);
        }
    }

    [Fact]
    public void AHiveKilledInTheUltimatesSlowMotionFallsOnce()
    {
        QuietRoom();
        GameObject hive = Object.Instantiate(Prefabs.Get("Hive1"), new Vector3(4f, 4f, 0f), Quaternion.identity);
        // Killed in the slowed time, it would queue a death every 0.004 s, several coming due in one frame at full speed.
        F("tap f");
        F("frames 32");
        hive.GetComponent<spawner>().Life = 0;
        int blasts = 0, cargo = 0;
        for (int i = 0; i < 250; i++)
        {
            F("frames 1");
            // Peaks are kept rather than final counts, since a blast or cargo spawner may be gone
            // again within the 250 frames; a second death would show as a peak of two.
            blasts = System.Math.Max(blasts, Count("ExplodeBig(Clone)"));
            cargo = System.Math.Max(cargo, Count("CargoSpawner(Clone)"));
        }
        // hive == null holds once it is destroyed, because Object's == treats a destroyed object
        // as null.
        Assert.True(hive == null && blasts == 1 && cargo == 1, blasts + " blasts, " + cargo + " cargo");
    }

    [Fact]
    public void EachKindClosesInAndAttacks()
    {
        QuietRoom();
        // Each kind starts 5 units from the tank, Enemy4 about 5.66 away at (4, 4), so being under
        // 4.5 later means it closed in.
        var kinds = new[] { Spawn("Enemy3", 5f, 0f), Spawn("Enemy8", -5f, 0f), Spawn("Enemy5", 0f, 5f), Spawn("Enemy9", 0f, -5f), Spawn("Enemy4", 4f, 4f) };
        float life = TankLife;
        bool fire = false, missile = false;
        for (int i = 0; i < 30; i++)
        {
            F("frames 10");
            // ORed over the 30 samples ten frames apart, because a shot or missile may be gone
            // again by the next sample.
            fire |= Live("BulletEnemyFire(Clone)").Count > 0;
            missile |= Live("EnemyMissileTarget(Clone)").Count > 0;
        }
        Assert.All(kinds, k => Assert.True(Away(k) < 4.5f, k.name));
        Assert.True(fire && missile && TankLife < life);
    }

    [Fact]
    public void ShotsKillAndSplitAGunnerAndBreakAnEnemyShieldBeforeItsBody()
    {
        QuietRoom();
        GameObject splitter = Spawn("Enemy2", 2.5f, 1f);
        float kills = GameOver.EnemyKill;
        FireAt(splitter, 300);
        Assert.False(splitter.activeSelf);
        Assert.Equal(kills + 1, GameOver.EnemyKill);
        Assert.Equal(2, Count("Enemy11(Clone)"));
        F("frames 100");

        GameObject e = Spawn("Enemy13", 2.5f, 1f);
        Enemy1 body = e.GetComponent<Enemy1>();
        EnemyShiled shield = e.GetComponentInChildren<EnemyShiled>();
        F("mousedown 0");
        F("mousedown 1");
        // The 60 s limit on Time.time ends the loop should the shield never break, so the test
        // fails instead of hanging.
        while (shield.Life > 0 && Time.time < 60f)
        {
            F(Aim(e.transform.position));
            F("frames 2");
        }
        // The shield takes the shots first; with no contact solver in the stand-in a few carry on into the body.
        Assert.True(800f - body.Life < 600f - shield.Life);
        F("frames 2");
        Assert.False(shield.GetComponent<Collider2D>().enabled);
        FireAt(e, 300);
        Assert.False(e.activeSelf);
        F("frames 60");
        // The pool returns this same object for the same prefab once it is switched off, and the
        // asserts after show its shield life and collider restored.
        Assert.Same(e, Spawn("Enemy13", 2.5f, 1f));
        F("frames 2");
        Assert.Equal(600f, shield.Life);
        Assert.True(shield.GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void EnemyShotsHurtTheTankUnlessTheShieldTakesThemOrSendsThemBack()
    {
        QuietRoom();
        Enemy1 gunner = Spawn("Enemy3", 2.5f, 1f).GetComponent<Enemy1>();
        float life = TankLife;
        F("frames 150");
        Assert.True(TankLife < life);
        F("tap 1");                             // tank type 1's skill A_3 fills the shield
        life = TankLife;
        F("frames 150");
        // With Charge filled no hit reaches the tank's life in 150 frames; the shield's life
        // between 1 and 399 shows it took hits without emptying.
        Assert.Equal(life, TankLife);
        Assert.InRange(Shield("Charge").Life, 1f, 399f);
        // A_2 (as from a skill crate) in slot 2 raises Charge3, which sends the shots back.
        GameObject.Find("cameracontrol").transform.Find("Weapon").Find("skill2").GetComponent<GUIskill>().SkillType = "A_2";
        F("tap 2");
        Assert.False(Shield("Charge3").shutDown);
        float before = gunner.Life;
        F("frames 250");
        Assert.True(Count("BulletReshoot(Clone)") > 0 && gunner.Life < before);
    }

    [Fact]
    public void TheRoomStartCoverGoesDownOnce()
    {
        Run.Play(1, 1, IntoCombat());
        int most = 0;
        for (int i = 0; i < 60; i++)
        {
            F("frames 5");
            // The peak over 300 frames would catch a second cover drop even if each effect lasts
            // only briefly; it must be exactly one.
            most = System.Math.Max(most, Count("ShieldDown(Clone)"));
        }
        Assert.True(Shield("Charge3").shutDown);
        Assert.Equal(1, most);
    }

    [Fact]
    public void ABomberDashesInAndItsBlastHurtsTheTankAThirdUnderTheShield()
    {
        foreach (bool shielded in new[] { false, true })
        {
            QuietRoom();
            if (shielded) F("tap 1");
            float life = TankLife, kills = GameOver.EnemyKill;
            GameObject bomber = Spawn("Enemy7", 2.5f, 1f);
            F("frames 300");
            // bomber == null means it was destroyed rather than pooled, and its blast counted as
            // one kill.
            Assert.True(bomber == null && GameOver.EnemyKill == kills + 1);
            // The shielded range 66 to 133 is a third of the open range 200 to 399 (200 / 3 ≈
            // 66.7, 399 / 3 = 133).
            if (shielded) Assert.InRange(life - TankLife, 66f, 133f);
            else Assert.InRange(life - TankLife, 200f, 399f);
        }
    }

    [Fact]
    public void AStunnedBomberDashesAgainOnceItsStunsAreOver()
    {
        QuietRoom();
        EnemyExplosion bomber = Spawn("Enemy7", 5f, 5f).GetComponent<EnemyExplosion>();
        F("frames 2");
        bomber.IsParalised = true;
        F("frames 100");
        bomber.IsParalised = true;              // stunned again while stunned, as a drone's aura does
        F("frames 2");
        Assert.Equal(0f, bomber.Espeed);
        // Estemp still at 700 after the second stun means the stunned speed of 0 was not saved
        // over it.
        Assert.Equal(700f, bomber.Estemp);
        F("frames 1150");                       // two stuns of UltimateManager.ParalyT (12 s) in a row
        Assert.Equal(700f, bomber.Espeed);
    }

    [Fact]
    public void RangersReviveCorpsesAndTheBossGuardRevivesAtItsPost()
    {
        QuietRoom();
        GameObject ranger = Spawn("Enemy5", 2.5f, 1f);
        Spawn("Enemy10", -2.5f, 1f);
        F("frames 25");
        // Killed 25 frames in, the Enemy5 must leave exactly one corpse, which is gone 150 frames
        // later with one Enemy5 live again.
        ranger.GetComponent<enemyB>().Life = 0;
        F("frames 40");
        Assert.Single(Live("Corpes(Clone)"));
        F("frames 150");
        Assert.Empty(Live("Corpes(Clone)"));
        Assert.Single(Live("Enemy5(Clone)"));

        GameObject boss = Object.Instantiate(Prefabs.Get("BossC"), new Vector3(0f, 4f, 0f), Quaternion.identity);
        F("frames 5");
        Enemy1 guard = boss.transform.Find("EnemyD").GetComponent<Enemy1>();
        guard.Life = 400;
        F("frames 200");
        // From 400 the guard is back at LifeLimit and at speed 600 after 200 frames at its post.
        Assert.Equal(guard.LifeLimit, guard.Life);
        Assert.Equal(600f, guard.Espeed);
        boss.GetComponent<spawner>().Life = 50;
        F("frames 60");
        Assert.False(guard.gameObject.activeSelf);
    }

    [Fact]
    public void HidingShieldsCoverGunnersAndShotsIntoACirclersShieldThrowNothing()
    {
        QuietRoom();
        Spawn("Enemy12", 2.5f, 1f);
        GameObject small = Spawn("Enemy1", 2.6f, 1.1f);
        EnemyAround circler = Spawn("Enemy6", -2.5f, 1f).GetComponent<EnemyAround>();
        F("frames 5");
        circler.IsParalised = true;
        F("frames 50");
        Assert.True(small.GetComponent<Enemy1>().IsHide);
        Assert.Equal(1.5f, circler.transform.Find("shiled").localScale.x);   // the circler's shield keeps its size
        string printed = FireAt(circler.gameObject, 150);
        Assert.True(circler.Life < 350f || !circler.gameObject.activeSelf);
        Assert.DoesNotContain("Exception", printed);
    }

    // ------------------------------------------------------------------ J12 drones and allies

    [Fact]
    public void Drones_TheTanksDroneOrbitsAimsAndShootsAndABoughtOneJoinsIt()
    {
        string shown = Run.Play(1, 1, IntoCombat("frames 200", "show"));
        Assert.Contains("drones 1 (probeNum 2): probe_Tank1(Clone)", shown);
        GameObject drone = GameObject.Find("probe_Tank1(Clone)");
        var spots = new HashSet<Vector3>();
        for (int i = 0; i < 5; i++)
        {
            F("frames 20");
            // The pivot stays 0.6 to 1 unit from the tank while it moves, sampled every 20 frames.
            Assert.InRange(Away(drone.transform.Find("pivot").gameObject), 0.6f, 1f);
            spots.Add(drone.transform.Find("pivot").position);
        }
        // HashSet compares exact vectors, so any two equal samples, as from a pause, would bring
        // the count below 5.
        Assert.Equal(5, spots.Count);
        Assert.Equal("enemy", drone.GetComponentInChildren<probeLook>().target.tag);
        // BulletShot stays 0 while BulletProbe objects exist, so the drone's shots are not counted
        // as the tank's.
        Assert.True(Count("BulletProbe(Clone)") > 0 && GameOver.BulletShot == 0f);
        Assert.Contains(Live("Enemy1(Clone)"), e => e.GetComponent<Enemy1>().Life < e.GetComponent<Enemy1>().LifeLimit);

        // Stage 2's safe room has the drone stands open: a click on "shop (1)" buys its drone.
        Run.Play(1, 2, Run.IntoRun);
        // Money is set to 100 and the price read from the stand, so the check below is exactly 100
        // minus that price.
        Tank.GetComponent<TankMove>().Money = 100;
        GameObject stand = GameObject.Find("shop (1)");
        float price = stand.GetComponent<shop>().price;
        F(Aim(stand.transform.position));
        shown = F("click 0") + F("frames 200") + F("show");
        Assert.Equal(100f - price, Tank.GetComponent<TankMove>().Money);
        Assert.Contains("drones 2 (probeNum 3)", shown);
    }

    [Fact]
    public void TankTypesTwoAndThreeBringTheirOwnDrones()
    {
        QuietRoom(2, true);
        // Charge is emptied by hand; the tank type 2 drone must bring it back to at least 150
        // within 500 frames.
        Shield("Charge").Life = 0;
        F("frames 500");                        // probeShiled's cycle: every 8 s, 1.5 s into its pause
        Assert.True(Shield("Charge").Life >= 150f);

        QuietRoom(3, true);
        GameObject e = Spawn("Enemy8", 2f, 1f);
        F("frames 100");
        probeLook look = GameObject.Find("probe_Tank3(Clone)").GetComponentInChildren<probeLook>();
        probeWeapon gun = look.GetComponentInChildren<probeWeapon>();
        Assert.Same(e, look.target);
        Assert.True(Live("BulletFireDrone(Clone)").Count > 0);
        F("frames 200");
        Assert.True(e.GetComponent<EnemyAround>().Life < 300f || !e.activeSelf);
        // With the room empty the drone lets its target go and its gun rests.
        e.GetComponent<EnemyAround>().Life = 0;
        F("frames 60");
        Assert.True(look.target == null && !gun.enabled);

        // A rest shorter than the burst still leaves each burst its 0.3 s x 3 shots.
        gun.RateTime = 0.4f;
        Spawn("Enemy14", 2f, 1f);
        var bursts = new List<int>();
        // run counts consecutive frames with IsFire true and is recorded only when firing stops,
        // so a burst still open at frame 400 is left out.
        for (int i = 0, run = 0; i < 400; i++)
        {
            F("frames 1");
            if (gun.IsFire) run++;
            else if (run > 0) { bursts.Add(run); run = 0; }
        }
        Assert.True(bursts.Count >= 3, string.Join(" ", bursts));
        // Every finished burst lasts 44 to 46 frames, about 45 with a frame either side allowed,
        // even though RateTime 0.4 is shorter than the burst.
        Assert.All(bursts, b => Assert.InRange(b, 44, 46));
    }

    [Fact]
    public void ShieldDronesCatchAndAbsorbEnemyShots()
    {
        QuietRoom();
        GameObject catcher = Drone("ProbeShiledB");
        probeShiledC sponge = Drone("ProbeShiledC").GetComponentInChildren<probeShiledC>();
        Spawn("Enemy3", 2.5f, 1f);
        bool caught = false;
        int cubes = 0;
        for (int i = 0; i < 700; i++)
        {
            F("frames 1");
            // caught latches once the catcher's pivot probe switches off, even if it comes back on
            // later; cubes keeps the peak count of Cube objects.
            caught |= !catcher.transform.Find("pivot").GetComponent<probe>().enabled;
            cubes = System.Math.Max(cubes, Count("Cube(Clone)"));
        }
        Assert.True(caught && cubes > 0);
        Assert.True(sponge.Life < sponge.LifeLimit);
    }

    [Fact]
    public void SpecialDronesStunBurnAndShockEnemies()
    {
        QuietRoom();
        Drone("ProbeSpecialA");
        EnemyExplosion stunned = Spawn("Enemy7", -2.5f, 1f).GetComponent<EnemyExplosion>();
        F("frames 150");
        Assert.Equal(0f, stunned.Espeed);
        Transform flamer = Drone("ProbeSpecialB").transform.Find("pivot");
        F("frames 5");
        Assert.NotNull(flamer.Find("DroneFlame(Clone)"));
        F("frames 160");
        Assert.Null(flamer.Find("DroneFlame(Clone)"));

        QuietRoom();
        Drone("ProbeSpecialC");
        GameObject thrown = Spawn("Enemy7", -2.5f, 1f);
        bool pushed = false;
        for (int i = 0; i < 40 && thrown != null; i++)
        {
            float last = Away(thrown);
            F("frames 5");
            // A rise of more than 0.3 units in distance over five frames counts as a push; the
            // loop stops once the bomber is destroyed, and thrown != null guards the read after
            // each step.
            pushed |= thrown != null && Away(thrown) > last + 0.3f;
        }
        Assert.True(pushed);
    }

    [Fact]
    public void StageElevensTurretsAndAlliesFightAndFall()
    {
        Run.Play(1, 11, IntoCombat("frames 100"));
        List<alie> allies = Engine.Objects.Select(o => o.GetComponent<alie>()).Where(a => a != null).ToList();
        List<cannon> turrets = Engine.Objects.Select(o => o.GetComponent<cannon>()).Where(c => c != null).ToList();
        Assert.Equal(3, allies.Count);
        Assert.Equal(2, turrets.Count);
        Assert.All(allies.Cast<Component>().Concat(turrets), c => Assert.Equal("play", c.tag));
        F("frames 600");
        Assert.Contains(turrets, c => c.Life < 2000f);
        Assert.True(GameOver.EnemyKill > 0);
        allies[0].Life = 0;
        turrets[0].Life = 0;
        // An ally not switched on and a turret not bought fall the same way.
        alie idle = Object.Instantiate(Prefabs.Get("Alie")).GetComponent<alie>();
        cannon unbought = Object.Instantiate(Prefabs.Get("Cannon")).GetComponent<cannon>();
        idle.IsActivated = false;
        unbought.price = 50f;
        F("frames 2");
        idle.Life = unbought.Life = 0;
        F("frames 30");
        // All four must compare equal to null, so each was destroyed rather than pooled within 30
        // frames.
        Assert.True(allies[0] == null && turrets[0] == null && idle == null && unbought == null);
    }
}
