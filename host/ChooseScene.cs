// The Choose scene (the run): the tank with its cannons, weapons, shields and lights, the reticles, the camera
// rig with the loadout and upgrade panels, the Canvas HUD, the managers, the music and the pool. The rooms come
// from the prefabs MainManager instantiates. Objects are made in the order their scripts' Update must run:
// the tank (WeaponManager) before the loadout panel (GUIpannelManager) before the weapon-upgrade panel
// (GUI_W_upgradeManager), and the Canvas (GUIpicture.Start clears TurnOffW) before MainManager (its Start sets it).
using UnityEngine;
using UnityEngine.UI;

public static class ChooseScene
{
    // The level marks GUImain picks and GUIpannelManager maps to sprites (compared by reference).
    static Texture RT1, RT2, RT3, RN1, RN2, RN3;

    public static void Build()
    {
        RT1 = new Texture("RT1"); RT2 = new Texture("RT2"); RT3 = new Texture("RT3");
        RN1 = new Texture("RN1"); RN2 = new Texture("RN2"); RN3 = new Texture("RN3");

        // The run's counters; GameOver keeps itself for the results scene (DontDestroyOnLoad).
        Add<GameOver>(Obj("GameOver", null));

        Add<PoolItem>(Obj("PoolItem", null));

        GameObject mouse = Reticle();
        GameObject tank = Tank(mouse);
        Magnet(tank, mouse);
        GameObject rig = CameraRig(tank);
        mouse.GetComponent<MouseFollow>().C = rig;
        Hud();
        Managers();

        Prefabs.Fill(Add<DeadManager>(Obj("DeadManager", null)));

        Music();

        // Tank type 2's speed trail (TankManager); not on the tank, which death switches off.
        GameObject speeder = Obj("Speeder", null);
        Add<EllipsoidParticleEmitter>(speeder).enabled = false;
        Add<ParticleRenderer>(speeder).enabled = false;

        // The reload countdowns (CountDown: IsLeft shows the right side's time); MainManager hides them at a
        // room's start.
        Countdown("textL", true);
        Countdown("textR", false);
    }

    // ------------------------------------------------------------------ the tank

