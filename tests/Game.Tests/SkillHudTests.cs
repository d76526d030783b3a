// J11 (skills and the ultimate) and J14 (the HUD, music and surroundings), played through the host.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SkillHudTests
{
    /// <summary>From the title into the start stage's safe room, then (combat) through its door and past the
    /// 4 s start countdown of the first combat room.</summary>
    static string Start(int tank, int stage, bool combat)
    {
        var commands = new List<string>(Run.IntoRun);
        if (combat) commands.AddRange(new[] { "mouse 640 360", "frames 5", "click 0", "frames 250" });
        return Run.Play(tank, stage, commands.ToArray());
    }

    static GameObject Find(string name) { return GameObject.Find(name); }

    static GUIskill Slot(int i) { return Find("skill" + i).GetComponent<GUIskill>(); }

    static Weapon Mount(string name) { return Find(name).GetComponent<Weapon>(); }

    static float Scale(string icon, string pivot) { return Find(icon).transform.FindChild(pivot).localScale.x; }

    /// <summary>What a skill crate hands the tank when it drives over it (CargoSkill): the loadout puts the
    /// skill into the first empty slot.</summary>
    static void PickUpSkill(string type, int cooldown)
    {
        TankMove tank = Find("tank").GetComponent<TankMove>();
        tank.GetSkill = true;
        tank.GetSkillName = type;
        tank.GetSkillNum = cooldown;
        Game.Run("frames 3");
    }

    // ------------------------------------------------------------------ J11

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void KeyOneUsesTheStartingSkillAndFFiresTheTankTypesUltimate(int type)
    {
        Start(type, 1, true);
        GameObject tank = Find("tank");
        TankMove move = tank.GetComponent<TankMove>();
        Charge shield = Find("Charge").GetComponent<Charge>();
        Assert.Equal(new[] { "", "A_3", "D_1", "D_3" }[type], Slot(1).SkillType);
        float life = move.Life, y = tank.transform.position.y;

        Game.Run("tap 1");
        Game.Run("frames 1");
        Assert.False(Slot(1).CanbeActive);
        Assert.Contains(((int)Slot(1).CountDown).ToString(), GUI.DrawnText);
        if (type == 1) Assert.Equal(shield.LifeLimit, shield.Life);
        if (type == 2)
        {
            Assert.Equal(Mathf.Min(life + 300f, TankMove.LifeLimit), move.Life);
            Assert.Equal("GetLife", GUImain.A);
        }
        if (type == 3)
        {
            Assert.Contains(Engine.Objects, go => go.name == "SkillD0(Clone)");
            Game.Run("frames 30");
            Assert.True(tank.transform.position.y > y + 1f);
        }

        Game.Run("tap f");
        Assert.True(Time.timeScale < 1f);
        Assert.True(Find("Main Camera").GetComponent<Camera>().orthographicSize < 3f);
        Assert.Equal(new[] { 0, 80, 50, 135 }[type], UltimateManager.Co);
        Assert.Contains(UltimateManager.Co.ToString(), GUI.DrawnText);

        // The attack lands 0.75 s of slowed time after the key.
        Game.Run("frames 200");
        Assert.Equal(1f, Time.timeScale);
        if (type == 1)
            Assert.Contains(Engine.Objects, go => go.name == "Ulti_t1(Clone)" && go.GetComponent<Charge>().Timer == 20f);
        if (type == 2)
            Assert.Contains(Engine.Objects, go => go.GetComponent<Enemy1>() != null && !go.GetComponent<Enemy1>().CanBeParalised);
        if (type == 3)
        {
            Assert.Equal(0f, TankMove.S);
            Assert.Equal(0f, Mount("WeaponR1").ReloadTime);
        }
    }

    [Fact]
    public void SkillsAndUltimateRefuseUntilReadyAndTheBZRestoresTheTank()
    {
        Start(1, 1, false);
        // In the safe room f does nothing and an empty slot ignores its key; t gives no skill.
        Game.Run("tap f");
        Assert.Equal(0f, UltimateManager.CountDown);
        Game.Run("tap t");
        Assert.False(Money.IsActivated);
        Game.Run("tap 2");
        Assert.True(Slot(2).CanbeActive);
        // A slot counting down ignores its key.
        Game.Run("tap 1");
        float left = Slot(1).CountDown;
        Game.Run("tap 1");
        Assert.True(Slot(1).CountDown < left);

        // The start countdown of the combat room: f is refused and not kept for later.
        Game.Run("mouse 640 360");
        Game.Run("frames 5");
        Game.Run("click 0");
        Game.Run("frames 100");
        Game.Run("tap f");
        Game.Run("frames 150");
        Assert.True(UltimateManager.CanBeUltimate);
        Assert.Equal(0f, UltimateManager.CountDown);

        // A_1 is refused while the start shield (Charge3) is up, taken once it is down.
        PickUpSkill("A_1", 1);
        PickUpSkill("B_1", 20);
        PickUpSkill("B_1", 20);
        Charge skillShield = Find("Charge3").GetComponent<Charge>();
        Assert.False(skillShield.shutDown);
        Game.Run("tap 2");
        Assert.Equal("skill_no", Find("tank").GetComponent<AudioSource>().clip.name);
        Assert.Equal(4f, skillShield.Timer);

        // Two B_1 a second apart: the second BZ came during the first; when both have ended the tank
        // drives and fires at its own rates again, and the ultimate's BZ time is back to 7.5 s.
        Game.Run("tap 3");
        Assert.Equal(0f, TankMove.S);
        Game.Run("frames 50");
        Game.Run("tap 4");
        Game.Run("frames 200");
        Assert.Equal(100f, TankMove.S);
        Assert.Equal(0.08f, Mount("WeaponL1").Rate);
        Assert.Equal(2f, Mount("WeaponR1").ReloadTime);
        Assert.Equal(7.5f, UltimateManager.BZT);

        Assert.True(skillShield.shutDown);
        Assert.True(Slot(2).CanbeActive);
        Game.Run("tap 2");
        Assert.False(skillShield.shutDown);
        Assert.InRange(skillShield.Timer, 15f, 23f);
    }

    // ------------------------------------------------------------------ J14

    [Fact]
    public void HudTextFollowsThePlay()
    {
        Start(1, 1, false);
        string shown = Game.Run("show");
        Assert.Contains("gui: 4500 / 4500", shown);
        Assert.Contains("gui: $0", shown);
        Assert.DoesNotContain("gui: 8/8", shown);

        Game.Run("tap 1");
        shown = Game.Run("show");
        Assert.Contains("gui: 400 / 400", shown);
        Assert.Contains("gui: 54", shown);

        Game.Run("mouse 640 360");
        Game.Run("frames 5");
        Game.Run("click 0");
        Game.Run("frames 100");
        shown = Game.Run("show");
        Assert.Contains("gui: 8/8", shown);
        Assert.Contains("gui: 058.", shown);

        Game.Run("mouse 640 600");
        Game.Run("mousedown 1");
        Game.Run("frames 200");
        Game.Run("mouseup 1");
        Game.Run("tap f");
        shown = Game.Run("show");
        Assert.Contains("shots 40", shown);
        Assert.Contains("gui: 48", shown);
        Assert.Contains("gui: 80", shown);
        Assert.Contains("gui: 054.", shown);
    }

    [Fact]
    public void HudIconsCursorNeedleAndMusicFollowThePlay()
    {
        Start(1, 1, false);
        Image cursor = Find("Mouse_UI").GetComponent<Image>();
        AudioSource music = Find("MusicManager").GetComponent<AudioSource>();
        SpriteRenderer hint = Find("array").transform.FindChild("mouse").GetComponent<SpriteRenderer>();
        // The safe room: weapon and speed icons off, the life icon on, the menu cursor, no music; the first
        // stage's mouse hint shows until the mouse moves.
        Assert.False(Find("Speeder_").GetComponent<Image>().enabled);
        Assert.True(Find("Life_G (1)").GetComponent<Image>().enabled);
        Assert.Equal("UI3", cursor.sprite.name);
        Assert.False(music.isPlaying);
        Assert.True(hint.enabled);
        Assert.Equal(1f, hint.color.a);
        Game.Run("mouse 700 400");
        Game.Run("frames 1");
        Game.Run("mouse 640 360");
        Game.Run("frames 1");
        Assert.Equal(new Vector3(0f, 0f, 0f), cursor.transform.localPosition);
        Game.Run("frames 1");
        Assert.Equal(new Vector3(0f, 0f, 0f), cursor.transform.localPosition);
        Game.Run("frames 30");
        Assert.Equal(0f, hint.color.a);

        Game.Run("click 0");
        Game.Run("frames 250");
        Assert.True(Find("Speeder_").GetComponent<Image>().enabled);
        Assert.False(Find("Life_G (1)").GetComponent<Image>().enabled);
        Assert.Equal("UI2", cursor.sprite.name);
        Assert.Equal("BGM2", music.clip.name);
        Assert.True(music.isPlaying && music.volume > 0.9f);
        // The new-item icons blink, and hold still while paused.
        Image item = Find("Item_1_ (1)").GetComponent<Image>();
        float alpha = item.color.a;
        Game.Run("frames 1");
        Assert.NotEqual(alpha, item.color.a);
        PauseManager.Pause = true;
        Game.Run("frames 1");
        Assert.Equal(0f, item.color.a);
        Assert.Equal("UI3", cursor.sprite.name);
        PauseManager.Pause = false;

        // f: the ready icon goes, its pivot pulses, the music dips while the ultimate plays.
        Assert.True(Find("Ultimate_G_ (1)").GetComponent<Image>().enabled);
        Game.Run("tap f");
        Game.Run("frames 5");
        Assert.False(Find("Ultimate_G_ (1)").GetComponent<Image>().enabled);
        Assert.True(Scale("Ultimate_G_ (1)", "Pivot2") > 1f);
        Game.Run("frames 250");
        Assert.Equal(1f, Scale("Ultimate_G_ (1)", "Pivot2"));
        Assert.Equal(0.4f, music.volume, 2);
        // q switches the right cannon to its empty second mount: that icon pulses.
        Game.Run("tap q");
        Assert.True(Scale("W_L_G", "Pivot2") > 1f);
        // The speed needle rises while the tank drives.
        float rest = Find("Pointer").transform.localPosition.y;
        Game.Run("hold w");
        Game.Run("frames 40");
        Game.Run("release w");
        Assert.True(Find("Pointer").transform.localPosition.y > rest + 10f);
        Assert.Equal(16, Find("BulletBar").GetComponent<GUIBuNum>().BL1_Basic_Length);
    }

    [Fact]
    public void TutorialHintsShowOnceAndClearOnUse()
    {
        Start(1, 0, false);
        Assert.True(toturial.GUIswitch2);
        Assert.False(toturial.GUIswitch);
        Game.Run("tap 1");
        Assert.False(toturial.GUIswitch2);
        Game.Run("frames 10");
        Assert.False(toturial.GUIswitch2);

        Start(1, 1, true);
        Assert.True(toturial.GUIswitch);
        Assert.True(UltimateManager.UltimateTorturial);
        Game.Run("tap e");
        Assert.False(toturial.GUIswitch);
        Game.Run("tap f");
        Assert.False(UltimateManager.UltimateTorturial);
        Game.Run("frames 10");
        Assert.False(toturial.GUIswitch);
    }

    [Theory]
    [InlineData(3)]
    [InlineData(6)]
    public void MusicPicksTheStagesTrack(int stage)
    {
        Start(1, stage, true);
        musicManager music = Find("MusicManager").GetComponent<musicManager>();
        Assert.Equal(stage == 6 ? "BGM_Boss1" : music.BGM_A[0].name, music.GetComponent<AudioSource>().clip.name);
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(stage == 6, music.transform.FindChild("BossWarn").GetComponent<AudioSource>().isPlaying);
    }

    /// <summary>Tank type 3 turns in place; it drives onto the conveyor (left of the start) or towards the
    /// lower right, where the ice lies in room 1 and plain floor in room 0 (and a lamp in the corner), and then
    /// coasts.</summary>
    [Theory]
    [InlineData("belt")]
    [InlineData("ice")]
    [InlineData("plain")]
    public void FloorUnderTheTank(string floor)
    {
        Run.Play(3, 3, Run.IntoRun);
        MainManager main = Find("MainManager").GetComponent<MainManager>();
        // The draw that picks the first combat room of the stage.
        main.RoomA_[0] = main.RoomA_prefab[floor == "ice" ? 1 : 0];
        foreach (string line in new[] { "mouse 640 360", "frames 5", "click 0", "frames 60" }) Game.Run(line);
        Transform tank = Find("tank").transform;
        Game.Run(floor == "belt" ? "hold a" : "hold d");
        Game.Run(floor == "belt" ? "frames 51" : "frames 77");
        Game.Run("release a");
        Game.Run("release d");
        Game.Run("hold w");
        Game.Run("frames 100");
        Game.Run("release w");
        Vector3 at = tank.position;
        Game.Run("frames 100");
        Vector3 moved = tank.position - at;
        if (floor == "belt")
        {
            Assert.True(moved.y > 1.5f);
            // A belt turned a right angle in four steps (its angle reads 90.000015) pushes to the left.
            Quaternion step = Quaternion.Euler(0f, 0f, 22.5f);
            Object.Instantiate(Find("Belt"), tank.position, step * step * step * step);
            at = tank.position;
            Game.Run("frames 50");
            Assert.True(tank.position.x < at.x - 0.5f);
        }
        if (floor == "ice") Assert.True(moved.magnitude > 1.5f);
        if (floor == "plain")
        {
            Assert.True(moved.magnitude < 1f);
            // On to the lower right lamp, which blinks with the tank near, whatever its draw.
            alert lamp = Engine.Objects.Select(go => go.GetComponent<alert>()).First(a => a != null && a.transform.position.x > 0f && a.transform.position.y < 0f);
            lamp.IsOn = false;
            Game.Run("hold w");
            Game.Run("frames 60");
            Game.Run("release w");
            int lit = 0;
            for (int i = 0; i < 100; i++)
            {
                Game.Run("frames 1");
                if (lamp.GetComponent<MeshRenderer>().enabled) lit++;
            }
            Assert.InRange(lit, 1, 99);
        }
    }

    /// <summary>Room 2 has the fan, room 4 the decorations; every room has four lamps.</summary>
    [Theory]
    [InlineData(2)]
    [InlineData(4)]
    public void RoomFanDecorationsAndLamps(int room)
    {
        Run.Play(1, 3, Run.IntoRun);
        MainManager main = Find("MainManager").GetComponent<MainManager>();
        main.RoomA_[0] = main.RoomA_prefab[room];
        foreach (string line in new[] { "mouse 640 360", "frames 5", "click 0", "frames 60" }) Game.Run(line);
        alert[] lamps = Engine.Objects.Select(go => go.GetComponent<alert>()).Where(a => a != null).ToArray();
        var lit = new int[lamps.Length];
        for (int i = 0; i < 100; i++)
        {
            Game.Run("frames 1");
            for (int k = 0; k < lamps.Length; k++) if (lamps[k].GetComponent<MeshRenderer>().enabled) lit[k]++;
        }
        Assert.Equal(4, lamps.Length);
        for (int k = 0; k < lamps.Length; k++)
            Assert.Equal(lamps[k].IsOn, lit[k] > 0 && lit[k] < 100);

        if (room == 2)
        {
            // The fan's light blinks every 0.6 s while it waits 8 to 19 s to start spinning.
            GameObject fan = Engine.Objects.First(go => go.GetComponent<fan>() != null);
            MeshRenderer light = fan.transform.FindChild("Sphere").GetComponent<MeshRenderer>();
            bool on = light.enabled;
            Game.Run("frames 31");
            Assert.NotEqual(on, light.enabled);
            Assert.InRange(fan.GetComponent<fan>().Time1, 8f, 19f);
            Assert.False(fan.GetComponent<fan>().IsActive);
        }
        else
        {
            structure deco = Engine.Objects.First(go => go.GetComponent<structure>() != null).GetComponent<structure>();
            Assert.Equal(deco.IsOn, deco.GetComponent<SpriteRenderer>().sprite != null);
            Assert.Equal(deco.IsOn, deco.GetComponent<BoxCollider2D>().enabled);
            // The facility is kept (60 in 100) somewhere within 2.1 of its place, or removed.
            GameObject facility = Engine.Objects.FirstOrDefault(go => go.name == "facility");
            if (facility != null)
            {
                Vector3 off = facility.transform.position - new Vector3(2.5f, -2.5f, 0.3f);
                Assert.True(off.magnitude > 0f && Mathf.Abs(off.x) <= 2.1f && Mathf.Abs(off.y) <= 2.1f);
            }
        }
    }
}
