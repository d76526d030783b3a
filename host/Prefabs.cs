// The host's prefab assets: every object the scripts Instantiate (rooms, bullets, enemies, hives, bosses,
// effects, pickups, drones, shop stands), built in code on first use, once per process, and kept out of the
// scene with Engine.MakePrefab. Art and sound are named placeholders. Also Fill(...) helpers that set the
// prefab fields of the scene's scripts.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds, on demand, every prefab the game scripts instantiate, from a table of named builder
/// delegates that the static constructor fills once. Get returns the cached object for a name, or
/// runs that name's builder on a fresh root. Builders call Get themselves for the prefabs they
/// refer to, so asking for one room pulls in its hives, enemies, bullets and effects in turn, each
/// built only once per process. The small helpers add and configure single components; the larger
/// builders combine them into bullets, enemies, drones, stands and rooms. The public Fill overloads
/// hand the cached prefabs to a scene's scripts so that their prefab fields are set before use.
/// </summary>
public static class Prefabs
{
    /// <summary>
    /// Maps each name to its builder. It is filled only by Def in the static constructor, and a
    /// second Def of the same name replaces the first.
    /// </summary>
    static readonly Dictionary<string, System.Action<GameObject>> builders = new Dictionary<string, System.Action<GameObject>>();
    /// <summary>
    /// Maps each name to its finished, or still building, root. It is shared by every Fill and
    /// builder for the life of the process.
    /// </summary>
    static readonly Dictionary<string, GameObject> cache = new Dictionary<string, GameObject>();

    /// <summary>The prefab of that name, built the first time it is asked for.</summary>
    public static GameObject Get(string name)
    {
        // A cached prefab is returned as is, so every caller gets the same object rather than a
        // copy.
        if (cache.TryGetValue(name, out GameObject done)) return done;
        if (!builders.TryGetValue(name, out System.Action<GameObject> build))
            throw new KeyNotFoundException("No prefab named '" + name + "'.");
        // The root goes into the cache before it is filled, so prefabs that point at each other (a corpse
        // and the enemy it revives) resolve to the same asset.
        var root = new GameObject(name);
        cache[name] = root;
        // If the builder throws, the name is removed from the cache and the exception goes on, so
        // the next Get rebuilds it from scratch.
        try { build(root); }
        catch { cache.Remove(name); throw; }
        finally { Engine.MakePrefab(root); }
        return root;
    }

    /// <summary>
    /// Answers from the builder table, so it is also true for names that have not been built yet.
    /// </summary>
    public static bool Has(string name) { return builders.ContainsKey(name); }

    /// <summary>Every name Get knows.</summary>
    public static IEnumerable<string> Names { get { return builders.Keys; } }

    // ------------------------------------------------------------------ fill helpers for scene scripts

    /// <summary>The room prefabs (RoomA_ gets six empty slots that Set_A fills; tem five entries).</summary>
    public static void Fill(MainManager m)
    {
        // Each room is built on its first Get, so the first Fill of a session builds the whole
        // room tree with its hives, enemies and pickups.
        m.RoomSafe0 = Get("RoomSafe0");
        m.RoomSafe1 = Get("RoomSafe1");
        m.RoomSafe2 = Get("RoomSafe2");
        m.Room0 = Get("Room0");
        m.RoomA = Get("RoomA");
        m.Room_boss = Get("Room_boss");
        m.RoomB = Get("RoomB");
        // A new array on every call, with RoomACount entries RoomA_0 to RoomA_13.
        m.RoomA_prefab = new GameObject[RoomACount];
        for (int i = 0; i < RoomACount; i++) m.RoomA_prefab[i] = Get("RoomA_" + i);
        // An existing RoomA_ or tem that is long enough keeps its contents; a null or shorter one
        // is replaced by an empty array of the required size.
        if (m.RoomA_ == null || m.RoomA_.Length < 6) m.RoomA_ = new GameObject[6];
        if (m.tem == null || m.tem.Length < 5) m.tem = new float[5];
    }

    /// <summary>The projectile, muzzle-flash, locator and casing prefabs, and the stat block of each of the
    /// nineteen weapon codes ("1_SMG".."19_MAG") with its BulletType (MG, MG2, SG, RF, RF2, GT, CA, FR, RC,
    /// ME).</summary>
    public static void Fill(WeaponManager w)
    {
        w.projectileMG = Get("BulletMG");
        w.projectileMG2 = Get("BulletMG2");
        w.projectileSG = Get("BulletSG");
        w.projectileSG2 = Get("BulletSG2");
        w.projectileRF = Get("BulletRF");
        w.projectileRF2 = Get("BulletRF2");
        w.projectileGT = Get("BulletGT");
        w.projectileCA = Get("BulletCA");
        w.projectileCA2 = Get("BulletCA2");
        w.projectileFR = Get("BulletFR");
        w.projectileFR2 = Get("BulletFR2");
        w.projectileFG = Get("BulletFG");
        w.projectileCF = Get("BulletCF");
        w.Missile = Get("MissileLauncher");
        w.Missile2 = Get("MissileLauncher2");
        w.MissileF = Get("MissileLauncherF");
        w.Mine = Get("MineSpawner");
        w.MineMag = Get("MineSpawnerMag");
        w.MineF = Get("MineSpawnerF");
        w.OpenfireMG = Get("OpenfireMG");
        w.OpenfireSG = Get("OpenfireSG");
        w.OpenfireFR = Get("OpenfireFR");
        w.Locator1 = Get("Locator1");
        w.Locator2 = Get("Locator2");
        w.CaseMG = Get("CaseMG");
        w.CaseSG = Get("CaseSG");
        // Each clip is a new AudioClip named after its weapon code.
        w.SMG = new AudioClip("SMG"); w.HMG = new AudioClip("HMG"); w.SSG = new AudioClip("SSG");
        w.HSG = new AudioClip("HSG"); w.LRF = new AudioClip("LRF"); w.HRF = new AudioClip("HRF");
        w.GTL = new AudioClip("GTL"); w.CAN = new AudioClip("CAN"); w.GRE = new AudioClip("GRE");
        w.FRE = new AudioClip("FRE"); w.FRE2 = new AudioClip("FRE2");
        // accuracy, Bspeed, BNum, BHolderNum, BulletType, Rate, ShotNum, ReloadTime
        w._1_SMG = true; w._1_SMG_accuracy = 2; w._1_SMG_Bspeed = 1000; w._1_SMG_BNum = 40; w._1_SMG_BHolderNum = 8; w._1_SMG_BulletType = "MG2"; w._1_SMG_Rate = 0.08f; w._1_SMG_ShotNum = 1; w._1_SMG_ReloadTime = 1.5f;
        w._2_HMG = true; w._2_HMG_accuracy = 3; w._2_HMG_Bspeed = 900; w._2_HMG_BNum = 60; w._2_HMG_BHolderNum = 6; w._2_HMG_BulletType = "MG"; w._2_HMG_Rate = 0.12f; w._2_HMG_ShotNum = 1; w._2_HMG_ReloadTime = 2f;
        w._3_SSG = true; w._3_SSG_accuracy = 10; w._3_SSG_Bspeed = 900; w._3_SSG_BNum = 8; w._3_SSG_BHolderNum = 8; w._3_SSG_BulletType = "SG"; w._3_SSG_Rate = 0.6f; w._3_SSG_ShotNum = 6; w._3_SSG_ReloadTime = 2f;
        w._4_HSG = true; w._4_HSG_accuracy = 14; w._4_HSG_Bspeed = 800; w._4_HSG_BNum = 6; w._4_HSG_BHolderNum = 6; w._4_HSG_BulletType = "SG"; w._4_HSG_Rate = 0.8f; w._4_HSG_ShotNum = 9; w._4_HSG_ReloadTime = 2.5f;
        w._5_LRF = true; w._5_LRF_accuracy = 0.5f; w._5_LRF_Bspeed = 1400; w._5_LRF_BNum = 5; w._5_LRF_BHolderNum = 8; w._5_LRF_BulletType = "RF"; w._5_LRF_Rate = 0.8f; w._5_LRF_ShotNum = 1; w._5_LRF_ReloadTime = 2f;
        w._6_HRF = true; w._6_HRF_accuracy = 0.3f; w._6_HRF_Bspeed = 1600; w._6_HRF_BNum = 4; w._6_HRF_BHolderNum = 6; w._6_HRF_BulletType = "RF2"; w._6_HRF_Rate = 1.2f; w._6_HRF_ShotNum = 1; w._6_HRF_ReloadTime = 2.5f;
        w._7_GTL = true; w._7_GTL_accuracy = 4; w._7_GTL_Bspeed = 1000; w._7_GTL_BNum = 150; w._7_GTL_BHolderNum = 4; w._7_GTL_BulletType = "GT"; w._7_GTL_Rate = 0.04f; w._7_GTL_ShotNum = 1; w._7_GTL_ReloadTime = 3f;
        // Every code is switched on. Several codes share a BulletType: 8_CAN, 9_GRE and 13_CAF all
        // use "CA", and 2_HMG and 12_FMG both use "MG".
        w._8_CAN = true; w._8_CAN_accuracy = 1; w._8_CAN_Bspeed = 700; w._8_CAN_BNum = 3; w._8_CAN_BHolderNum = 6; w._8_CAN_BulletType = "CA"; w._8_CAN_Rate = 1.2f; w._8_CAN_ShotNum = 1; w._8_CAN_ReloadTime = 2.5f;
        w._9_GRE = true; w._9_GRE_accuracy = 6; w._9_GRE_Bspeed = 600; w._9_GRE_BNum = 4; w._9_GRE_BHolderNum = 6; w._9_GRE_BulletType = "CA"; w._9_GRE_Rate = 1f; w._9_GRE_ShotNum = 3; w._9_GRE_ReloadTime = 2.5f;
        w._10_FRE = true; w._10_FRE_accuracy = 10; w._10_FRE_Bspeed = 300; w._10_FRE_BNum = 100; w._10_FRE_BHolderNum = 4; w._10_FRE_BulletType = "FR"; w._10_FRE_Rate = 0.05f; w._10_FRE_ShotNum = 1; w._10_FRE_ReloadTime = 2.5f;
        w._11_FRS = true; w._11_FRS_accuracy = 20; w._11_FRS_Bspeed = 300; w._11_FRS_BNum = 80; w._11_FRS_BHolderNum = 4; w._11_FRS_BulletType = "FR"; w._11_FRS_Rate = 0.05f; w._11_FRS_ShotNum = 2; w._11_FRS_ReloadTime = 2.5f;
        w._12_FMG = true; w._12_FMG_accuracy = 3; w._12_FMG_Bspeed = 1000; w._12_FMG_BNum = 50; w._12_FMG_BHolderNum = 6; w._12_FMG_BulletType = "MG"; w._12_FMG_Rate = 0.1f; w._12_FMG_ShotNum = 1; w._12_FMG_ReloadTime = 2f;
        w._13_CAF = true; w._13_CAF_accuracy = 2; w._13_CAF_Bspeed = 700; w._13_CAF_BNum = 4; w._13_CAF_BHolderNum = 6; w._13_CAF_BulletType = "CA"; w._13_CAF_Rate = 1f; w._13_CAF_ShotNum = 1; w._13_CAF_ReloadTime = 2.5f;
        // Codes 14 to 19 leave accuracy and Bspeed at 0 and use BulletType RC or ME.
        w._14_MIF = true; w._14_MIF_accuracy = 0; w._14_MIF_Bspeed = 0; w._14_MIF_BNum = 2; w._14_MIF_BHolderNum = 4; w._14_MIF_BulletType = "RC"; w._14_MIF_Rate = 3f; w._14_MIF_ShotNum = 6; w._14_MIF_ReloadTime = 3f;
        w._15_MEF = true; w._15_MEF_accuracy = 0; w._15_MEF_Bspeed = 0; w._15_MEF_BNum = 2; w._15_MEF_BHolderNum = 4; w._15_MEF_BulletType = "ME"; w._15_MEF_Rate = 2f; w._15_MEF_ShotNum = 3; w._15_MEF_ReloadTime = 3f;
        w._16_ROC = true; w._16_ROC_accuracy = 0; w._16_ROC_Bspeed = 0; w._16_ROC_BNum = 2; w._16_ROC_BHolderNum = 4; w._16_ROC_BulletType = "RC"; w._16_ROC_Rate = 3f; w._16_ROC_ShotNum = 6; w._16_ROC_ReloadTime = 3f;
        w._17_GRM = true; w._17_GRM_accuracy = 0; w._17_GRM_Bspeed = 0; w._17_GRM_BNum = 3; w._17_GRM_BHolderNum = 4; w._17_GRM_BulletType = "RC"; w._17_GRM_Rate = 2f; w._17_GRM_ShotNum = 8; w._17_GRM_ReloadTime = 3f;
        w._18_MIN = true; w._18_MIN_accuracy = 0; w._18_MIN_Bspeed = 0; w._18_MIN_BNum = 3; w._18_MIN_BHolderNum = 4; w._18_MIN_BulletType = "ME"; w._18_MIN_Rate = 1.5f; w._18_MIN_ShotNum = 4; w._18_MIN_ReloadTime = 3f;
        w._19_MAG = true; w._19_MAG_accuracy = 0; w._19_MAG_Bspeed = 0; w._19_MAG_BNum = 2; w._19_MAG_BHolderNum = 4; w._19_MAG_BulletType = "ME"; w._19_MAG_Rate = 2f; w._19_MAG_ShotNum = 2; w._19_MAG_ReloadTime = 3f;
    }