    static GameObject Tank(GameObject mouse)
    {
        GameObject tank = Obj("tank", null, 0f, 0f, 0f, "player");
        // The tank's own shots start inside its body: the player layer and the player-bullet layer never touch.
        tank.layer = Prefabs.PlayerLayer;
        Physics2D.IgnoreLayerCollision(Prefabs.PlayerLayer, Prefabs.BulletLayer);
        tank.transform.localScale = new Vector3(0.12f, 0.12f, 0.12f);
        Sprite(tank, "tank1");
        Add<AudioSource>(tank);
        Rigidbody2D body = Add<Rigidbody2D>(tank);
        body.mass = 40f;
        // TankMove pushes along the velocity (55 per unit of speed) every frame; the drag keeps that from
        // running away for the lightest tank (mass 25).
        body.drag = 3f;
        Add<BoxCollider2D>(tank).size = new Vector2(2.75f, 3.5f);
        CircleCollider2D round = Add<CircleCollider2D>(tank);
        round.radius = 0.4f;
        round.enabled = false;

        TankMove move = Add<TankMove>(tank);
        Prefabs.Fill(move);
        move.Paral = new AudioClip("paralyse");
        move.GetCG = new AudioClip("get_cargo");
        move.Harm = new AudioClip("harm");

        WeaponManager weapons = Add<WeaponManager>(tank);
        Prefabs.Fill(weapons);

        skillManager skills = Add<skillManager>(tank);
        Prefabs.Fill(skills);
        skills.Target = mouse;
        skills.N = new AudioClip("skill_no");
        skills.A = new AudioClip("skill_A");
        skills.B1_ = new AudioClip("skill_B1");
        skills.B2_ = new AudioClip("skill_B2");
        skills.C = new AudioClip("skill_C");
        skills.D = new AudioClip("skill_D");
        skills.E3_ = new AudioClip("skill_E3");

        // Cannons: the left one (IsLeft: right mouse button, key e) holds WeaponL1/L2, the right one WeaponR1/R2.
        // The batteries are what enemies aim at (tag "play"). Both cannons' GrooveSwitchLeft update before the four
        // mounts, so the reload flags a mount raises on a room entry reach each side once, in the next frame.
        GameObject canonL = Battery(tank, mouse, "batteryL", "canonleft", true, 0.878f, 0.411f);
        GameObject canonR = Battery(tank, mouse, "batteryR", "canonright", false, -0.443f, 0.074f);
        Mounts(canonL, mouse, "WeaponL1", "WeaponL2", true);
        Mounts(canonR, mouse, "WeaponR1", "WeaponR2", false);

        // The shield (Charge) and the skill shield (Charge3, IsPowerful, off until a skill raises it).
        Shield(tank, "Charge", false);
        Shield(tank, "Charge3", true);

        GameObject light = Obj("Light", tank);
        for (int i = 0; i < 12; i++)
        {
            GameObject sphere = Obj(i == 0 ? "Sphere" : "Sphere (" + i + ")", light);
            Add<MeshRenderer>(sphere).enabled = false;
        }
        Add<EllipsoidParticleEmitter>(Obj("flare 11", light)).emit = false;

        GameObject engine = Obj("engine", tank);
        Add<AudioSource>(Obj("engine (1)", engine)).clip = new AudioClip("engine_run");
        Add<AudioSource>(Obj("engine (2)", engine)).clip = new AudioClip("engine_start");

        GameObject smokeRoot = Obj("smoke", tank);
        GameObject smoker = Obj("smoker_", smokeRoot, -1.37f, -0.87f, 0f);
        smoke exhaust = Add<smoke>(smoker);
        Prefabs.Fill(exhaust);
        exhaust.IsTank = true;
        exhaust.NotRandom = true;
        exhaust.Inum = 3;
        exhaust.tm = 0.1f;
        exhaust.Sspeed = 20f;
        exhaust.ac = 10f;
        // TankMove switches the exhaust on while w is held.
        exhaust.enabled = false;

        // The push wave of the middle mouse button.
        GameObject wave = Obj("shiled", tank);
        Add<shiled>(wave);
        CircleCollider2D waveArea = Add<CircleCollider2D>(wave);
        waveArea.isTrigger = true;
        waveArea.radius = 10f;
        waveArea.enabled = false;
        Sprite(Obj("pivot", wave), "shiled");

        // The ultimate is centred on the tank (splashes, paralysis range, the anchored BZ).
        GameObject ultimate = Obj("Ultimate", tank);
        UltimateManager ulti = Add<UltimateManager>(ultimate);
        Prefabs.Fill(ulti);
        ulti.Lighten2 = new AudioClip("lighten2");
        ulti.Lighten3 = new AudioClip("lighten3");
        ulti.ultimateBGM = new AudioClip("ultimate_bgm");
        ulti.RlTtemp = new float[5];
        ulti.FRTtemp = new float[5];
        Add<AudioSource>(ultimate);
        Add<AudioSource>(Obj("UltiSound", ultimate));

        // Reads the four mounts each frame; it stops with the tank when the tank is switched off at death.
        Add<WeaponState>(tank);

        GameObject compass = Obj("campass", tank);
        Sprite(compass, "campass");
        campass arrow = Add<campass>(compass);
        arrow.S1 = new Sprite("campass_door");
        arrow.S2 = new Sprite("campass_enemy");

        return tank;
    }

    static GameObject Battery(GameObject tank, GameObject mouse, string name, string canon, bool left, float x, float y)
    {
        GameObject battery = Obj(name, tank, x, y, -0.1f, "play");
        BatteryLook look = Add<BatteryLook>(battery);
        look.target = mouse.transform;
        look.self = battery.transform;
        look.Tank = tank.transform;

        GameObject cannon = Obj(canon, battery, 0.299f, 0.093f, 0f);
        Sprite(cannon, "SMG");
        Add<AudioSource>(cannon);
        GrooveSwitchLeft groove = Add<GrooveSwitchLeft>(cannon);
        groove.IsLeft = left;
        groove.reaload = new AudioClip("reload");
        groove.switch_ = new AudioClip("switch");
        groove.bulletOut = new AudioClip("bullet_out");
        return cannon;
    }

