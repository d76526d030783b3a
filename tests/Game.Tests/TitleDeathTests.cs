/*
 * Drives the game through scripted input strings and checks the title menu, the fade into a run,
 * the death-to-results sequence and the reset that a new run needs. Each test starts from
 * Run.Play, then steps frames with Game.Run and reads static state, scene names and printed text.
 * Static counters and flags such as GameOver's tallies, DeadManager.IsDead and the shop prices
 * outlive a scene change, so several tests check that Home and a fresh start clear them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleDeathTests
{
    /// <summary>From the title into the stage-1 combat room, firing at the enemies on the right for a while.</summary>
    static readonly string[] IntoCombat = Run.IntoRun.Concat(new[] {
        "mouse 640 360", "frames 5", "click 0", "frames 120", "mouse 820 446", "mousedown 0", "frames 120", "mouseup 0" }).ToArray();

    /// <summary>
    /// Looks the path up under the object named Canvas and returns its Image, so the path must
    /// match the child names exactly.
    /// </summary>
    static Image Panel(string path) { return GameObject.Find("Canvas").transform.FindChild(path).GetComponent<Image>(); }

    [Fact]
    public void TitleButtonsSpinAndZoomTheMenuPanelsMoveAndFadeAndQuitEnds()
    {
        Run.Play(0, 0, "frames 1", "mouse 640 504", "frames 5");
        // Five frames of hovering at this point leave the Start pivot at 345 degrees on z.
        Assert.Equal(345f, GameObject.Find("Start").transform.FindChild("pivot").eulerAngles.z, 2);

        // The settings button zooms its pivot on a click and Recover puts it back after 1 s.
        Transform setPivot = GameObject.Find("Setting").transform.FindChild("pivot");
        Game.Run("mouse 640 216");
        Game.Run("click 0");
        Game.Run("frames 5");
        Assert.True(setPivot.localScale.x > 2f);
        Game.Run("frames 60");
        // Sixty more frames pass the 1 s Recover delay, so the scale is back at exactly 1, with no
        // setting toggled and no scene change.
        Assert.Equal(1f, setPivot.localScale.x);
        Assert.False(Title.IsSet);
        Assert.Equal("Title", Engine.SceneName);

        Game.Run("button Canvas Help");
        Game.Run("frames 25");
        // Twenty-five frames are enough for the help panel to slide to 0 and reach full alpha
        // while BG fades out; cancelling reverses both.
        Assert.Equal(0f, Panel("Pause/Help_").transform.localPosition.y);
        Assert.Equal(1f, Panel("Pause/Help_").color.a, 3);
        Assert.Equal(0f, Panel("BG").color.a, 3);
        Game.Run("button Canvas Help_Cancle");
        Game.Run("frames 25");
        Assert.Equal(3000f, Panel("Pause/Help_").transform.localPosition.y);
        Assert.Equal(1f, Panel("BG").color.a, 3);

        // The settings panel: the scrollbars feed SoundValue/LightValue; Data() puts the stored values back.
        Game.Run("button Canvas Set");
        Game.Run("frames 25");
        Assert.Equal(0f, Panel("Pause/Set_ ").transform.localPosition.y);
        Game.Run("scroll Scrollbar1 0.3");
        Game.Run("scroll Scrollbar2 0.6");
        Game.Run("frames 1");
        Assert.Equal(0.3f, Setting_manager.SoundValue);
        Assert.Equal(0.6f, Setting_manager.LightValue);
        Game.Run("scroll Scrollbar1 0.9");
        // The button output and the show output are joined so the restored 0.3 is found in either,
        // even though the scrollbar was just moved to 0.9.
        Assert.Contains("scrollbar Scrollbar1: 0.3", Game.Run("button Canvas Data") + Game.Run("show"));
        Game.Run("button Canvas Set_Cancle");
        Game.Run("frames 25");
        Assert.Equal(3000f, Panel("Pause/Set_ ").transform.localPosition.y);

        Game.Run("button Canvas Start_M");
        Game.Run("frames 25");
        Assert.Equal(0f, Panel("Start_M_").transform.localPosition.y);
        Assert.Equal(1f, Panel("Start_M_").color.a, 3);

        // The quit button reports the quit call in its printed text and marks the game done.
        Assert.Contains("Application.Quit", Game.Run("button Canvas Quit"));
        Assert.True(Game.Done);
    }

    [Fact]
    public void MenuStartFadesAndLoadsChooseWhenTheFadePassesFull()
    {
        // Sixty frames after the click the scene is still Title and BG2 still reads alpha 0, so
        // the load must come in the next 60 frames.
        Run.Play(0, 0, "frames 30", "button Canvas OnClick_Start", "frames 60");
        Assert.Equal("Title", Engine.SceneName);
        Assert.Equal(0f, Panel("BG2").color.a, 3);

        // The fade steps 0.01 a frame and passes 1 without landing on it; TitleStart's >= 1 loads Choose.
        string printed = Game.Run("frames 60");
        Assert.Contains("scene Choose", printed);
        Assert.NotEqual(1f, BG.AlphaValue);
        Assert.NotNull(GameObject.Find("tank"));
    }

    [Fact]
    public void DeathShowsTheResultsAndHomeStartsACleanRun()
    {
        Run.Play(2, 1, IntoCombat);
        GameObject tank = GameObject.Find("tank");
        Transform left = tank.transform.FindChild("batteryL/canonleft");

        // What an enemy hit does (Life = Life - da) taken below zero: TankMove invokes Die, DeadManager runs the sequence.
        tank.GetComponent<TankMove>().Life = -1f;
        Game.Run("frames 30");
        Assert.True(DeadManager.IsDead);
        Assert.False(left.GetComponent<GrooveSwitchLeft>().enabled);
        Assert.False(left.FindChild("WeaponL1").GetComponent<Weapon>().enabled);
        Game.Run("frames 48");
        Assert.False(tank.activeSelf);
        // The tank is deactivated rather than destroyed, so Find still returns it.
        Assert.NotNull(GameObject.Find("tank"));
        Assert.True(BG.black);
        bool hudOff = false;
        // The HUD is polled on each frame while the scene is still Choose, for at most 10 frames,
        // because the scene switches to GameOver soon after and a single check could miss the
        // frame where GUImain is disabled.
        for (int i = 0; i < 10 && Engine.SceneName == "Choose"; i++)
        {
            hudOff |= !GameObject.Find("Canvas").GetComponent<GUImain>().enabled;
            Game.Run("frames 1");
        }
        Assert.True(hudOff);

        string results = Game.Run("frames 1") + Game.Run("show");
        Assert.Equal("GameOver", Engine.SceneName);
        float kills = GameOver.EnemyKill, shots = GameOver.BulletShot, hits = GameOver.EnemyShot;
        Assert.True(kills > 0 && shots > 0 && hits > 0);
        Assert.Contains("text EnK: " + kills, results);
        Assert.Contains("text MoG: 0", results);
        // The accuracy is cut, not rounded, to two decimals: 37 hits from 120 shots gives 3083.33,
        // then int 3083, then 30.83.
        Assert.Contains("text Acc: " + (int)(hits / shots * 10000f) / 100f + "%", results);
        Assert.False(DeadManager.IsDead);

        string home = Game.Run("button GameOver Home") + Game.Run("frames 3");
        Assert.Contains("scene Title", home);
        // Home must zero all four counters, or the next results screen would add to this run's
        // figures.
        Assert.Equal(0f, GameOver.EnemyKill + GameOver.BulletShot + GameOver.EnemyShot + GameOver.MoneyGet);
        Assert.DoesNotContain(Engine.Objects, go => go.GetComponent<GameOver>() != null);

        foreach (string line in Run.IntoRun) Game.Run(line);
        Assert.Equal("Choose", Engine.SceneName);
        // The new run has exactly one GameOver object, so none is left over from the run before
        // and none is duplicated.
        Assert.Single(Engine.Objects, go => go.GetComponent<GameOver>() != null);
        Assert.Equal(TankMove.LifeLimit, GameObject.Find("tank").GetComponent<TankMove>().Life);
        Assert.True(GameObject.Find("tank").activeSelf);
        Assert.False(DeadManager.IsDead);
    }

    [Fact]
    public void ANewRunFromTheTitleKeepsNoneOfTheLastRunsAccuracyCountdownHiveResourceOrPrices()
    {
        // Run 1 buys a weapon upgrade (the next ones cost double), then dies in the stage-1 combat room with hits
        // scored and seconds left on the room's countdown.
        Run.Play(2, 1, Run.IntoRun);
        // Money is set to 10 just before the two clicks that buy the upgrade.
        GameObject.Find("tank").GetComponent<TankMove>().Money = 10f;
        foreach (string line in new[] { "mouse 1024 240", "frames 2", "click 0", "frames 60", "mouse 760 336", "frames 5", "click 0", "frames 40" })
            Game.Run(line);
        Assert.Equal("$40", Run.Label("UL1AtextM"));
        foreach (string line in new[] { "mouse 640 100", "tap escape", "frames 60" }) Game.Run(line);
        // Only the combat steps of IntoCombat are replayed, since the run has already been
        // entered.
        foreach (string line in IntoCombat.Skip(Run.IntoRun.Length)) Game.Run(line);
        GameObject.Find("tank").GetComponent<TankMove>().Life = -1f;
        // This run scored hits, so its accuracy is above 0%.
        Assert.DoesNotContain("text Acc: 0%", Game.Run("frames 150") + Game.Run("show"));
        Game.Run("button GameOver Home");
        Game.Run("frames 3");

        // Run 2: no leftover seconds paid out in its first safe room, the prices of a first run (its own drone
        // counted once), and with no shot the results show 0%.
        foreach (string line in Run.IntoRun) Game.Run(line);
        Game.Run("frames 100");
        // After 100 frames in the safe room Money is still 0, so no countdown seconds from run 1
        // were paid out.
        Assert.Equal(0f, GameObject.Find("tank").GetComponent<TankMove>().Money);
        Assert.Equal(2, TankMove.probeNum);
        Assert.Equal("$\r\n15", Run.Label("shop (1)"));
        Assert.Equal("$20", Run.Label("UL1AtextM"));
        Assert.Equal("$10", Run.Label("UR1BtextM"));
        GameObject.Find("tank").GetComponent<TankMove>().Life = -1f;
        string results = Game.Run("frames 150") + Game.Run("show");
        Assert.Contains("text MoG: 0", results);
        Assert.Contains("text Acc: 0%", results);
        Game.Run("button GameOver Home");
        Game.Run("frames 3");

        // Run 3 from the tutorial: its stands at a first run's prices, its 1-0 hive idle.
        Game.Stage = 0;
        foreach (string line in Run.IntoRun) Game.Run(line);
        Assert.Equal("$\r\n0", Run.Label("shop2 life"));
        Assert.Equal("$\r\n15", Run.Label("shop (1)"));
        string room = Game.Run("hold w") + Game.Run("frames 12") + Game.Run("release w") + Game.Run("frames 100")
            + Game.Run("tap space") + Game.Run("frames 400") + Game.Run("show");
        // The room output must list a single HiveSmall clone after about 500 frames of play.
        Assert.Contains("enemies 1: HiveSmall(Clone) x1", room);
    }

    [Fact]
    public void AccuracyKeepsTwoDecimalsAndNoShotsShowZero()
    {
        // No shot is fired in this run, so the zero-shot case must print 0%.
        Run.Play(0, 2, Run.IntoRun);
        GameObject.Find("tank").GetComponent<TankMove>().Life = -1f;
        Assert.Contains("text Acc: 0%", Game.Run("frames 150") + Game.Run("show"));

        // The counters are set directly, and one frame later the text is rebuilt from them: 37 /
        // 120 prints 30.83%.
        GameOver.EnemyShot = 37;
        GameOver.BulletShot = 120;
        Assert.Contains("text Acc: 30.83%", Game.Run("frames 1") + Game.Run("show"));
    }
}