    /// <summary>The drone of each tank type (probe1..3) and the tread marks (_1_tr.._3_tr).</summary>
    public static void Fill(TankManager t)
    {
        // Each drone prefab is built here unless an earlier Get already built it.
        t.probe1 = Get("probe_Tank1");
        t.probe2 = Get("probe_Tank2");
        t.probe3 = Get("probe_Tank3");
        t._1_tr = Get("Trace1");
        t._2_tr = Get("Trace2");
        t._3_tr = Get("Trace3");
        // Shiled receives the same Flash prefab that EnemyManager gets as Warn.
        t.Shiled = Get("Flash");
    }

    /// <summary>Tread marks and the floating life readout.</summary>
    public static void Fill(TankMove t)
    {
        t.Trace = Get("Trace1");
        t.UI = Get("Life_UI");
    }

    /// <summary>A shield (Charge, Charge3): the bullet it sends back, its break effect and its readout.</summary>
    public static void Fill(Charge c)
    {
        c.Reshoot = Get("BulletReshoot");
        c.Down = Get("ShieldDown");
        c.UI = Get("Charge_UI");
    }

    public static void Fill(DeadManager d)
    {
        d.explode = Get("ExplodeBig");
        // Both explode fields get the one cached ExplodeBig prefab.
        d.explode2 = Get("ExplodeBig");
        d.dummy = Get("Dummy");
    }

    public static void Fill(EnemyManager e)
    {
        e.money = Get("MoneyBorn");
        e.Warn = Get("Flash");
    }

    public static void Fill(UltimateManager u)
    {
        u.Splash1 = Get("Splash1");
        u.Splash2 = Get("Splash2");
        u.Splash3 = Get("Splash3");
        // Splash starts out as Splash1.
        u.Splash = u.Splash1;
        u.Ulti_t1 = Get("Ulti_t1");
    }

    public static void Fill(skillManager s)
    {
        s.A_ = Get("SkillA");
        s.B1 = Get("SkillB1");
        s.B2 = Get("SkillB2");
        s.B3 = Get("SkillB3");
        s.C0 = Get("SkillC0");
        s.C1 = Get("SkillC1");
        s.C2 = Get("SkillC2");
        s.C3 = Get("SkillC3");
        s.D0 = Get("SkillD0");
        s.E1 = Get("SkillE1");
        s.E2 = Get("SkillE2");
        s.F1 = Get("SkillF1");
        s.F2 = Get("SkillF2");
        s.F3 = Get("SkillF3");
        // Same rule as for RoomA_: PosC is replaced only when it is null or shorter than four.
        if (s.PosC == null || s.PosC.Length < 4) s.PosC = new Vector3[4];
    }

    /// <summary>The smoke puffs of an exhaust (the plain one and the three upgrade levels).</summary>
    public static void Fill(smoke s)
    {
        // Each field is the Rigidbody2D of a SmokePuff prefab; SmokePuff adds one through Body, so
        // the lookup finds it.
        s.sm = Get("SmokePuff").GetComponent<Rigidbody2D>();
        s.sm1 = Get("SmokePuff1").GetComponent<Rigidbody2D>();
        s.sm2 = Get("SmokePuff2").GetComponent<Rigidbody2D>();
        s.sm3 = Get("SmokePuff3").GetComponent<Rigidbody2D>();
    }

    public static void Fill(TitleStart t)
    {
        t.R1 = Get("TitleRoom1");
        t.R2 = Get("TitleRoom2");
        // R starts out as TitleRoom1.
        t.R = t.R1;
    }

    public static void Fill(Title t)
    {
        // Hive3 gets the Hive1 prefab.
        t.Hive3 = Get("Hive1");
    }

    /// <summary>A hive placed in a scene (the title's): the enemy kinds, effects and drops of Hive1.</summary>
    public static void Fill(spawner s)
    {
        // Uses the same FillHive as the hive prefabs, so a hive placed in a scene keeps any Life,
        // resource or respawnT already set there.
        FillHive(s);
    }

    // ------------------------------------------------------------------ catalogue

    const int RoomACount = 14;

    /// <summary>The layers of the tank and of its own bullets (set apart in the layer collision matrix).</summary>
    public const int PlayerLayer = 8, BulletLayer = 9;