    static void Mounts(GameObject cannon, GameObject mouse, string w1, string w2, bool left)
    {
        foreach (string w in new[] { w1, w2 })
        {
            GameObject mount = Obj(w, cannon, -0.095f, -0.4f, 0f);
            Add<AudioSource>(mount);
            Weapon weapon = Add<Weapon>(mount);
            weapon.IsLeft = left;
            weapon.target = mouse.transform;
            weapon.WeaponType = "";
            // WeaponManager multiplies the base magazine and holder counts by these.
            weapon.BNumPlusrate = 1f;
            weapon.BHolderNumPlusrate = 1f;
            weapon.accuracyPlusRate = 1f;
        }
    }

    static void Shield(GameObject tank, string name, bool powerful)
    {
        GameObject go = Obj(name, tank, 0f, 0f, -0.05f, "Charge");
        Sprite(go, name);
        Add<AudioSource>(go).clip = new AudioClip("shield_hit");
        CircleCollider2D area = Add<CircleCollider2D>(go);
        area.isTrigger = true;
        area.radius = 3.5f;
        Sprite(Obj("Light", go), "shield_light").enabled = false;
        Charge charge = Add<Charge>(go);
        Prefabs.Fill(charge);
        charge.LifeLimit = 400f;
        if (powerful)
        {
            charge.IsPowerful = true;
            charge.shutDown = true;
        }
    }

    // ------------------------------------------------------------------ reticles and camera rig

    static GameObject Reticle()
    {
        GameObject mouse = Obj("MouseFollow", null, 0f, 0f, -0.7f);
        Sprite(mouse, "UI3");
        MouseFollow follow = Add<MouseFollow>(mouse);
        follow.UI2 = new Sprite("UI2");
        follow.UI3 = new Sprite("UI3");
        follow.alph = 1f;

        GameObject pivot = Obj("pivot", mouse);
        foreach (string part in new[] { "RLR", "RLL", "RLRB", "RLLB", "RLRC", "RLLC" })
        {
            GameObject p = Obj(part, pivot);
            Add<MeshRenderer>(p).enabled = false;
            if (part.EndsWith("C")) Add<tk2dSprite>(p);
        }
        GameObject flare = Obj("Flare", mouse);
        Add<EllipsoidParticleEmitter>(Obj("flare 00", flare)).emit = false;
        Add<EllipsoidParticleEmitter>(Obj("flare 10", flare)).emit = false;
        return mouse;
    }

    /// <summary>The lagging aim point: follows the reticle, its pivot turned towards the tank.</summary>
    static void Magnet(GameObject tank, GameObject mouse)
    {
        // Tagged "Target": enemyB dodges it while the player fires.
        GameObject magnet = Obj("MagnetFollow", null, 0f, 0f, -0.4f, "Target");
        GameObject pivot = Obj("pivot", magnet);
        Sprite(pivot, "magnet");
        // PivotBasedCameraRig.Awake looks for a camera below the rig; this one is never used.
        Add<Camera>(pivot).enabled = false;
        AutoCam cam = Add<AutoCam>(magnet);
        cam.m_Target = mouse.transform;
        cam.T = tank.transform;
        cam.IsCamera = false;
        cam.m_MoveSpeed = 8f;
    }

    static GameObject CameraRig(GameObject tank)
    {
        // AutoCam and the reticle pivots copy the rotation of the object tagged "Camera": the rig itself.
        GameObject rig = Obj("cameracontrol", null, 0f, 0f, 0f, "Camera");
        AutoCam follow = Add<AutoCam>(rig);
        follow.m_Target = tank.transform;
        follow.IsCamera = true;
        follow.m_MoveSpeed = 3f;

        GameObject pivot = Obj("pivot", rig);
        GameObject cam = Obj("Main Camera", pivot, 0f, 0f, -1f, "MainCamera");
        Camera camera = Add<Camera>(cam);
        camera.orthographic = true;
        camera.orthographicSize = 3f;
        FireShake shake = Add<FireShake>(cam);
        shake.FinalRate = 1f;
        shake.Rate = 0.1f;
        shake.N = 0.05f;
        Add<Noise>(cam).enabled = false;
        Add<Glitch>(cam).enabled = false;
        Add<ChannelMixer>(cam).enabled = false;
        Add<ChromaticAberration>(cam).enabled = false;
        Add<ContrastVignette>(cam);
        Add<AnalogTV>(cam).enabled = false;

        // The black fade between rooms (BG), just in front of the camera.
        GameObject fade = Obj("bg", pivot, 0f, 0f, -0.7f);
        Sprite(fade, "black");
        Add<BG>(fade);

        LoadoutPanel(rig);
        UpgradePanel(rig);
        WeaponUpgradePanel(rig);
        return rig;
    }

    // ------------------------------------------------------------------ the loadout panel (station type 0)

    /// <summary>"Weapon": GUIpannelManager moves it in front of the camera while open. The battery slots
    /// (batteryL1.. "UIweapon"), the cargo slots (Cargo1..5, "UIcargo") and the weapon buttons resting on them
    /// (weapon1.., "UIweapon2") share this parent; the skill slots skill1..5 sit here too.</summary>
    static void LoadoutPanel(GameObject rig)
    {
        GameObject panel = Obj("Weapon", rig, 0f, 30f, -0.4f);
        Add<AudioSource>(panel).clip = new AudioClip("full");

        // GUIweaponManager starts on: GUIpannelManager's first frame turns it off, and that edge hands the
        // battery slots' types to the weapons (WeaponManager).
        GUIweaponManager manager = Add<GUIweaponManager>(panel);
        for (int i = 1; i <= 19; i++)
            typeof(GUIweaponManager).GetField("w" + i).SetValue(manager, new Sprite("w" + i));

        GUIpannelManager pannel = Add<GUIpannelManager>(panel);
        pannel.RT1 = RT1; pannel.RT2 = RT2; pannel.RT3 = RT3;
        pannel.RN1 = RN1; pannel.RN2 = RN2; pannel.RN3 = RN3;
        pannel.RT1_ = new Sprite("RT1"); pannel.RT2_ = new Sprite("RT2"); pannel.RT3_ = new Sprite("RT3");
        pannel.RN1_ = new Sprite("RN1"); pannel.RN2_ = new Sprite("RN2"); pannel.RN3_ = new Sprite("RN3");

        GUISkillManager skillIcons = Add<GUISkillManager>(panel);
        for (int i = 1; i <= 18; i++)
            typeof(GUISkillManager).GetField("s" + i).SetValue(skillIcons, new Sprite("s" + i));

        GameObject w = Obj("W", panel, 0f, -2.6f, 0f);
        foreach (string part in new[] { "weaponR1N", "weaponR2N", "weaponL1N", "weaponL2N", "weaponR1T", "weaponR2T", "weaponL1T", "weaponL2T" })
            Add<SpriteRenderer>(Obj(part, w));

        for (int i = 1; i <= 5; i++)
        {
            GameObject skill = Obj("skill" + i, panel, i - 3f, 2.2f, 0f);
            Add<SpriteRenderer>(skill);
            Add<GUIskill>(skill);
        }

        // Slot and button pairs: weapon1 on batteryL1, weapon3 on batteryL2, weapon4 on batteryR1, weapon2 on
        // batteryR2 (TankManager's pairing), weapon5..9 on Cargo1..5.
        Slot(panel, "batteryL1", "UIweapon", -3.5f, 1f, "weapon1");
        Slot(panel, "batteryL2", "UIweapon", -3.5f, 0f, "weapon3");
        Slot(panel, "batteryR1", "UIweapon", 3.5f, 1f, "weapon4");
        Slot(panel, "batteryR2", "UIweapon", 3.5f, 0f, "weapon2");
        for (int i = 1; i <= 5; i++)
            Slot(panel, "Cargo" + i, "UIcargo", i - 3f, -1.3f, "weapon" + (4 + i));

        // The tooltip of the button under the pointer.
        GameObject data = Obj("Data", panel, 0f, 1.2f, 0f);
        Add<GUI_Weapon_Data>(data);
        GameObject label = Obj("TextLable", data);
        Sprite(Obj("T_BG", label), "T_BG").enabled = false;
        foreach (string part in new[] { "BNum", "BHolderNum", "FireRate", "ReloadRate", "ShotNum" })
            Text(Obj(part, label));
    }