    /// <summary>
    /// Only records builders. Nothing is built until Get asks for it, so the order of these lines
    /// does not matter, even where one prefab names another.
    /// </summary>
    static Prefabs()
    {
        // rooms
        Def("RoomSafe0", RoomSafe0);
        // RoomSafe1 and RoomSafe2 share one builder; only RoomSafe1 gets the mouse hint.
        Def("RoomSafe1", r => SafeRoom(r, true));
        Def("RoomSafe2", r => SafeRoom(r, false));
        Def("Room0", Room0);
        Def("RoomA", RoomA);
        // k copies the loop variable because the lambdas run later and a for loop has one shared
        // variable; without the copy, every RoomA_ builder would see i at its end value of 14.
        for (int i = 0; i < RoomACount; i++) { int k = i; Def("RoomA_" + k, r => RoomAk(r, k)); }
        Def("Room_boss", RoomBoss);
        Def("RoomB", RoomB);
        Def("TitleRoom1", r => Sprite(r, "title_room1"));
        Def("TitleRoom2", r => Sprite(r, "title_room2"));

        // player bullets: name, Btype, Damage, recoil For, distance4 (flame reach)
        Def("BulletMG", r => PlayerBullet(r, "MG", 80, 2, 0));
        Def("BulletMG2", r => PlayerBullet(r, "MG2", 60, 1.5f, 0));
        Def("BulletSG", r => PlayerBullet(r, "SG", 70, 4, 0));
        Def("BulletSG2", r => PlayerBullet(r, "SG", 55, 3, 0));
        Def("BulletRF", r => PlayerBullet(r, "RF", 400, 12, 0));
        Def("BulletRF2", r => PlayerBullet(r, "RF2", 650, 16, 0));
        Def("BulletGT", r => PlayerBullet(r, "GT", 35, 0.5f, 0));
        Def("BulletCA", r => PlayerBullet(r, "CA", 500, 20, 0));
        Def("BulletCA2", r => PlayerBullet(r, "CA", 300, 10, 0));
        Def("BulletFR", r => PlayerBullet(r, "FR", 30, 0, 2.5f));
        Def("BulletFR2", r => PlayerBullet(r, "FR", 20, 0, 3.5f));
        Def("BulletFG", r => PlayerBullet(r, "MG", 90, 2, 0));
        Def("BulletCF", r => PlayerBullet(r, "CA", 450, 18, 0));
        // The reshot bullet and the burst laser are ordinary player bullets; IsFree is then set on
        // the Bullet that PlayerBullet added.
        Def("BulletReshoot", r => { PlayerBullet(r, "MG", 100, 0, 0); r.GetComponent<Bullet>().IsFree = true; });
        Def("BulletBurstLaser", r => { PlayerBullet(r, "MG", 120, 0, 0); r.GetComponent<Bullet>().IsFree = true; });
        // The fire drone's bullet is an FR bullet: bigger collider, drag 0.5, scaled to 0.1, and
        // IsSource set afterwards.
        Def("BulletFireDrone", r => { PlayerBullet(r, "FR", 50, 0, 1.5f); r.GetComponent<Bullet>().IsSource = true; });
        // Probe bullets differ only in damage and range: 60 and 3.5 for the light gun, 150 and 4.5
        // for the heavy one, and 80 and 5 or 60 and 4 for the burst pickup.
        Def("BulletProbe", r => ProbeBullet(r, 60, 3.5f));
        Def("BulletProbeHeavy", r => ProbeBullet(r, 150, 4.5f));
        Def("BulletProbeBurst", r => ProbeBullet(r, 80, 5f));
        Def("BulletProbeShort", r => ProbeBullet(r, 60, 4f));

        // rockets and mines (BulletType RC and ME)
        Def("MissileLauncher", r => Launcher(r, 2f));
        // The three launchers differ only in their starting timer: 2, 1 and 1.5 seconds.
        Def("MissileLauncher2", r => Launcher(r, 1f));
        Def("MissileLauncherF", r => Launcher(r, 1.5f));
        // Player and enemy strikes share the same builders. The marker names the missile it drops
        // and the missile names its blast, so player missiles end in a full Explosion and enemy
        // ones in ExplosionHalf.
        Def("MissileTarget", r => MissileTarget(r, "Missile"));
        Def("Missile", r => Missile(r, "Explosion"));
        Def("EnemyMissileTarget", r => MissileTarget(r, "EnemyMissile"));
        Def("EnemyMissile", r => Missile(r, "ExplosionHalf"));
        // Each spawner lays its own kind of mine; MineF's mine leaves a FirePatch instead of a
        // blast.
        Def("MineSpawner", r => MineSpawner(r, "Mine"));
        Def("MineSpawnerMag", r => MineSpawner(r, "MineMag"));
        Def("MineSpawnerF", r => MineSpawner(r, "MineF"));
        Def("Mine", r => Mine(r, "Explosion", false));
        Def("MineMag", r => Mine(r, "Explosion", true));
        Def("MineF", r => Mine(r, "FirePatch", false));

        // muzzle flashes, locators, casings
        Def("OpenfireMG", r => Effect(r, "openfire_mg", 0.1f));
        Def("OpenfireSG", r => Effect(r, "openfire_sg", 0.1f));
        Def("OpenfireFR", r => Effect(r, "openfire_fr", 0.1f));
        Def("Locator1", r => Effect(r, "locator1", 0.5f));
        Def("Locator2", r => Effect(r, "locator2", 0.5f));
        Def("CaseMG", r => Casing(r, "case_mg"));
        Def("CaseSG", r => Casing(r, "case_sg"));

        // enemy bullets
        Def("BulletEnemy", r => EnemyBullet(r, 60, false, false));
        // Arguments are damage, then the fire and missile flags. The missile bullet has damage 0
        // and is the only enemy bullet without poolEnemy.
        Def("BulletEnemyHeavy", r => EnemyBullet(r, 150, false, false));
        Def("BulletEnemyFire", r => EnemyBullet(r, 40, true, false));
        Def("BulletEnemyMissile", r => EnemyBullet(r, 0, false, true));

        // effects
        Def("Explosion", r => Blast(r, 0));
        // Blast kinds: 0 is the full blast with radius 1.2; 1 is IsHalf and 2 is IsHalf2, both
        // with radius 0.9.
        Def("ExplosionHalf", r => Blast(r, 1));
        Def("ExplosionHalf2", r => Blast(r, 2));
        // ExplodeEnemy1 and ExplodeBig are harmless explosions lasting 1.5 and 2 seconds.
        Def("ExplodeEnemy1", r => Boom(r, 1.5f));
        Def("ExplodeBig", r => Boom(r, 2f));
        // An Audio call with a null clip leaves the source without a clip.
        Def("HitSound", r => { Audio(r, null); Timed(r, 1f); });
        Def("Hole", r => { Sprite(r, "hole"); Audio(r, null); Timed(r, 2f); });
        // HitD and HitDS differ only in force, 100 and 80; Debries is the non-hit kind at 60.
        Def("HitD", r => Debris(r, true, 10, 100));
        Def("HitDS", r => Debris(r, true, 10, 80));
        Def("Debries", r => Debris(r, false, 10, 60));
        Def("DebrisPiece", DebrisPiece);
        Def("Spark", r => { AnimChild(r, "pivot", "spark"); Timed(r, 0.8f); });
        Def("Paralyze", r => Sprite(r, "paralyze"));
        Def("Flash", r => Effect(r, "flash", 0.2f));
        // Shock is just a particle emitter, removed after 0.3 s.
        Def("Shock", r => { var e = r.AddComponent<EllipsoidParticleEmitter>(); e.maxSize = 0.25f; e.maxEnergy = 0.35f; Timed(r, 0.3f); });
        Def("Cube", r => { Sprite(r, "cube"); Body(r, 0.2f, 4f); Timed(r, 1.5f); });
        // The shield-break animation sits on a "pivot" child, while the timer is on the root.
        Def("ShieldDown", r => { var c = B.Obj("pivot", r); c.AddComponent<tk2dSprite>(); AnimOn(c, "down"); Timed(r, 1f); });
        Def("Select", r => Sprite(B.Obj("select", r), "select"));
        Def("BurstEffect", r => Effect(r, "burst", 0.5f));
        Def("Trace1", r => Effect(r, "trace1", 1f));
        Def("Trace2", r => Effect(r, "trace2", 1f));
        Def("Trace3", r => Effect(r, "trace3", 1f));
        Def("SmokePuff", r => SmokePuff(r, 1f));
        Def("SmokePuff1", r => SmokePuff(r, 1.2f));
        Def("SmokePuff2", r => SmokePuff(r, 1.4f));
        Def("SmokePuff3", r => SmokePuff(r, 1.6f));
        // Readout kinds 0 to 3 select money, life, shield and item; only the item readout is
        // timed.
        Def("Money_UI", r => Readout(r, 0));
        Def("Life_UI", r => Readout(r, 1));
        Def("Charge_UI", r => Readout(r, 2));
        Def("Item_UI", r => Readout(r, 3));
        Def("Splash1", r => Sprite(r, "splash1"));
        Def("Splash2", r => Sprite(r, "splash2"));
        Def("Splash3", r => Sprite(r, "splash3"));
        Def("Ulti_t1", Ultimate);
        // The dummy gets a kinematic body with mass 1 and no drag.
        Def("Dummy", r => { Sprite(r, "dummy"); Audio(r, null); Body(r, 1f, 0f).isKinematic = true; });
        // A FirePatch lasting 4 s here; DroneFlame passes 0.
        Def("FirePatch", r => FirePatch(r, 4f));
        Def("DroneFlame", r => FirePatch(r, 0f));

        // skills (skillManager)
        Def("SkillA", r => Effect(r, "skill_a", 1f));
        Def("SkillB1", r => Sprite(r, "skill_b1"));
        Def("SkillB2", r => Sprite(r, "skill_b2"));
        // SkillB3 reuses the launcher. The DestroyTime that Launcher set to 7 s is fetched again
        // and cut to 4 s, so this must come after the Launcher call.
        Def("SkillB3", r => { Launcher(r, 1f); var l = r.GetComponent<MillsileLauncher>(); l.IsAlie = true; l.countLimit = 5; r.GetComponent<DestroyTime>().Timer = 4f; });
        Def("SkillC0", r => Effect(r, "skill_c0", 0.5f));
        // SkillC1 is the same blast as ExplosionHalf.
        Def("SkillC1", r => Blast(r, 1));
        Def("SkillC2", r => FirePatch(r, 5f));
        // A magnetic mine whose DieTime of 4 s is overridden to 3 s.
        Def("SkillC3", r => { Mine(r, "Explosion", true); r.GetComponent<mine>().DieTime = 3f; });
        Def("SkillD0", r => Effect(r, "skill_d0", 0.5f));
        // SkillE1 is the magnet parts alone; it passes false, so its magnet stays enabled.
        Def("SkillE1", r => { MagnetParts(r, false); });
        // Mine has MagnetParts disable the magnet; SkillE2 switches it back on straight away and
        // sets IsOut, so this must follow the Mine call.
        Def("SkillE2", r => { Mine(r, "Explosion", true); var m = r.GetComponent<magnet>(); m.enabled = true; m.IsOut = true; });
        // SkillF1 and SkillF3 are limited cannons with life 800 and 1500; the room cannon is
        // unlimited at 1500.
        Def("SkillF1", r => Cannon(r, 800f, true));
        // Alie already sets IsActivated; SkillF2 sets it again and adds IsLimited.
        Def("SkillF2", r => { Alie(r); var a = r.GetComponent<alie>(); a.IsActivated = true; a.IsLimited = true; });
        Def("SkillF3", r => Cannon(r, 1500f, true));

        // pickups
        Def("Money", r => Money(r, false));
        // MoneyBorn differs from Money only in IsBorn.
        Def("MoneyBorn", r => Money(r, true));
        Def("Cargo", CargoCrate);
        Def("CargoLife", CargoLife);
        Def("CargoReload", CargoReload);
        Def("CargoSkill", CargoSkill);
        // Both spawners remove themselves after 2 s.
        Def("CargoSpawner", r => { CargoSpawnerParts(r); Timed(r, 2f); });
        Def("SkillSpawner", r => { SkillSpawnerParts(r); Timed(r, 2f); });
        Def("Burst", Burst);
        // Box drops a CargoSpawner and Box0 drops nothing; Box1 to Box3 drop life, reload and
        // skill pickups, and only Box3 has IsCargo2.
        Def("Box", r => Crate(r, "CargoSpawner", false));
        Def("Box0", r => Crate(r, null, false));
        Def("Box1", r => Crate(r, "CargoLife", false));
        Def("Box2", r => Crate(r, "CargoReload", false));
        Def("Box3", r => Crate(r, "CargoSkill", true));
        // Same setup as the boxspawner built into combat rooms: the Box prefab and a CMaxNum of 4.
        Def("BoxSpawner", r => { var b = r.AddComponent<boxspawner>(); b.Box = Get("Box"); b.CMaxNum = 4; });

        // enemies: Enemy0..Enemy16 are the hives' GamePrefab entries
        Def("Enemy0", r => Gunner(r, 0, 60, 1f, 450, "BulletEnemy", 1, 2));
        // Gunner arguments are the art and animation index, life, RateF, FR, bullet prefab,
        // ShotNum and MoneyNum.
        Def("Enemy1", r => Gunner(r, 1, 120, 1.5f, 500, "BulletEnemy", 1, 2));
        // Enemy2's cloneP pulls in Enemy11 during Enemy2's build; Get finishes Enemy11 first and
        // then returns it.
        Def("Enemy2", r => { Gunner(r, 1, 200, 1.5f, 500, "BulletEnemy", 1, 3); var e = r.GetComponent<Enemy1>(); e.cloneNum = 2; e.cloneP = Get("Enemy11"); });
        Def("Enemy3", r => Gunner(r, 3, 400, 2f, 550, "BulletEnemy", 3, 4));
        // Gunner sets FR to 500 from its argument; here IsMissile is set and FR is then overridden
        // to 50.
        Def("Enemy4", r => { Gunner(r, 4, 600, 3f, 500, "BulletEnemyMissile", 1, 5); r.GetComponent<Enemy1>().IsMissile = true; r.GetComponent<Enemy1>().FR = 50; });
        Def("Enemy5", r => Ranger(r, 300, false));
        // The hide shield is added after Circler, and typeOne marks it as the EnemyAround kind.
        Def("Enemy6", r => { Circler(r, 6, 350, "BulletEnemy", 2); ShieldHide(r, true); });
        Def("Enemy7", Bomber);
        Def("Enemy8", r => Circler(r, 8, 300, "BulletEnemy", 1));
        Def("Enemy9", r => Circler(r, 9, 350, "BulletEnemyFire", 3));
        Def("Enemy10", r => Ranger(r, 400, true));
        Def("Enemy11", r => Gunner(r, 11, 100, 1.2f, 450, "BulletEnemy", 1, 2));
        // Enemy12 uses animation 1, like Enemy1 and Enemy2, and gets the Enemy1 kind of hide
        // shield.
        Def("Enemy12", r => { Gunner(r, 1, 500, 2f, 500, "BulletEnemy", 1, 4); ShieldHide(r, false); });
        Def("Enemy13", r => { Gunner(r, 13, 800, 2f, 550, "BulletEnemyHeavy", 2, 5); EnemyShield(r, 600); });
        // Enemy14 clones three Enemy0s.
        Def("Enemy14", r => { Gunner(r, 14, 1500, 2.5f, 600, "BulletEnemyHeavy", 3, 6); var e = r.GetComponent<Enemy1>(); e.cloneNum = 3; e.cloneP = Get("Enemy0"); });
        Def("Enemy15", r => { Circler(r, 8, 500, "BulletEnemy", 2); EnemyShield(r, 400); });
        // Enemy16 uses art and animation index 21, the same index as BossC's guard.
        Def("Enemy16", r => { Gunner(r, 21, 400, 0.4f, 350, "BulletEnemyFire", 2, 3); r.GetComponent<Enemy1>().IsFire = true; });
        // Corpes names Enemy5 and Enemy5 names Corpes; Get caching the root early is what resolves
        // this loop.
        Def("Corpes", r => Corpse(r, "Enemy5"));

        // hives and bosses
        Def("Hive1", r => Hive(r, 2500, false));
        // Hive lives: Hive1 2500, Hive2 4000 with a shield, HiveSmall 800.
        Def("Hive2", r => Hive(r, 4000, true));
        Def("HiveSmall", r => Hive(r, 800, false));
        // Bosses are hives with extra parts. BossB, BossC and BossE orbit at radius 5, 4 and 6
        // with angle speeds 0.5, 0.4 and 0.3.
        Def("BossB", r => { Hive(r, 6000, false); Orbiter(r, false, 5f, 0.5f); });
        Def("BossC", r => { Hive(r, 7000, false); Orbiter(r, false, 4f, 0.4f); Reviver(r); });
        // BossD does not orbit; it has a shield and two enemy drones.
        Def("BossD", r => { Hive(r, 4000, true); EnemyProbes(r); });
        Def("BossE", r => { Hive(r, 9000, false); Orbiter(r, false, 6f, 0.3f); });
        // CarB is the fleet kind of orbiter and also has enemy drones.
        Def("CarB", r => { Hive(r, 3000, false); Orbiter(r, true, 6f, 0.3f); EnemyProbes(r); });

        // drones, turrets, allies, shop stock
        Def("probe_Tank1", r => { DroneParts(r, "probe_tank1"); Battery(r, "BulletProbe", 3.5f, 0.15f, 5, 1f, 1); });
        // The shield drones get probeShiled with a charging rate and time, and no Battery.
        Def("probe_Tank2", r => { DroneParts(r, "probe_tank2"); var s = r.AddComponent<probeShiled>(); s.ChargingRate = 150; s.ChargingTime = 8; Audio(r, "recharge"); });
        // Battery must run after DroneParts, which creates the "probe" and "pivot" children it
        // looks up. The flame goes under the pivot as a "flame" child with a FirePatch of lifetime
        // 0.
        Def("probe_Tank3", r => { DroneParts(r, "probe_tank3"); Battery(r, "BulletProbeHeavy", 4f, 0.3f, 3, 1.5f, 1); var f = B.Obj("flame", r.transform.Find("pivot").gameObject); FirePatch(f, 0f); });
        Def("ProbeGun", r => { DroneParts(r, "probe_gun"); Battery(r, "BulletProbe", 3.5f, 0.15f, 5, 1f, 1); });
        // ProbeGun2 fires bursts of 8 at rate 0.08, against 5 at 0.15 for ProbeGun; ProbeGun3 uses
        // ShotNum 2.
        Def("ProbeGun2", r => { DroneParts(r, "probe_gun2"); Battery(r, "BulletProbe", 3.5f, 0.08f, 8, 1f, 1); });
        Def("ProbeGun3", r => { DroneParts(r, "probe_gun3"); Battery(r, "BulletProbe", 4f, 0.2f, 4, 0.8f, 2); });
        Def("ProbeGunHeavy", r => { DroneParts(r, "probe_heavy"); Battery(r, "BulletProbeHeavy", 4.5f, 0.3f, 4, 1.2f, 1); });
        Def("ProbeShiled", r => { DroneParts(r, "probe_shiled"); var s = r.AddComponent<probeShiled>(); s.ChargingRate = 100; s.ChargingTime = 10; Audio(r, "recharge"); });
        Def("ProbeShiledB", r => { DroneParts(r, "probe_shiledB"); r.AddComponent<probeShiledB>().Range = 1.5f; });
        Def("ProbeShiledC", ProbeShiledC);
        Def("ProbeSpecialA", r => ProbeSpecial(r, "A"));
        Def("ProbeSpecialB", r => ProbeSpecial(r, "B"));
        Def("ProbeSpecialC", r => ProbeSpecial(r, "C"));
        Def("ParalyzeAura", r => Sprite(r, "paralyze_aura"));
        Def("Cannon", r => Cannon(r, 1500f, false));
        Def("Alie", Alie);

        // station, shop stands and the furniture of the rooms, as prefabs too (rooms build their own copies)
        Def("Base0", r => Station(r, 0));
        // Stations of type 0, 1 and 2.
        Def("Base1", r => Station(r, 1));
        Def("Base2", r => Station(r, 2));
        Def("ShopProbe", r => ShopStand(r, 1));
        // The four fixed-item stands use ids 4 to 7; the drone stand uses id 1.
        Def("ShopWeapon", r => Shop2Stand(r, 4, "weapon"));
        Def("ShopLife", r => Shop2Stand(r, 5, "life"));
        Def("ShopReload", r => Shop2Stand(r, 6, "reload"));
        Def("ShopSkill", r => Shop2Stand(r, 7, "skill"));
        Def("HiveSpawner", r => HiveSpawnerParts(r, 1, true));
        // Same setup as the CargoR_Spawner in CombatStock.
        Def("CargoR_Spawner", r => { var c = r.AddComponent<CargoR_Spawner>(); c.TYPE = 1; c.NotStatic = true; c.CR = Get("CargoReload"); });
        Def("burstSpawner", r => r.AddComponent<burstSpawner>().Cargo = Get("Burst"));
        Def("Boxer", BoxerParts);
    }