    static void Slot(GameObject panel, string name, string tag, float x, float y, string button)
    {
        GameObject slot = Obj(name, panel, x, y, 0f, tag);
        Sprite(slot, "slot");
        BoxCollider2D area = Add<BoxCollider2D>(slot);
        area.isTrigger = true;
        area.size = new Vector2(0.6f, 0.6f);
        GUIbattery battery = Add<GUIbattery>(slot);
        battery.type = "";

        // The button lies 0.01 in front of its slot, where GUIbattery's return points put it back.
        GameObject b = Obj(button, panel, x, y, -0.01f, "UIweapon2");
        Add<SpriteRenderer>(b);
        BoxCollider2D bArea = Add<BoxCollider2D>(b);
        bArea.isTrigger = true;
        bArea.size = new Vector2(0.6f, 0.6f);
        // A trigger contact needs a body on one side.
        Add<Rigidbody2D>(b).isKinematic = true;
        Add<GUIweapon>(b).type = "";
    }

    // ------------------------------------------------------------------ the upgrade panels (station types 1 and 2)

    /// <summary>"Upgrade": GUI_UpgradeManager parks it at x 30 and brings it in front of the camera while open;
    /// three buy buttons (A shield, B speed, C life / drone) with three level pips each.</summary>
    static void UpgradePanel(GameObject rig)
    {
        GameObject panel = Obj("Upgrade", rig, 30f, 0f, -0.4f);
        Sprite(panel, "upgrade_tank1");
        GUI_UpgradeManager manager = Add<GUI_UpgradeManager>(panel);
        manager.Tank1 = new Sprite("upgrade_tank1");
        manager.Tank2 = new Sprite("upgrade_tank2");
        manager.Tank3 = new Sprite("upgrade_tank3");

        foreach (string part in new[] { "UAtextM", "UBtextM", "UCtextM", "UAtext", "UBtext", "UCtext", "uMoney" })
            Text(Obj(part, panel));

        string[] types = { "A", "B", "C" };
        for (int t = 0; t < 3; t++)
        {
            float x = 2f * t - 2f;
            GameObject button = Obj("U" + types[t], panel, x, 1f, 0f);
            Sprite(button, "upgrade_button");
            Add<AudioSource>(button);
            Add<BoxCollider2D>(button).isTrigger = true;
            GUI_UpgradeButton buy = Add<GUI_UpgradeButton>(button);
            buy.type = types[t];
            buy.Bought = new AudioClip("bought");
            buy.over = new AudioClip("over");
            buy.warn = new AudioClip("warn");
            buy.NotActive = new Sprite("button_off");
            buy.IsActive = new Sprite("button_on");
            for (int code = 1; code <= 3; code++)
            {
                GameObject cube = Obj("U" + types[t] + "cube" + code, panel, x - 0.6f + 0.3f * code, 0.3f, 0f);
                Add<SpriteRenderer>(cube);
                GUI_UpgradeCube pip = Add<GUI_UpgradeCube>(cube);
                pip.U_Type = types[t];
                pip.U_Code = code;
                pip.NotActive = new Sprite("cube_off");
                pip.IsActive = new Sprite("cube_on");
            }
        }

        // The tank's power core on the panel picture.
        GameObject core = Obj("Generator", panel, 0f, -1.15f, -0.01f);
        Sprite(core, "G1");
        Generator generator = Add<Generator>(core);
        generator.G1 = new Sprite("G1");
        generator.G2 = new Sprite("G2");
        generator.G3 = new Sprite("G3");
        generator.G4 = new Sprite("G4");
        Add<MeshRenderer>(Obj("glow", core));
    }

    /// <summary>"W_Upgrade": GUI_W_upgradeManager parks it at x -30; for each of the four mounts (L1, L2, R1,
    /// R2) an A (rate) and a B (ammo) buy button with two pips, the texts, the weapon icons and the tooltip.</summary>
    static void WeaponUpgradePanel(GameObject rig)
    {
        GameObject panel = Obj("W_Upgrade", rig, -30f, 0f, -0.4f);
        Sprite(panel, "w_upgrade_tank1");
        GUI_W_upgradeManager manager = Add<GUI_W_upgradeManager>(panel);
        manager.cost_ = 20f;
        manager.Tank1 = new Sprite("w_upgrade_tank1");
        manager.Tank2 = new Sprite("w_upgrade_tank2");
        manager.Tank3 = new Sprite("w_upgrade_tank3");
        // weapon[1..13] are the icons of the HUD textures "w1".."w13".
        manager.weapon = new Sprite[14];
        for (int i = 0; i < 14; i++) manager.weapon[i] = new Sprite("weapon_w" + i);

        Text(Obj("uWMoney", panel));
        string[] mounts = { "L1", "L2", "R1", "R2" };
        for (int m = 0; m < 4; m++)
        {
            float x = 2f * m - 3f;
            GameObject group = Obj(mounts[m], panel, x, 0f, 0f);
            foreach (string part in new[] { "A", "B" })
            {
                Text(Obj("U" + mounts[m] + part + "textM", group));
                Text(Obj("U" + mounts[m] + part + "text", group));
            }
            for (int p = 0; p < 2; p++)
            {
                string type = mounts[m] + (p == 0 ? "A" : "B");
                float y = p == 0 ? 1f : -0.2f;
                GameObject button = Obj(type, panel, x, y, 0f);
                Sprite(button, "upgrade_button");
                Add<AudioSource>(button);
                Add<BoxCollider2D>(button).isTrigger = true;
                GUI_W_UpgradeButton buy = Add<GUI_W_UpgradeButton>(button);
                buy.type = type;
                buy.Bought = new AudioClip("bought");
                buy.over = new AudioClip("over");
                buy.warn = new AudioClip("warn");
                buy.NotActive = new Sprite("button_off");
                buy.IsActive = new Sprite("button_on");
                for (int code = 1; code <= 2; code++)
                {
                    GameObject cube = Obj(type + "cube" + code, panel, x - 0.45f + 0.3f * code, y - 0.6f, 0f);
                    Add<SpriteRenderer>(cube);
                    GUI_W_upgradeCube pip = Add<GUI_W_upgradeCube>(cube);
                    pip.U_Type = type;
                    pip.U_Code = code;
                    pip.NotActive = new Sprite("cube_off");
                    pip.IsActive = new Sprite("cube_on");
                }
            }
        }

        GameObject icons = Obj("W", panel, 0f, 2f, 0f);
        foreach (string part in new[] { "weaponR1", "weaponR2", "weaponL1", "weaponL2" })
            Add<SpriteRenderer>(Obj(part, icons));

        GameObject data = Obj("Data", panel, 0f, -2f, 0f);
        Add<GUI_W_Upgrade_Data>(data);
        GameObject label = Obj("TextLable", data);
        Sprite(Obj("T_BG (1)", label), "T_BG").enabled = false;
        Sprite(Obj("T_BG (2)", label), "T_BG").enabled = false;
        foreach (string part in new[] { "BNum", "BHolderNum", "FireRate", "ReloadRate", "ShotNum" })
            Text(Obj(part, label));
    }

    // ------------------------------------------------------------------ the Canvas HUD