    static void Def(string name, System.Action<GameObject> build) { builders[name] = build; }

    // ------------------------------------------------------------------ small parts

    static SpriteRenderer Sprite(GameObject go, string art)
    {
        // Each call creates a new Sprite from the art name.
        var r = go.AddComponent<SpriteRenderer>();
        r.sprite = new Sprite(art);
        return r;
    }

    static AudioSource Audio(GameObject go, string clip)
    {
        var a = go.AddComponent<AudioSource>();
        // A null clip leaves the AudioSource without a clip.
        if (clip != null) a.clip = new AudioClip(clip);
        return a;
    }

    static Rigidbody2D Body(GameObject go, float mass, float drag)
    {
        // Only mass and drag are set here; callers set isKinematic on the returned body when they
        // need it.
        var b = go.AddComponent<Rigidbody2D>();
        b.mass = mass;
        b.drag = drag;
        return b;
    }

    static CircleCollider2D Circle(GameObject go, float radius, bool trigger)
    {
        var c = go.AddComponent<CircleCollider2D>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    static BoxCollider2D Box(GameObject go, float w, float h, bool trigger)
    {
        var c = go.AddComponent<BoxCollider2D>();
        // w and h are full sizes, not half sizes.
        c.size = new Vector2(w, h);
        c.isTrigger = trigger;
        return c;
    }

    static GameObject At(GameObject go, float x, float y, float z = 0f)
    {
        // Sets the local position, so a child is placed relative to its parent; z defaults to 0.
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static DestroyTime Timed(GameObject go, float seconds)
    {
        var d = go.AddComponent<DestroyTime>();
        d.Timer = seconds;
        return d;
    }

    static void Effect(GameObject go, string art, float seconds)
    {
        Sprite(go, art);
        Timed(go, seconds);
    }

    static tk2dSpriteAnimator AnimOn(GameObject go, string clip)
    {
        var a = go.AddComponent<tk2dSpriteAnimator>();
        a.defaultClip = clip;
        return a;
    }

    /// <summary>A child holding a tk2d sprite and its animator (e.g. "pivot" of the explosions).</summary>
    static GameObject AnimChild(GameObject parent, string name, string clip)
    {
        var c = B.Obj(name, parent);
        c.AddComponent<tk2dSprite>();
        AnimOn(c, clip);
        return c;
    }

    /// <summary>A child with a MeshRenderer (lamps, blinking spheres).</summary>
    static GameObject Lamp(GameObject parent, string name)
    {
        var c = B.Obj(name, parent);
        c.AddComponent<MeshRenderer>();
        return c;
    }

    /// <summary>"Light" with "Sphere", "Sphere (1)".."Sphere (3)", the lamps the enemies switch.</summary>
    static void EnemyLights(GameObject go)
    {
        var light = B.Obj("Light", go);
        Lamp(light, "Sphere");
        // Four lamps in all: "Sphere", then "Sphere (1)" to "Sphere (3)".
        for (int i = 1; i <= 3; i++) Lamp(light, "Sphere (" + i + ")");
    }

    /// <summary>"ExplodeEnemy1"/"pivot": the death animation the enemies, crates and corpses play.</summary>
    static void DeathAnim(GameObject go)
    {
        var e = B.Obj("ExplodeEnemy1", go);
        AnimChild(e, "pivot", "ExplosionEnemy1");
    }

    static void Alerts(GameObject go, int count)
    {
        Lamp(go, "alert");
        // The first lamp has no number: a count of 4 gives "alert" and "alert (1)" to "alert (3)",
        // and a count of 1 or less still makes "alert".
        for (int i = 1; i < count; i++) Lamp(go, "alert (" + i + ")");
    }

    static GameObject[] Ten(string name)
    {
        var a = new GameObject[10];
        // Get returns the cached prefab, so all ten entries are the same object.
        for (int i = 0; i < 10; i++) a[i] = Get(name);
        return a;
    }

    // ------------------------------------------------------------------ bullets, rockets, mines

    static void PlayerBullet(GameObject r, string btype, float damage, float recoil, float reach)
    {
        // All player shots share the "bullet" tag and BulletLayer.
        r.tag = "bullet";
        r.layer = BulletLayer;
        // The art name is the type in lower case, for example "bullet_mg2".
        Sprite(r, "bullet_" + btype.ToLower());
        r.AddComponent<TrailRenderer>();
        // Flames get a collider radius of 0.15, every other type 0.05.
        Circle(r, btype == "FR" ? 0.15f : 0.05f, false);
        Audio(r, btype == "FR" ? "flame" : null);
        // A flame slows down but must still reach 0.7 of its reach (distance4), where it goes back to the pool.
        Body(r, 1f, btype == "FR" ? 0.5f : 0f);
        // Every player bullet gets poolEnemy.
        r.AddComponent<poolEnemy>();
        var b = r.AddComponent<Bullet>();
        b.Btype = btype;
        b.Damage = damage;
        b.For = recoil;
        // reach is non-zero only for flames; the other types pass 0.
        b.distance4 = reach;
        b.IsDamaging = Get("HitSound");
        b.hole = Get("Hole");
        b.HitD = Get("HitD");
        b.HitDS = Get("HitDS");
        b.FireSoundOnGround = new AudioClip("hit_ground");
        b.FireSoundOnFloor = new AudioClip("hit_floor");
        b.FireSoundOnEnemy = new AudioClip("hit_enemy");
        b.FireSound1 = new AudioClip("hit_enemy1"); b.FireSound2 = new AudioClip("hit_enemy2");
        b.FireSound3 = new AudioClip("hit_ground1"); b.FireSound4 = new AudioClip("hit_ground2");
        b.FireSound5 = new AudioClip("hit_floor1"); b.FireSound6 = new AudioClip("hit_floor2"); b.FireSound7 = new AudioClip("hit_floor3");
        // Only flames are scaled down, to 0.1 on every axis.
        if (btype == "FR") r.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
    }

    static void ProbeBullet(GameObject r, float damage, float range)
    {
        // Probe bullets share the "bullet" tag but, unlike PlayerBullet, stay on the default
        // layer.
        r.tag = "bullet";
        Sprite(r, "bullet_probe");
        r.AddComponent<TrailRenderer>();
        Circle(r, 0.05f, false);
        Audio(r, "probe_shot");
        Body(r, 1f, 0f);
        r.AddComponent<poolEnemy>();
        var b = r.AddComponent<bulletProbe>();
        // Btype is always "MG"; only damage and range vary.
        b.Btype = "MG";
        b.Damage = damage;
        b.range = range;
        b.IsDamaging = Get("HitSound");
        b.hole = Get("Hole");
        b.HitD = Get("HitD");
        b.FireSoundOnGround = new AudioClip("hit_ground");
        b.FireSoundOnFloor = new AudioClip("hit_floor");
        b.FireSoundOnEnemy = new AudioClip("hit_enemy");
        b.FireSound1 = new AudioClip("hit_enemy1"); b.FireSound2 = new AudioClip("hit_enemy2");
        b.FireSound3 = new AudioClip("hit_ground1"); b.FireSound4 = new AudioClip("hit_ground2");
        b.FireSound5 = new AudioClip("hit_floor1"); b.FireSound6 = new AudioClip("hit_floor2"); b.FireSound7 = new AudioClip("hit_floor3");
        b.Fire = new AudioClip("probe_fire");
    }

    static void EnemyBullet(GameObject r, float damage, bool fire, bool missile)
    {
        // The "bulletE" tag keeps enemy shots apart from the player's "bullet".
        r.tag = "bulletE";
        // If both flags are set, fire wins over missile.
        Sprite(r, fire ? "enemy_fire" : missile ? "enemy_missile" : "enemy_bullet");
        r.AddComponent<TrailRenderer>();
        Circle(r, fire ? 0.12f : 0.06f, false);
        Audio(r, null);
        // Fire bullets get drag 2; the rest get none.
        Body(r, 1f, fire ? 2f : 0f);
        if (!missile) r.AddComponent<poolEnemy>();
        var b = r.AddComponent<BulletEnemy>();
        b.Damage = damage;
        // Lifetime: 2 s for fire, 1 s for missile, 3 s for plain bullets.
        b.Timer = fire ? 2f : missile ? 1f : 3f;
        b.IsFire = fire;
        b.IsMissle = missile;
        b.distance4 = 2f;
        b.IsDamaging = Get("HitSound");
        b.enemyBullet1 = new AudioClip("enemy_bullet1");
        b.enemyBullet2 = new AudioClip("enemy_bullet2");
        b.enemyFire = new AudioClip("enemy_fire");
        b.enemyMissle = new AudioClip("enemy_missile");
        // Only the missile bullet gets a strike marker, the EnemyMissileTarget prefab.
        if (missile) b.MissT = Get("EnemyMissileTarget");
        if (fire) r.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
    }

    /// <summary>A rocket launcher (RC): after 3 s it puts countLimit strike markers by the tank.</summary>
    static void Launcher(GameObject r, float pause)
    {
        var l = r.AddComponent<MillsileLauncher>();
        // Every launcher uses the player's MissileTarget; SkillB3 changes only its flags
        // afterwards.
        l.MT = Get("MissileTarget");
        l.timer = pause;
        // The launcher is removed 7 s after it appears.
        Timed(r, 7f);
    }

    static void MissileTarget(GameObject r, string missile)
    {
        Sprite(r, "missile_target");
        var t = r.AddComponent<MIssileTarget>();
        // The caller names the missile prefab, so the same marker builder serves player and enemy
        // strikes.
        t.Miss = Get(missile);
        t.explode = Get("Explosion");
    }

    static void Missile(GameObject r, string blast)
    {
        Sprite(r, "missile");
        Body(r, 0.1f, 1f);
        r.AddComponent<missile>().explode = Get(blast);
    }

    static void MineSpawner(GameObject r, string mine)
    {
        Audio(r, "mine_born");
        var m = r.AddComponent<mineSpawner>();
        m.born = new AudioClip("mine_born");
        m.mine = Get(mine);
        m.Spark = Get("Spark");
        // Room for 32 mines and 32 positions.
        m.clone = new GameObject[32];
        m.Pos = new Vector3[32];
        m.scal = 1f;
        // The spawner removes itself after 3 s.
        Timed(r, 3f);
    }

    /// <summary>A mine (touch by an enemy arms it); the magnetic one arms itself and pulls enemies in.</summary>
    static void Mine(GameObject r, string blast, bool magnetic)
    {
        Sprite(r, magnetic ? "mine_mag" : "mine");
        Circle(r, 0.3f, true);
        var m = r.AddComponent<mine>();
        m.explode = Get(blast);
        // Magnetic mines get DieTime 4, plain ones 0.3.
        m.DieTime = magnetic ? 4f : 0.3f;
        m.IsMagnet = magnetic;
        if (magnetic) MagnetParts(r, true);
        else
        {
            // A plain mine gets one lamp carrying the armed sound; a magnetic one gets the four
            // lamps from MagnetParts.
            var s = Lamp(r, "Sphere");
            Audio(s, "mine_armed");
        }
    }

    /// <summary>A magnet and its lamps "Sphere", "Sphere (1)".."(3)"; off until a mine arms it.</summary>
    static void MagnetParts(GameObject r, bool offAtFirst)
    {
        Audio(r, "magnet");
        var s = Lamp(r, "Sphere");
        Audio(s, "mine_armed");
        for (int i = 1; i <= 3; i++) Lamp(r, "Sphere (" + i + ")");
        var m = r.AddComponent<magnet>();
        m.NotTimer = true;
        m.IsAlie = true;
        m.Sspeed = 3f;
        // Each list starts with 64 null entries rather than empty, because it is built from an
        // array of 64 nulls.
        m.Targs = new List<GameObject>(new GameObject[64]);
        m.Targs2 = new List<GameObject>(new GameObject[64]);
        // Only mines pass true; SkillE1 passes false and keeps its magnet on.
        if (offAtFirst) m.enabled = false;
    }

    static void Casing(GameObject r, string art)
    {
        Sprite(r, art);
        // A casing is a light body with drag 5 that is removed after 1 s.
        Body(r, 0.1f, 5f);
        Timed(r, 1f);
    }

    // ------------------------------------------------------------------ effects

    /// <summary>A damaging blast (tag "Explosion", trigger, Da read on exit); kind 1 and 2 are IsHalf and
    /// IsHalf2.</summary>
    static void Blast(GameObject r, int kind)
    {
        r.tag = "Explosion";
        Audio(r, null);
        Circle(r, kind == 0 ? 1.2f : 0.9f, true);
        // Kinematic, so forces do not move the blast from where it was placed.
        Body(r, 1f, 0f).isKinematic = true;
        var e = r.AddComponent<Explosion>();
        e.explode = new AudioClip("explode");
        e.boom = Get("ExplodeEnemy1");
        e.IsHalf = kind == 1;
        e.IsHalf2 = kind == 2;
        // A blast also plays the enemy explosion clip on its own "pivot" child.
        AnimChild(r, "pivot", "ExplosionEnemy1");
        Timed(r, 2f);
    }

    /// <summary>A harmless explosion: sound and the "pivot" animation.</summary>
    static void Boom(GameObject r, float seconds)
    {
        Audio(r, "explode_small");
        AnimChild(r, "pivot", "ExplosionEnemy1");
        Timed(r, seconds);
    }

    static void Debris(GameObject r, bool hit, int num, float force)
    {
        var d = r.AddComponent<DebrieSpawner>();
        d.IsHit = hit;
        d.Num = num;
        d.forc = force;
        d.ColorType = "others";
        // All ten debris slots hold the same DebrisPiece prefab.
        GameObject[] p = Ten("DebrisPiece");
        d.debries_1 = p[0]; d.debries_2 = p[1]; d.debries_3 = p[2]; d.debries_4 = p[3]; d.debries_5 = p[4];
        d.debries_6 = p[5]; d.debries_7 = p[6]; d.debries_8 = p[7]; d.debries_9 = p[8]; d.debries_10 = p[9];
    }

    static void DebrisPiece(GameObject r)
    {
        Sprite(r, "debris");
        Body(r, 0.5f, 6f);
        r.AddComponent<TrailRenderer>();
        Timed(r, 0.8f);
    }

    static void SmokePuff(GameObject r, float time)
    {
        Sprite(r, "smoke");
        Body(r, 0.2f, 3f);
        // time is 1, 1.2, 1.4 and 1.6 for the four SmokePuff levels.
        r.AddComponent<smokeCube>().time = time;
    }

    /// <summary>The floating readouts (Money_UI): 0 money, 1 life, 2 shield, 3 item.</summary>
    static void Readout(GameObject r, int kind)
    {
        // Every readout gets a 1280 by 720 RectTransform.
        r.AddComponent<RectTransform>().sizeDelta = new Vector2(1280f, 720f);
        var u = r.AddComponent<Money_UI>();
        u.IsMoney = kind == 0;
        u.IsLife = kind == 1;
        u.IsCharge = kind == 2;
        u.IsItem = kind == 3;
        // Only the item readout removes itself, after 1.5 s; kinds outside 0 to 3 set no flag.
        if (kind == 3) Timed(r, 1.5f);
    }

    /// <summary>The tank type's ultimate shield bubble (a powerful Charge).</summary>
    static void Ultimate(GameObject r)
    {
        Sprite(r, "ultimate");
        Circle(r, 1.5f, true);
        Audio(r, "ultimate_hit");
        Sprite(B.Obj("Light", r), "ultimate_light");
        var c = r.AddComponent<Charge>();
        // Life and LifeLimit are both 1, and Timer is 5.
        c.IsPowerful = true;
        c.IsUltimate = true;
        c.Timer = 5f;
        c.Life = 1;
        c.LifeLimit = 1;
        c.Reshoot = Get("BulletReshoot");
        c.Down = Get("ShieldDown");
        c.UI = Get("Charge_UI");
    }

    /// <summary>A burning patch that sprays flame bullets; lifetime 0 keeps it until its owner removes it.</summary>
    static void FirePatch(GameObject r, float seconds)
    {
        Sprite(r, "fire");
        var f = r.AddComponent<Fire>();
        f.Timer = seconds;
        // T2 of 1 and Rate of 0.15 are fixed; only the lifetime varies.
        f.T2 = 1f;
        f.Rate = 0.15f;
        // The patch sprays copies of BulletFireDrone, an FR bullet with IsSource set.
        f.source = Get("BulletFireDrone");
    }

    // ------------------------------------------------------------------ pickups

    static void Money(GameObject r, bool born)
    {
        Sprite(r, "money");
        // The trail starts disabled.
        r.AddComponent<TrailRenderer>().enabled = false;
        Circle(r, 0.1f, true);
        Body(r, 1f, 2f);
        var m = r.AddComponent<Money>();
        m.IsBorn = born;
        m.RanSet1 = 1.5f;
        m.RanSet2 = 40f;
        m.UI = Get("Money_UI");
        m.Bouns = new AudioClip("coin");
    }

    static void Pickup(GameObject r, string art)
    {
        // Every pickup is tagged "Cargo" and gets a trigger circle of radius 0.2 and a body with
        // drag 1.
        r.tag = "Cargo";
        Sprite(r, art);
        Circle(r, 0.2f, true);
        Body(r, 1f, 1f);
    }

    static void CargoCrate(GameObject r)
    {
        Pickup(r, "cargo");
        var c = r.AddComponent<Cargo>();
        c.Ran = 20f;
        c.player = "tank";
        // The crate always starts as code "1_SMG". Ran is 20 here, 6.5 for the life and reload
        // pickups and 1 for the skill crate.
        c.CargoType = "1_SMG";
    }

    static void CargoLife(GameObject r)
    {
        Pickup(r, "cargo_life");
        var c = r.AddComponent<CargoLife>();
        c.Ran = 6.5f;
        c.player = "tank";
    }

    static void CargoReload(GameObject r)
    {
        Pickup(r, "cargo_reload");
        var c = r.AddComponent<cargoReload>();
        c.Ran = 6.5f;
        c.player = "tank";
    }

    static void CargoSkill(GameObject r)
    {
        Pickup(r, "cargo_skill");
        Lamp(r, "Sphere");
        var c = r.AddComponent<CargoSkill>();
        c.Ran = 1f;
        c.player = "tank";
        c.typeName = "A_3";
        c.Num = 30;
        c.expl = Get("ExplodeEnemy1");
    }

    static void CargoSpawnerParts(GameObject r)
    {
        var c = r.AddComponent<CargoSpawner>();
        c.Cargo = Get("Cargo");
        c.min = 1;
        c.max = 19;
    }

    static void SkillSpawnerParts(GameObject r)
    {
        var s = r.AddComponent<skillSpawner>();
        s.skill = Get("CargoSkill");
        s.coolD = new int[20];
        // Cooldowns rise in steps of ten and wrap around: i=0 gives 20, 1 to 3 give 30, 4 to 6
        // give 40, 7 to 9 give 50; then 10 to 12 give 20 again because 12/3 % 4 is 0, 13 to 15
        // give 30, 16 to 18 give 40 and 19 gives 50.
        for (int i = 0; i < 20; i++) s.coolD[i] = 20 + 10 * ((i + 2) / 3 % 4);
    }

    static void Burst(GameObject r)
    {
        Pickup(r, "burst");
        Audio(r, "burst");
        Lamp(r, "Sphere");
        var b = r.AddComponent<burst>();
        b.player = "tank";
        b.Ran = 4f;
        b.type = "A";
        // projectile1 and projectile3 are the same BulletProbeBurst prefab.
        b.projectile1 = Get("BulletProbeBurst");
        b.projectile2 = Get("BulletBurstLaser");
        b.projectile3 = Get("BulletProbeBurst");
        b.projectile4 = Get("BulletProbeShort");
        b.burst_ = Get("BurstEffect");
    }

    /// <summary>A crate (tag "things") to shoot open; it drops the named pickup, or nothing.</summary>
    static void Crate(GameObject r, string drop, bool skillOnly)
    {
        r.tag = "things";
        Sprite(r, "box");
        Box(r, 0.4f, 0.4f, false);
        Body(r, 5f, 8f);
        DeathAnim(r);
        var b = r.AddComponent<box>();
        b.Life = 200;
        b.Expl = Get("ExplodeEnemy1");
        // IsCargo is true exactly when a drop was named; with no drop, Cargo stays unset.
        b.IsCargo = drop != null;
        b.IsCargo2 = skillOnly;
        if (drop != null) b.Cargo = Get(drop);
    }

    static void BoxerParts(GameObject r)
    {
        Box(r, 1f, 1f, true);
        var b = r.AddComponent<boxer>();
        b.IsStart = true;
        b.RaTimer = 3f;
        b.Box0 = Get("Box0");
        b.Box1 = Get("Box1");
        b.Box2 = Get("Box2");
        b.Box3 = Get("Box3");
        // Box starts out as Box0, the crate that drops nothing.
        b.Box = b.Box0;
    }

    // ------------------------------------------------------------------ enemies

    /// <summary>The body all enemies share: tag "enemy", sprite, sound, a body that the hives fling out,
    /// the lamps and the death animation.</summary>
    static void EnemyBody(GameObject r, string art, bool box)
    {
        r.tag = "enemy";
        Sprite(r, art);
        Audio(r, null);
        // The shared enemy body has mass 5 and drag 5; Ranger raises the drag to 8 afterwards.
        Body(r, 5f, 5f);
        // Rangers get a 0.4 box; every other enemy gets a circle of radius 0.2.
        if (box) Box(r, 0.4f, 0.4f, false); else Circle(r, 0.2f, false);
        EnemyLights(r);
        DeathAnim(r);
    }

    static void EnemyAnimation(GameObject r, int type)
    {
        // The clip is "E" plus the index, for example "E13", on an "anim" child whose
        // EnemyAnimation gets the same index.
        var a = AnimChild(r, "anim", "E" + type);
        a.AddComponent<EnemyAnimation>().type = type;
    }

    /// <summary>An Enemy1: closes to Range, backs off under RangeMin, fires ShotNum bullets every RateF.</summary>
    static void Gunner(GameObject r, int anim, float life, float rateF, float shotForce, string bullet, int shots, float coins)
    {
        EnemyBody(r, "enemy" + anim, false);
        // Gunners and circlers get poolEnemy; bombers and rangers do not.
        r.AddComponent<poolEnemy>();
        var e = r.AddComponent<Enemy1>();
        e.Life = life;
        // Every gunner shares accuracy 20, Espeed 600, Rate 0.5, Range 3 and RangeMin 1.
        e.accuracy = 20;
        e.Espeed = 600;
        e.Rate = 0.5f;
        e.RateF = rateF;
        e.Range = 3f;
        e.RangeMin = 1f;
        // The bullet prefab is looked up by name, so each bullet kind is built the first time any
        // gunner names it.
        e.projectile = Get(bullet);
        e.Expl = Get("ExplodeEnemy1");
        e.FR = shotForce;
        e.ShotNum = shots;
        e.MoneyNum = coins;
        e.Money = Get("Money");
        e.Debries = Get("Debries");
        e.paraLy = Get("Paralyze");
        e.DieSound1 = new AudioClip("enemy_die1");
        e.DieSound2 = new AudioClip("enemy_die2");
        e.DieSound3 = new AudioClip("enemy_die3");
        EnemyAnimation(r, anim);
    }

    /// <summary>An EnemyAround: circles the tank between 40% and 100% of Range while firing.</summary>
    static void Circler(GameObject r, int anim, float life, string bullet, int shots)
    {
        EnemyBody(r, "enemy" + anim, false);
        r.AddComponent<poolEnemy>();
        var e = r.AddComponent<EnemyAround>();
        e.Life = life;
        // Circlers share accuracy 15, Espeed 600, RateF 1.5, Range 3.5, FR 300 and MoneyNum 3.
        e.accuracy = 15;
        e.Espeed = 600;
        e.Rate = 0.5f;
        e.RateF = 1.5f;
        e.Range = 3.5f;
        e.projectile = Get(bullet);
        // IsFire follows from the bullet name, so among the circlers only Enemy9 fires flames.
        e.IsFire = bullet == "BulletEnemyFire";
        e.Expl = Get("ExplodeEnemy1");
        e.FR = 300;
        e.ShotNum = shots;
        e.MoneyNum = 3;
        e.Money = Get("Money");
        e.Debries = Get("Debries");
        e.paraLy = Get("Paralyze");
        e.DieSound1 = new AudioClip("enemy_die1");
        e.DieSound2 = new AudioClip("enemy_die2");
        e.DieSound3 = new AudioClip("enemy_die3");
        EnemyAnimation(r, anim);
    }

    /// <summary>An EnemyExplosion: dashes at the nearest target and blows up on touching the tank.</summary>
    static void Bomber(GameObject r)
    {
        EnemyBody(r, "enemy7", false);
        // The bomber has no poolEnemy and no gun; its Expl is the damaging ExplosionHalf blast,
        // not the harmless explosion the others use.
        var e = r.AddComponent<EnemyExplosion>();
        e.Life = 150;
        e.accuracy = 10;
        e.Espeed = 700;
        e.Rate = 0.6f;
        e.Expl = Get("ExplosionHalf");
        e.Cube = Get("Cube");
        // The bomber has four Cube pieces.
        e.CNum = 4;
        e.MoneyNum = 3;
        e.Money = Get("Money");
        e.paraLy = Get("Paralyze");
        EnemyAnimation(r, 7);
    }

    /// <summary>An enemyB: orbits and fires, or (shield kind) revives the nearest corpse; leaves a corpse.</summary>
    static void Ranger(GameObject r, float life, bool reviver)
    {
        // The reviver kind uses art "enemy10" and the plain kind "enemy5"; both get a box
        // collider.
        EnemyBody(r, reviver ? "enemy10" : "enemy5", true);
        var e = r.AddComponent<enemyB>();
        e.Life = life;
        e.accuracy = 10;
        e.Espeed = 75;
        e.RateF = 1.5f;
        e.Range = 3.5f;
        e.projectile = Get("BulletEnemy");
        e.Expl = Get("ExplodeEnemy1");
        // Building Enemy5 asks for Corpes, whose builder asks for Enemy5 again. Get then returns
        // the Enemy5 root already in the cache, so the corpse refers to the very prefab still
        // being built.
        e.Corpes = Get("Corpes");
        e.FR = 300;
        e.ShotNum = 2;
        e.IsShiled = reviver;
        e.MoneyNum = 3;
        e.Money = Get("Money");
        e.DieSound1 = new AudioClip("enemy_die1");
        e.DieSound2 = new AudioClip("enemy_die2");
        e.DieSound3 = new AudioClip("enemy_die3");
        // Drag is raised from the shared 5 to 8 after EnemyBody.
        r.GetComponent<Rigidbody2D>().drag = 8f;
    }

    static void Corpse(GameObject r, string enemy)
    {
        r.tag = "Corpes";
        Sprite(r, "corpse");
        Audio(r, "revive");
        DeathAnim(r);
        r.AddComponent<corpes>().Enemy = Get(enemy);
    }

    /// <summary>A shield child (ShiledHide): around an Enemy1 it hides the Enemy1s inside it and eats plain
    /// bullets; the EnemyAround kind (IstypeOne) fades its owner in and out.</summary>
    static void ShieldHide(GameObject r, bool typeOne)
    {
        var s = B.Obj("shiled", r);
        Sprite(s, "shiled_hide");
        Circle(s, 0.8f, true);
        // The shield child is scaled to 1.5 on every axis.
        s.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        s.AddComponent<ShiledHide>().IstypeOne = typeOne;
    }

    /// <summary>An EnemyShiled child: tag "enemy", its own solid collider in front of the body (local up faces
    /// the target), on its own kinematic body so the shots that hit it are its own, not the enemy's.</summary>
    static void EnemyShield(GameObject r, float life)
    {
        // Placed 0.75 along local up from the enemy's centre.
        var s = At(B.Obj("EnemyShiled", r, "enemy"), 0f, 0.75f);
        Sprite(s, "enemy_shiled");
        Circle(s, 0.3f, false);
        s.AddComponent<Rigidbody2D>().isKinematic = true;
        s.AddComponent<EnemyShiled>().Life = life;
    }

    // ------------------------------------------------------------------ hives and bosses

    static void FillHive(spawner s)
    {
        // Hi and GamePrefab both have 17 entries, one for each of Enemy0 to Enemy16.
        s.Hi = new bool[17];
        s.GamePrefab = new GameObject[17];
        // Asking for all seventeen enemies here builds every enemy kind the first time any hive is
        // filled.
        for (int i = 0; i <= 16; i++) s.GamePrefab[i] = Get("Enemy" + i);
        s.explode = Get("ExplodeEnemy1");
        s.explode2 = Get("ExplodeBig");
        s.Debries = Get("Debries");
        s.Cargo = Get("CargoSpawner");
        s.Money = Get("Money");
        s.MoneyNum = 6;
        // Zero means unset: only then are Life, resource and respawnT given their defaults of
        // 2500, 8 and 15, so Hive's own life and any scene values survive.
        if (s.Life == 0) s.Life = 2500;
        if (s.resource == 0) s.resource = 8;
        if (s.respawnT == 0) s.respawnT = 15;
    }

    /// <summary>A hive (spawner): tag "enemy", sends out waves of Enemy0..16 from the pool.</summary>
    static void Hive(GameObject r, float life, bool shield)
    {
        r.tag = "enemy";
        Sprite(r, "hive");
        Circle(r, 0.5f, false);
        Audio(r, null);
        var a = AnimChild(r, "anim", "JD");
        // The hive's animation index is 100, apart from the enemy indices.
        a.AddComponent<EnemyAnimation>().type = 100;
        var sphere = Lamp(a, "Sphere");
        // A small lamp, at scale 0.1, under the animation.
        sphere.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        var s = r.AddComponent<spawner>();
        s.Life = life;
        s.HaveShield = shield;
        // Life and HaveShield are set before FillHive, so its zero checks see the given life.
        FillHive(s);
    }

    /// <summary>A boss that orbits the room's centre (EnemyC on the hive); the fleet kind aims at the
    /// nearest target with its "P" pivots.</summary>
    static void Orbiter(GameObject r, bool fleet, float radius, float speed)
    {
        // Every orbiter has RotRate 2.
        var c = r.AddComponent<EnemyC>();
        c.IsFleet = fleet;
        c._radius_length = radius;
        c._angle_speed = speed;
        c.RotRate = 2f;
        // The fleet kind gets a "P" child with two gun pivots; the other kind gets a "bossB" ring
        // sprite.
        if (fleet)
        {
            var p = B.Obj("P", r);
            Sprite(B.Obj("pivot3a", p), "boss_gun_a");
            Sprite(B.Obj("pivot3b", p), "boss_gun_b");
        }
        else Sprite(B.Obj("bossB", r), "boss_ring");
    }

    /// <summary>BossC's guard: an undying Enemy1 with EnemyD that drifts back to the boss's "Target" and
    /// revives there until the boss is nearly dead.</summary>
    static void Reviver(GameObject r)
    {
        // The guard and its "Target" start at the same spot, 0.8 below the boss centre.
        var target = At(B.Obj("Target", r), 0f, -0.8f);
        var g = At(B.Obj("EnemyD", r), 0f, -0.8f);
        EnemyBody(g, "enemyD", false);
        g.AddComponent<poolEnemy>();
        var e = g.AddComponent<Enemy1>();
        e.Life = 2000;
        // An Enemy1 with IsUn set and life 2000.
        e.IsUn = true;
        e.accuracy = 10;
        e.Espeed = 600;
        e.Rate = 0.5f;
        e.RateF = 1.5f;
        e.Range = 3f;
        e.RangeMin = 1f;
        e.projectile = Get("BulletEnemy");
        e.Expl = Get("ExplodeEnemy1");
        e.FR = 400;
        e.ShotNum = 2;
        e.MoneyNum = 4;
        e.Money = Get("Money");
        e.Debries = Get("Debries");
        e.paraLy = Get("Paralyze");
        var d = g.AddComponent<EnemyD>();
        d.Target = target;
        d.Spark = Get("Spark");
        d.Re = new AudioClip("revive");
        EnemyAnimation(g, 21);
    }

    /// <summary>Two enemy drones (probe IsEnemy) circling a boss; they blow up when it dies.</summary>
    static void EnemyProbes(GameObject r)
    {
        for (int i = 0; i < 2; i++)
        {
            // The drones are named "probe (0)" and "probe (1)".
            var p = B.Obj("probe (" + i + ")", r);
            Sprite(p, "enemy_probe");
            var pr = p.AddComponent<probe>();
            pr.IsEnemy = true;
            pr._round_its_center = true;
            // Both circle the boss root at radius 0.9, with angle speeds of +2 and -2, so they
            // turn in opposite directions.
            pr.center = r;
            pr._radius_length = 0.9f;
            pr._angle_speed = i == 0 ? 2f : -2f;
            pr.Expl = Get("ExplodeEnemy1");
        }
    }

    // ------------------------------------------------------------------ drones, turrets, allies

    /// <summary>The drone layout the scripts look up: root (tag "probe") / "pivot" (probe: flies to the tank,
    /// then orbits it; lamps "alert".."alert (3)") and "probe" (the body, AutoCam following the pivot, with
    /// "Char"/"ChargeU" and "charge" for the shield kinds).</summary>
    static void DroneParts(GameObject r, string art)
    {
        r.tag = "probe";
        var pivot = B.Obj("pivot", r, "probe");
        Sprite(pivot, art + "_core");
        // Physics and the trigger live on the pivot, not on the root or the visible body.
        Body(pivot, 1f, 3f);
        Circle(pivot, 0.3f, true);
        Audio(pivot, "probe_born");
        // Four alert lamps, "alert" to "alert (3)".
        Alerts(pivot, 4);
        var p = pivot.AddComponent<probe>();
        p._radius_length = 0.8f;
        p._angle_speed = 1.5f;
        p.probeGet = new AudioClip("probe_get");
        p.Expl = Get("ExplodeEnemy1");

        var body = B.Obj("probe", r, "probe");
        Sprite(body, art);
        var camPivot = B.Obj("camPivot", body);
        var cam = B.Obj("cam", camPivot);
        // A camera under the body, left disabled.
        cam.AddComponent<Camera>().enabled = false;
        var ch = B.Obj("Char", body);
        Lamp(ch, "ChargeU");
        Lamp(body, "charge");
        var follow = body.AddComponent<AutoCam>();
        follow.IsCamera = true;
        follow.m_MoveSpeed = 3f;
        // The body's AutoCam targets the pivot's transform at speed 3.
        follow.m_Target = pivot.transform;
    }

    /// <summary>The drone's gun: "probe"/"probeBattery" (probeLook) / "pivot" / "Pweapon" (probeWeapon).</summary>
    static void Battery(GameObject r, string bullet, float range, float rate, int burstLength, float rest, int shots)
    {
        // Finds the "probe" child that DroneParts made, so DroneParts must run first.
        GameObject body = r.transform.Find("probe").gameObject;
        Gun(body, "probeBattery", bullet, range, rate, burstLength, rest, shots);
    }

    static void Gun(GameObject parent, string name, string bullet, float range, float rate, int burstLength, float rest, int shots)
    {
        var battery = B.Obj(name, parent);
        // The range goes on probeLook; the gun itself uses the MG muzzle flash and casing.
        battery.AddComponent<probeLook>().range = range;
        var pivot = B.Obj("pivot", battery);
        Sprite(pivot, "battery");
        var weapon = B.Obj("Pweapon", pivot);
        var w = weapon.AddComponent<probeWeapon>();
        w.projectile = Get(bullet);
        w.Openfire = Get("OpenfireMG");
        w.Case = Get("CaseMG");
        w.accuracy = 2f;
        w.Bspeed = 300f;
        w.Rate = rate;
        w.BulletNum = burstLength;
        w.RateTime = rest;
        w.ShotNum = shots;
        // The weapon starts disabled.
        w.enabled = false;
    }

    static void ProbeShiledC(GameObject r)
    {
        DroneParts(r, "probe_shiledC");
        // Also relies on DroneParts having made "pivot".
        GameObject pivot = r.transform.Find("pivot").gameObject;
        var s = pivot.AddComponent<probeShiledC>();
        // Life and LifeLimit are both 500.
        s.Life = 500;
        s.LifeLimit = 500;
        s.ChargingRate = 100;
        s.ChargingTime = 10;
        s.Cube = Get("Cube");
        s.CNum = 3;
        s.Spark = Get("Spark");
    }

    static void ProbeSpecial(GameObject r, string type)
    {
        DroneParts(r, "probe_special" + type);
        GameObject pivot = r.transform.Find("pivot").gameObject;
        var s = pivot.AddComponent<ProbeSpecial>();
        s.SpaecialType = type;
        s.Splash = Get("ParalyzeAura");
        s.Paral = new AudioClip("paralyse");
        s.fire = Get("DroneFlame");
        s.shock = Get("Shock");
        s.shoc = new AudioClip("shock");
        s.timer1 = 3f;
        s.timer2 = 3f;
    }

    /// <summary>A turret (cannon): active at price 0, tagged "play" so enemies aim at it; its gun is
    /// "cannon"/"cannonBattery"/"pivot"/"Pweapon"; lamps "pivot"/"alert", "alert (1)".</summary>
    static void Cannon(GameObject r, float life, bool limited)
    {
        Sprite(r, "cannon");
        Box(r, 0.5f, 0.5f, true);
        var c = r.AddComponent<cannon>();
        c.Life = life;
        c.IsLimited = limited;
        c.explode = Get("ExplodeBig");
        c.damage = Get("Flash");
        var holder = B.Obj("cannon", r);
        // Every cannon's gun fires BulletProbeHeavy: range 4, rate 0.25, bursts of 4, rest 1, one
        // shot.
        Gun(holder, "cannonBattery", "BulletProbeHeavy", 4f, 0.25f, 4, 1f, 1);
        var lamps = B.Obj("pivot", r);
        // Two lamps, "alert" and "alert (1)", under a "pivot" child.
        Alerts(lamps, 2);
    }

    static void Alie(GameObject r)
    {
        Sprite(r, "alie");
        Body(r, 2f, 3f);
        Box(r, 0.3f, 0.3f, false);
        var a = r.AddComponent<alie>();
        // Stage 11's allies (RoomManager.alie) come active: nothing in the code switches them on.
        a.IsActivated = true;
        a.Life = 600;
        a.Speed = 6f;
        a.RoatateSpeed = 4f;
        a.explode = Get("ExplodeBig");
        a.Trace = Get("Trace1");
        a.damage = Get("Flash");
    }

    // ------------------------------------------------------------------ room furniture

    static GameObject Station(GameObject r, int type)
    {
        // The art name is "base" plus the type, for example "base1".
        Sprite(r, "base" + type);
        Audio(r, "base_over");
        Box(r, 1f, 1f, true);
        var b = r.AddComponent<Base>();
        b.BaseType = type;
        b.select = Get("Select");
        b.over = new AudioClip("over");
        var info = B.Obj("info", r);
        AnimOn(info, "base_info");
        var rs = info.AddComponent<GUI_RS>();
        rs.Type_ = 2;
        // ID_ swaps types 1 and 2: type 0 gets 0, type 1 gets 2 and type 2 gets 1.
        rs.ID_ = type == 1 ? 2 : type == 2 ? 1 : 0;
        return r;
    }

    static void StandParts(GameObject r, int id)
    {
        r.tag = "shop";
        Box(r, 0.8f, 0.8f, true);
        // The stand's MeshRenderer, its shop_struct sprite and both alert lamps start disabled.
        r.AddComponent<MeshRenderer>().enabled = false;
        r.AddComponent<TextMesh>();
        Audio(r, "shop");
        var s = B.Obj("struct", r);
        Sprite(s, "shop_struct").enabled = false;
        var a0 = Lamp(r, "alert");
        a0.GetComponent<MeshRenderer>().enabled = false;
        var a1 = Lamp(r, "alert (1)");
        a1.GetComponent<MeshRenderer>().enabled = false;
        var info = B.Obj("info", r);
        var rs = info.AddComponent<GUI_RS>();
        rs.Type_ = 0;
        // GUI_RS Type_ is 0 for stands, 1 for the shopInfo group and 2 for station labels.
        rs.ID_ = id;
    }

    /// <summary>A drone stand (shop): sells one drone of its tier; the price grows with drones owned.</summary>
    static GameObject ShopStand(GameObject r, int id)
    {
        StandParts(r, id);
        var s = r.AddComponent<shop>();
        s.ID = id;
        // The starting price is 15.
        s.price_ = 15f;
        s.Spark = Get("Spark");
        s.warn = new AudioClip("warn");
        s.over = new AudioClip("over");
        s.born = new AudioClip("born");
        s.probe1a = Get("ProbeGun");
        s.probe1b = Get("ProbeGun2");
        s.probe1c = Get("ProbeShiled");
        s.probe1d = Get("ProbeShiledB");
        s.probe1e = Get("ProbeShiledC");
        s.probe1f = Get("ProbeSpecialA");
        s.probe2a = Get("ProbeGun3");
        s.probe2b = Get("ProbeGun2");
        s.probe2c = Get("ProbeShiled");
        s.probe3a = Get("ProbeSpecialB");
        s.probe3b = Get("ProbeSpecialC");
        s.probe3c = Get("ProbeGunHeavy");
        // probe starts out as probe1a, the ProbeGun prefab.
        s.probe = s.probe1a;
        return r;
    }

    /// <summary>A fixed-item stand (shop2): weapon crate, life, reload or skill crate.</summary>
    static GameObject Shop2Stand(GameObject r, int id, string kind)
    {
        StandParts(r, id);
        // A hidden "getLife" child with art "get_" plus the kind, for example "get_reload".
        Sprite(B.Obj("getLife", r), "get_" + kind).enabled = false;
        var s = r.AddComponent<shop2>();
        s.ID = id;
        s.Spark = Get("Spark");
        s.warn = new AudioClip("warn");
        s.over = new AudioClip("over");
        s.born = new AudioClip("born");
        s.select = Get("Select");
        s.selection = Get("Select");
        s.W_icon = new Sprite[19];
        // W_icon holds 19 sprites, "w1" to "w19".
        for (int i = 0; i < s.W_icon.Length; i++) s.W_icon[i] = new Sprite("w" + (i + 1));
        // The kind picks the flags and the Armor prefab; an unknown kind sets neither.
        if (kind == "weapon") { s.IsWeaponShop = true; s.Armor = Get("CargoSpawner"); }
        if (kind == "life") { s.IsHalf = true; s.Armor = Get("CargoLife"); }
        if (kind == "reload") s.Armor = Get("CargoReload");
        if (kind == "skill") { s.IsSkill = true; s.Armor = Get("SkillSpawner"); }
        return r;
    }

    static void HiveSpawnerParts(GameObject r, int type, bool moving, string hive = "Hive1")
    {
        var h = r.AddComponent<HiveSpawner>();
        h.TYPE = type;
        h.NotStatic = moving;
        // Hive1 is whichever hive the caller names (Hive1 by default, HiveSmall in Room0); Hive2
        // is always the Hive2 prefab.
        h.Hive1 = Get(hive);
        h.Hive2 = Get("Hive2");
    }

    // ------------------------------------------------------------------ rooms

    /// <summary>What every room has: "Roommanager" (RoomManager, tag "roommanager", a trigger over the
    /// room), the door (DoorManager, tag "door", children "door", "A" and the floor label), "lift" where
    /// the door is, and four walls.</summary>
    static void RoomBase(GameObject r, bool safe, float doorX = 0f, float doorY = 0f, float cx = 0f, float cy = 0f, float halfW = 8f, float halfH = 8f)
    {
        // The room manager sits on the room centre at z 1, and its trigger box covers the full
        // 2·halfW by 2·halfH.
        var rm = At(B.Obj("Roommanager", r, "roommanager"), cx, cy, 1f);
        Box(rm, halfW * 2f, halfH * 2f, true);
        var m = rm.AddComponent<RoomManager>();
        m.IsSafe = safe;
        m.box = Get("Box");
        m.alie = Get("Alie");

        // Door, lift and walls sit at increasing z: 0.1, 0.2 and 0.5.
        var door = At(B.Obj("Door", r, "door"), doorX, doorY, 0.1f);
        Audio(door, "door");
        var d = door.AddComponent<DoorManager>();
        d.IsSafe = safe;
        d.open = new AudioClip("door_open");
        d.close = new AudioClip("door_close");
        d.over = new AudioClip("door_over");
        d.select = Get("Select");
        var leaf = B.Obj("door", door);
        leaf.AddComponent<tk2dSprite>();
        AnimOn(leaf, "doorAopen");
        B.Obj("A", door);
        var label = B.Obj("floor", door);
        label.AddComponent<TextMesh>();
        label.AddComponent<MeshRenderer>();

        Sprite(At(B.Obj("lift", r), doorX, doorY, 0.2f), "lift");

        // Each Vector4 packs one wall as x, y, width and height. With the defaults (centre 0,0 and
        // half sizes 8), the top wall sits at y 8 and is 16 wide and 0.4 thick, and the side walls
        // at x ±8 are 0.4 wide and 16 tall.
        var walls = new[] { new Vector4(cx, cy + halfH, halfW * 2f, 0.4f), new Vector4(cx, cy - halfH, halfW * 2f, 0.4f),
                            new Vector4(cx + halfW, cy, 0.4f, halfH * 2f), new Vector4(cx - halfW, cy, 0.4f, halfH * 2f) };
        foreach (Vector4 w in walls)
            Box(At(B.Obj("Wall", r, "Wall"), w.x, w.y, 0.5f), w.z, w.w, false);
    }

    /// <summary>A part built in place as a child of the room (same builders as the stand-alone prefabs).</summary>
    static GameObject Part(GameObject room, string name, System.Action<GameObject> build, float x, float y, float z = 0f)
    {
        // Placed before the builder runs; the child is returned so the caller can change it
        // further, as SafeRoom does with the layer.
        var go = At(B.Obj(name, room), x, y, z);
        build(go);
        return go;
    }

    /// <summary>RoomSafe1 (stages 1-3, with the mouse hint "array") and RoomSafe2: the tank sits on the
    /// lift at the centre; the type-0 station lies under it (space), the type-1 and type-2 stations and
    /// seven stands sit around it within reach of what they hand out (click).</summary>
    static void SafeRoom(GameObject r, bool first)
    {
        // Default layout: door at the origin and a 16 by 16 room around it.
        RoomBase(r, true);
        // Under the tank, so space finds it; on layer 2 so clicks on the door square do not open it.
        Part(r, "Base0", g => Station(g, 0), 0f, 0f, 0.05f).layer = 2;
        Part(r, "Base1", g => Station(g, 1), 3.2f, 1f, -0.2f);
        Part(r, "Base2", g => Station(g, 2), 3.2f, -1f, -0.2f);
        // The middle drone stand restocks after a sale (IsNotOnce).
        Part(r, "shop (1)", g => ShopStand(g, 1).GetComponent<shop>().IsNotOnce = true, 0f, 2.2f, -0.2f);
        Part(r, "shop (2)", g => ShopStand(g, 2), -1.9f, 1.3f, -0.2f);
        Part(r, "shop (3)", g => ShopStand(g, 3), 1.9f, 1.3f, -0.2f);
        Part(r, "shop2 life", g => Shop2Stand(g, 5, "life"), -1.9f, -1f, -0.2f);
        Part(r, "shop2 reload", g => Shop2Stand(g, 6, "reload"), 1.9f, -1f, -0.2f);
        Part(r, "shop2 weapon", g => Shop2Stand(g, 4, "weapon"), 0f, -2f, -0.2f);
        Part(r, "shop2 skill", g => Shop2Stand(g, 7, "skill"), -1.1f, -2.3f, -0.2f);
        var groups = B.Obj("shopInfo", r);
        groups.AddComponent<GUI_RS>().Type_ = 1;
        // Four lamps at (±4, ±3).
        Lamps(r, new[] { new Vector2(-4f, 3f), new Vector2(4f, 3f), new Vector2(-4f, -3f), new Vector2(4f, -3f) });
        if (first)
        {
            var array = At(B.Obj("array", r), 0f, 0.9f, -0.3f);
            // Both hint sprites start hidden.
            Sprite(array, "tutorial_click").enabled = false;
            var mouse = B.Obj("mouse", array);
            Sprite(mouse, "tutorial_mouse").enabled = false;
            mouse.AddComponent<Tuturial_Mouse>();
        }
    }

    static void Lamps(GameObject r, Vector2[] at)
    {
        // Lamps are named "lamp (0)", "lamp (1)" and so on, placed at z 0.3, each with an alert at
        // Rate 1.
        for (int i = 0; i < at.Length; i++)
        {
            var l = Lamp(r, "lamp (" + i + ")");
            At(l, at[i].x, at[i].y, 0.3f);
            l.AddComponent<alert>().Rate = 1f;
        }
    }

    /// <summary>The 1-0 tutorial room: the tank starts at (0,-26) and drives 2 units up to the door at
    /// (0,-24); a crate to shoot open and a type-0 station beside the way. The tank can move here, so the
    /// stands sell by space while it stands in them: a drone stand on the way to the door and a life stand
    /// just behind the start.</summary>
    static void RoomSafe0(GameObject r)
    {
        // Centre (0,-25) with half sizes 6, so the walls run at y -19 and -31 and at x ±6, with
        // the door at (0,-24).
        RoomBase(r, true, 0f, -24f, 0f, -25f, 6f, 6f);
        Part(r, "Box", g => Crate(g, "CargoReload", false), 2f, -25f);
        Part(r, "shop (1)", g => ShopStand(g, 1), 0f, -25.2f, -0.2f);
        Part(r, "shop2 life", g => Shop2Stand(g, 5, "life"), 0f, -26.9f, -0.2f);
        Part(r, "Base0", g => Station(g, 0), -2.5f, -26f, 0.05f);
        Lamps(r, new[] { new Vector2(-3f, -22f), new Vector2(3f, -22f) });
    }

    /// <summary>The 1-0 combat room: the tank starts at (0,-33.65) and the door is 2 units up at (0,-31.65);
    /// one small hive beside the way keeps the door shut until it is destroyed.</summary>
    static void Room0(GameObject r)
    {
        // Centre (0,-32) with half sizes 7: walls at y -25 and -39 and at x ±7, door at
        // (0,-31.65).
        RoomBase(r, false, 0f, -31.65f, 0f, -32f, 7f, 7f);
        // A fixed, non-moving spawner that places HiveSmall instead of Hive1.
        Part(r, "HiveSpawner", g => HiveSpawnerParts(g, 1, false, "HiveSmall"), 3f, -32f);
        Part(r, "Box", g => Crate(g, "CargoReload", false), -2f, -33f);
    }

    /// <summary>What combat rooms share: reload pickups round the edges, a burst mine, a skill crate, crates.</summary>
    static void CombatStock(GameObject r)
    {
        // The spawners sit at ±4 and the lamps at ±6, inside the default half size of 8.
        Part(r, "CargoR_Spawner", g => { var c = g.AddComponent<CargoR_Spawner>(); c.TYPE = 1; c.NotStatic = true; c.CR = Get("CargoReload"); }, 0f, 0f);
        Part(r, "burstSpawner", g => g.AddComponent<burstSpawner>().Cargo = Get("Burst"), -4f, 4f);
        Part(r, "skillSpawner", SkillSpawnerParts, 4f, -4f);
        Part(r, "boxspawner", g => { var b = g.AddComponent<boxspawner>(); b.Box = Get("Box"); b.CMaxNum = 4; }, -4f, -4f);
        Lamps(r, new[] { new Vector2(-6f, 6f), new Vector2(6f, 6f), new Vector2(-6f, -6f), new Vector2(6f, -6f) });
    }

    /// <summary>Stages 1-2: two fixed hives.</summary>
    static void RoomA(GameObject r)
    {
        RoomBase(r, false);
        Part(r, "HiveSpawner (1)", g => HiveSpawnerParts(g, 1, false), 5f, 2f);
        Part(r, "HiveSpawner (2)", g => HiveSpawnerParts(g, 1, false), -5f, -2f);
        CombatStock(r);
    }

    /// <summary>The RoomA_prefab set (stages 3-5, 7-9): six fixed hives "HiveSpawner (1)".."(6)" (RoomManager
    /// removes some per stage), one moving spawner that places HiveSpawner.Num more, and a floor feature
    /// that changes with the index: conveyor, ice, fan, turret, decorations, crate dropper, smoke vent.</summary>
    static void RoomAk(GameObject r, int k)
    {
        RoomBase(r, false);
        var spots = new[] { new Vector2(5f, 0f), new Vector2(-5f, 0f), new Vector2(0f, 5f), new Vector2(0f, -5f), new Vector2(3.5f, 3.5f), new Vector2(-3.5f, -3.5f) };
        for (int i = 0; i < 6; i++)
        {
            // Type 2 is used only at the sixth spot and only when k is odd. Since k and k+7 differ
            // in parity, each floor feature appears once with the type-2 spawner and once without
            // it.
            int type = (i == 5 && k % 2 == 1) ? 2 : 1;
            Part(r, "HiveSpawner (" + (i + 1) + ")", g => HiveSpawnerParts(g, type, false), spots[i].x, spots[i].y);
        }
        Part(r, "HiveSpawner", g => HiveSpawnerParts(g, 1, true), 0f, 0f);
        CombatStock(r);
        // k runs from 0 to 13, so each of the seven features is used by two rooms, k and k+7.
        switch (k % 7)
        {
            case 0:
                Part(r, "Belt", g => { Sprite(g, "belt"); Box(g, 2f, 6f, true); g.AddComponent<Belt>().Speed = 40f; }, -2.5f, 0f, 0.4f);
                break;
            case 1:
                Part(r, "Ice", g => { Sprite(g, "ice"); Box(g, 4f, 4f, true); g.AddComponent<Ice>(); }, 2.5f, -2.5f, 0.4f);
                break;
            case 2:
                Part(r, "fan", Fan, -2.5f, 2.5f);
                break;
            case 3:
                Part(r, "cannon", g => Cannon(g, 1500f, false), 2f, 2f);
                break;
            case 4:
                Part(r, "structure", Structure, -2.5f, 2.5f);
                Part(r, "facility", g => { Sprite(g, "facility"); var f = g.AddComponent<facilitiesSet>(); f.Num1_ = 60f; f.IsRandom_A = true; }, 2.5f, -2.5f, 0.3f);
                break;
            case 5:
                Part(r, "Boxer", BoxerParts, -2.5f, -2.5f);
                break;
            case 6:
                // Feature 6 combines a smoke vent with the same belt as feature 0.
                Part(r, "smoke", g => { var s = g.AddComponent<smoke>(); s.NotRandom = true; s.angle = 0f; s.ac = 10f; s.Sspeed = 20f; s.Inum = 5; s.tm = 1f; s.Dis = 4f; s.sm = Get("SmokePuff").GetComponent<Rigidbody2D>(); }, 2.5f, 2.5f, 0.3f);
                Part(r, "Belt", g => { Sprite(g, "belt"); Box(g, 2f, 6f, true); g.AddComponent<Belt>().Speed = 40f; }, -2.5f, 0f, 0.4f);
                break;
        }
    }

    static void Fan(GameObject g)
    {
        Sprite(g, "fan");
        Audio(g, "fan");
        Body(g, 5f, 2f);
        Box(g, 1.5f, 0.3f, false);
        Lamp(g, "Sphere");
        var f = g.AddComponent<fan>();
        f.RoateS = 200f;
        f.Freq = 0.6f;
    }

    static void Structure(GameObject g)
    {
        Sprite(g, "structure");
        Box(g, 0.8f, 0.8f, false);
        g.AddComponent<structure>().text = new[] { new Sprite("structure_a"), new Sprite("structure_b"), new Sprite("structure_c") };
    }

    /// <summary>Stages 6 and 10: BossManager brings the boss scenario; one moving spawner places the hives.</summary>
    static void RoomBoss(GameObject r)
    {
        RoomBase(r, false);
        var b = B.Obj("BossManager", r).AddComponent<BossManager>();
        // All five Tp entries start true, and Boss starts out as BossB.
        b.Tp = new[] { true, true, true, true, true };
        b.BossB = Get("BossB");
        b.CarB = Get("CarB");
        b.BossC = Get("BossC");
        b.BossD = Get("BossD");
        b.BossE = Get("BossE");
        b.Boss = b.BossB;
        Part(r, "HiveSpawner", g => HiveSpawnerParts(g, 1, true), 0f, 0f);
        CombatStock(r);
    }

    /// <summary>Stage 11, the defence unit: RoomManager brings three allies; a moving spawner places eight hives.</summary>
    static void RoomB(GameObject r)
    {
        RoomBase(r, false);
        Part(r, "HiveSpawner", g => HiveSpawnerParts(g, 1, true), 0f, 0f);
        // Two unlimited cannons with life 2000.
        Part(r, "cannon", g => Cannon(g, 2000f, false), -2f, 2f);
        Part(r, "cannon (1)", g => Cannon(g, 2000f, false), 2f, -2f);
        CombatStock(r);
    }
}