    static void Hud()
    {
        GameObject canvas = Obj("Canvas", null);
        Add<RectTransform>(canvas).sizeDelta = new Vector2(1280f, 720f);
        Add<Canvas>(canvas);

        GUImain main = Add<GUImain>(canvas);
        main.H = 90f;
        main.Hdis = 50f;
        main.W = 120f;
        main.Wdis = 30f;
        main.cube_1 = new Texture2D("cube_on");
        main.cube_2 = new Texture2D("cube_off");
        // Weapon icons: GUI_W_upgradeManager maps the names "w1".."w13" to its own sprites.
        for (int i = 1; i <= 19; i++)
            typeof(GUImain).GetField("C_texture_" + i).SetValue(main, new Texture2D("w" + i));
        main.C_texture_Weapon_null = new Texture2D("w_null");
        main.C_texture_full_ = new Texture2D("cargo_full");
        main.S_texture_full_ = new Texture2D("skill_full");
        foreach (string letter in new[] { "A", "B", "C", "D", "E", "F" })
            for (int n = 1; n <= 3; n++)
                typeof(GUImain).GetField("skill_" + letter + n).SetValue(main, new Texture("skill_" + letter + n));
        main.GetArmor = new Texture("get_armor");
        main.GetLife = new Texture("get_life");
        main.Ultimate1 = new Texture("ultimate1");
        main.Ultimate2 = new Texture("ultimate2");
        main.Ultimate3 = new Texture("ultimate3");
        main.T_switch_L = new Texture("key_e");
        main.T_switch_R = new Texture("key_q");
        main.T_skill = new Texture("keys_1_5");
        main.T_Ultimate = new Texture("key_f");
        main.RT1 = RT1; main.RT2 = RT2; main.RT3 = RT3;
        main.RN1 = RN1; main.RN2 = RN2; main.RN3 = RN3;

        Add<GUIpicture>(canvas);
        Add<toturial>(canvas);

        Image(canvas, "Boss_warn");
        for (int i = 1; i <= 5; i++)
        {
            Image(canvas, "Item_" + i + "_");
            Pivots(Image(canvas, "Item_" + i + "_ (1)"));
        }
        Pivots(Image(canvas, "Ultimate_G_ (1)"));
        foreach (string name in new[] { "Ultimate_G_", "Ultimate_G", "Item_G_", "Item_G", "Coin_G", "Timer", "Life_G", "Life_G (1)" })
            Image(canvas, name);
        Pivots(Image(canvas, "W_L_G"));
        Pivots(Image(canvas, "W_R_G"));

        // The speed gauge and its needle (pointer).
        GameObject gauge = Image(canvas, "Speeder_");
        Add<pointer>(Image(gauge, "Pointer"));

        // The cursor on the HUD, the fire and reload dials round it (PieChart) and the magazine bar (GUIBuNum).
        GameObject cursor = Image(canvas, "Mouse_UI");
        MouseFollow_UI cursorUi = Add<MouseFollow_UI>(cursor);
        cursorUi.UI2 = new Sprite("UI2");
        cursorUi.UI3 = new Sprite("UI3");
        Add<PieChart>(Image(cursor, "Pie")).IsMain = true;
        foreach (bool left in new[] { true, false })
        {
            string side = left ? "L" : "R";
            PieChart wait = Add<PieChart>(Image(cursor, "PieWait" + side));
            wait.IsWait = true;
            wait.IsLeft = left;
            PieChart bullets = Add<PieChart>(Image(cursor, "PieBullet" + side));
            bullets.IsBullet = true;
            bullets.IsLeft = left;
            Add<PieChart>(Image(cursor, "PieOn" + side)).IsLeft = left;
        }
        GameObject bar = Obj("BulletBar", canvas);
        Add<RectTransform>(bar).sizeDelta = new Vector2(1280f, 720f);
        GUIBuNum bulletBar = Add<GUIBuNum>(bar);
        bulletBar.cube = new Texture("cube_on");
        bulletBar.BL1Max = 30f;
        bulletBar.BL1 = 30f;
    }

    static GameObject Image(GameObject parent, string name)
    {
        GameObject go = Obj(name, parent);
        Add<RectTransform>(go);
        Add<Image>(go).sprite = new Sprite(name);
        return go;
    }

    /// <summary>The two pulse pivots of a HUD icon.</summary>
    static void Pivots(GameObject icon)
    {
        Add<GUI_Animator>(Obj("Pivot", icon));
        Add<GUI_Animator>(Obj("Pivot2", icon));
    }

    // ------------------------------------------------------------------ managers, music, texts

    static void Managers()
    {
        GameObject go = Obj("MainManager", null);
        MainManager main = Add<MainManager>(go);
        Prefabs.Fill(main);
        if (Game.Stage != 0) main.Start_Stage = Game.Stage;

        Add<RandomManager>(go);

        // After MainManager, so the drone is placed once the tank has moved to its start point.
        TankManager tanks = Add<TankManager>(go);
        Prefabs.Fill(tanks);
        tanks.DefaultTank = Game.Tank != 0 ? Game.Tank : 1;
        tanks.SMG = new Sprite("SMG");
        tanks.CAN = new Sprite("CAN");
        tanks._1 = new Sprite("tank1");
        tanks._2 = new Sprite("tank2");
        tanks._3 = new Sprite("tank3");
        tanks.Tank1_B = new Sprite("tank1_B");
        tanks.Tank1_C = new Sprite("tank1_C");
        tanks.Tank1_D = new Sprite("tank1_D");
        tanks.Tank3_B = new Sprite("tank3_B");
        tanks.Tank3_C = new Sprite("tank3_C");
        tanks.Tank3_D = new Sprite("tank3_D");
        tanks.Tank3_CANB = new Sprite("CAN_B");
        tanks.Tank3_CANC = new Sprite("CAN_C");
        tanks.Tank3_CAND = new Sprite("CAN_D");

        EnemyManager enemies = Add<EnemyManager>(go);
        Prefabs.Fill(enemies);
        // The countdown of each stage's combat room, in seconds (indexed by the stage).
        enemies.Timer = new float[] { 0f, 60f, 60f, 90f, 90f, 90f, 120f, 90f, 90f, 90f, 120f, 90f, 0f };
        enemies.alert = new AudioClip("alert");
        Add<AudioSource>(go);
    }

    static void Music()
    {
        GameObject go = Obj("MusicManager", null);
        Add<AudioSource>(go);
        musicManager music = Add<musicManager>(go);
        music.BGM1 = new AudioClip("BGM1");
        music.BGM2 = new AudioClip("BGM2");
        music.BGM_Boss1 = new AudioClip("BGM_Boss1");
        music.BGM_Boss2 = new AudioClip("BGM_Boss2");
        // Six of the MuNum combat tracks are drawn for the combat rooms, and one of the two clear-room tracks.
        music.MuNum = 7;
        music.BGM_A_prefab = new AudioClip[7];
        for (int i = 0; i < 7; i++) music.BGM_A_prefab[i] = new AudioClip("BGM_A" + i);
        music.BGM_A = new AudioClip[6];
        music.BGM_B_prefab = new[] { new AudioClip("BGM_B0"), new AudioClip("BGM_B1") };
        music.BGM_B = new AudioClip[1];
        Add<AudioSource>(Obj("BossWarn", go)).clip = new AudioClip("boss_warn");
    }

    static void Countdown(string name, bool left)
    {
        GameObject go = Obj(name, null);
        Text(go);
        Add<MeshRenderer>(go);
        Add<CountDown>(go).IsLeft = left;
    }

    // ------------------------------------------------------------------ small helpers

    static GameObject Obj(string name, GameObject parent, float x = 0f, float y = 0f, float z = 0f, string tag = null)
    {
        GameObject go = B.Obj(name, parent, tag);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component { return B.Add<T>(go); }

    static SpriteRenderer Sprite(GameObject go, string sprite)
    {
        SpriteRenderer r = Add<SpriteRenderer>(go);
        r.sprite = new Sprite(sprite);
        return r;
    }

    static TextMesh Text(GameObject go)
    {
        return Add<TextMesh>(go);
    }
}
