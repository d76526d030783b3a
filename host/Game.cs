// The host's game session: registers the scene builders, loads Title and runs the typed commands
// (frames, keys, mouse, uGUI button presses and scrollbars, show) against the engine stand-in.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Runs a game session driven by text commands, with no window. New clears the shared state,
/// registers the three scene builders and loads Title. Each later Run line goes through Command,
/// which turns it into input changes, engine steps, direct uGUI calls or a status dump. All output
/// goes through Print, which writes to Out and also to a buffer for the current call; New and Run
/// return that buffer through Flush, so the caller gets exactly the text that call produced. Frames
/// is the only place time advances, and it also reports stage changes and the first
/// Application.Quit.
/// </summary>
public static class Game
{
    /// <summary>Tank type and start stage for the Choose scene (0: leave the scene's default).</summary>
    public static int Tank, Stage;

    /// <summary>Where the output goes; the text of each command is also returned by Run.</summary>
    public static TextWriter Out = System.Console.Out;

    /// <summary>
    /// Set by the quit command and cleared by New; together with the engine's own quit flag it
    /// makes up Done.
    /// </summary>
    static bool quitCommand;
    /// <summary>
    /// Makes sure "Application.Quit" is printed only once per session, whether Frames or Button
    /// notices the quit first.
    /// </summary>
    static bool quitReported;
    /// <summary>
    /// The stage seen after the last step; after every frame it is compared with
    /// MainManager.CurrentStage so that "stage N" prints once per change.
    /// </summary>
    static float lastStage;
    /// <summary>
    /// The buffer for the current New or Run call; it is null between calls, and Print then writes
    /// only to Out.
    /// </summary>
    static StringBuilder captured;

    /// <summary>True after `quit` or once a script called Application.Quit.</summary>
    public static bool Done { get { return quitCommand || Engine.QuitRequested; } }

    public static string New(int tank = 0, int stage = 0)
    {
        // The buffer must exist before anything prints, so that the "scene Title" line from Load
        // is part of what New returns.
        captured = new StringBuilder();
        Tank = tank;
        Stage = stage;
        quitCommand = false;
        quitReported = false;
        // Shared statics are restored and the engine reset before any hook or scene is attached,
        // so the hooks and builders below go onto a freshly reset engine.
        Statics.Restore();
        Engine.Reset();
        Engine.Log = Print;
        Engine.SceneLoaded = name => Print("scene " + name);
        Engine.RegisterScene("Title", TitleScene.Build);
        Engine.RegisterScene("Choose", ChooseScene.Build);
        Engine.RegisterScene("GameOver", GameOverScene.Build);
        Engine.Load("Title");
        // Read after Title has loaded, so the first step does not report the starting stage as a
        // change.
        lastStage = MainManager.CurrentStage;
        return Flush();
    }

    /// <summary>Runs one command line and returns what it printed.</summary>
    public static string Run(string line)
    {
        // Each call gets a fresh buffer; Flush at the end returns it and drops it.
        captured = new StringBuilder();
        // Splits on single spaces and drops empty entries, so "frames   10" reads as two words;
        // tabs do not separate words.
        string[] words = line.Trim().Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        // A blank line, or one starting with "#", runs nothing and returns an empty string.
        if (words.Length == 0 || words[0].StartsWith("#")) return Flush();
        try
        {
            // The trimmed line is passed along so commands whose object name contains spaces can
            // cut that name out of the raw text.
            Command(words, line.Trim());
        }
        catch (System.FormatException)
        {
            // A missing or non-numeric argument, such as "frames" or "frames x", ends up here as
            // one "bad command" line and the session carries on.
            Print("bad command: " + line.Trim());
        }
        catch (System.IndexOutOfRangeException)
        {
            Print("bad command: " + line.Trim());
        }
        return Flush();
    }

    static void Command(string[] words, string line)
    {
        switch (words[0])
        {
            // "frames N" steps the engine N times; a count of zero or less steps nothing.
            case "frames":
                Frames(int.Parse(words[1]));
                break;
            case "hold":
                Input.SetKey(words[1], true);
                break;
            case "release":
                Input.SetKey(words[1], false);
                break;
            // A tap holds the key for one full frame and releases it for the next, so a script
            // sees the key down on one step and up on the following one; two frames pass in all.
            case "tap":
                Input.SetKey(words[1], true);
                Frames(1);
                Input.SetKey(words[1], false);
                Frames(1);
                break;
            case "mouse":
                // Both coordinates are parsed with the invariant culture, and z stays 0.
                Input.SetMousePosition(new Vector3(Number(words[1]), Number(words[2]), 0f));
                break;
            case "mousedown":
                Input.SetMouseButton(int.Parse(words[1]), true);
                break;
            case "mouseup":
                Input.SetMouseButton(int.Parse(words[1]), false);
                break;
            // Works like tap, but for a mouse button index: press, one frame, release, one frame.
            case "click":
                Input.SetMouseButton(int.Parse(words[1]), true);
                Frames(1);
                Input.SetMouseButton(int.Parse(words[1]), false);
                Frames(1);
                break;
            case "button":
                // The last word is the method name, and everything between the command and that
                // word is the object name.
                Button(ObjectName(words, line), words[words.Length - 1]);
                break;
            case "scroll":
                Scroll(ObjectName(words, line), Number(words[words.Length - 1]));
                break;
            case "show":
                Show();
                break;
            case "quit":
                quitCommand = true;
                break;
            default:
                Print("unknown command: " + line);
                break;
        }
    }

    /// <summary>OBJECT in "command OBJECT WORD": the object's name may hold spaces ("Hive2 (1)"), the last word
    /// is the method or value.</summary>
    static string ObjectName(string[] words, string line)
    {
        // With fewer than three words there is no separate object name and last word; the
        // FormatException becomes "bad command" in Run.
        if (words.Length < 3) throw new System.FormatException();
        // Cuts from the end of the command word to the last space, then trims. For "button Hive2
        // (1) Click" the command is 6 characters long and the last space is at index 16, so
        // Substring(6, 10) gives " Hive2 (1)" and Trim leaves "Hive2 (1)".
        return line.Substring(words[0].Length, line.LastIndexOf(' ') - words[0].Length).Trim();
    }

    static float Number(string text)
    {
        // Uses the invariant culture, so "0.5" parses the same whatever the machine's locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Frames(int count)
    {
        // Stepping stops as soon as a script has asked to quit, so "frames 1000" after a quit does
        // no further work.
        for (int i = 0; i < count && !Engine.QuitRequested; i++)
        {
            Engine.Step();
            // Checked after every step, so a stage that changes and then changes back within one
            // frames command is printed both times.
            if (MainManager.CurrentStage != lastStage)
            {
                lastStage = MainManager.CurrentStage;
                Print("stage " + Text(lastStage));
            }
        }
        // Printed once even if the quit shows up over several commands; quitReported is cleared
        // only by New.
        if (Engine.QuitRequested && !quitReported)
        {
            quitReported = true;
            Print("Application.Quit");
        }
    }

    /// <summary>The named object, active or not.</summary>
    static GameObject Named(string name)
    {
        // GameObject.Find sees only active objects, so the fallback scans every engine object and
        // takes the first whose name matches exactly, which also finds inactive ones.
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            foreach (GameObject go in Engine.Objects)
                if (go.name == name) { target = go; break; }
        }
        return target;
    }

    /// <summary>A uGUI scrollbar's handle dragged to a value from 0 to 1.</summary>
    static void Scroll(string name, float value)
    {
        GameObject target = Named(name);
        UnityEngine.UI.Scrollbar bar = target == null ? null : target.GetComponent<UnityEngine.UI.Scrollbar>();
        if (bar == null)
        {
            Print("scroll: no object " + name + " with a Scrollbar");
            return;
        }
        // The value is assigned as given; no range check is made here.
        bar.value = value;
    }

    /// <summary>A uGUI button press: calls the public method on the named object's scripts.</summary>
    static void Button(string name, string method)
    {
        GameObject target = Named(name);
        if (target == null)
        {
            Print("button: no object " + name);
            return;
        }
        bool called = false;
        // Every script on the object that has the method is called, in component order, so two
        // scripts with the same method name both run.
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
        {
            // Only a public, parameterless instance method matches; static methods and overloads
            // that take parameters are ignored.
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null, System.Type.EmptyTypes, null);
            if (m == null) continue;
            called = true;
            try
            {
                m.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown inside the called method is printed with its type, message,
                // script and method, and the loop moves on to the next script.
                System.Exception inner = e.InnerException ?? e;
                Print(inner.GetType().Name + ": " + inner.Message + " (" + script.GetType().Name + "." + method + ")");
            }
        }
        // Printed only when no script had the method; a method that threw still counts as called.
        if (!called) Print("button: " + name + " has no public " + method + "()");
        // A button handler can call Application.Quit without any frame passing, so the quit is
        // reported here as well as in Frames.
        if (Engine.QuitRequested && !quitReported)
        {
            quitReported = true;
            Print("Application.Quit");
        }
    }

    static void Show()
    {
        // Fields are separated by two spaces, and numbers go through Text so floats always print
        // with a dot.
        Print("scene " + Engine.SceneName + "  stage " + Text(MainManager.CurrentStage));
        // The tank lines appear only when an object named "tank" is found and it carries TankMove.
        GameObject tank = GameObject.Find("tank");
        TankMove move = tank == null ? null : tank.GetComponent<TankMove>();
        if (move != null)
            Print("tank life " + Text(move.Life) + "/" + Text(TankMove.LifeLimit) + "  money " + Text(move.Money));
        if (move != null)
            Print("tank at " + Text(Round(tank.transform.position.x)) + " " + Text(Round(tank.transform.position.y))
                + "  heading " + Text(Round(tank.transform.eulerAngles.z)) + "  speed " + Text(Round(tank.GetComponent<Rigidbody2D>().velocity.magnitude))
                + "  type " + Text(TankManager.TankType) + "  mass " + Text(tank.GetComponent<Rigidbody2D>().mass) + "  power " + Text(move.Speed) + "  turn " + Text(move.RoatateSpeed));
        foreach (GameObject go in Engine.Objects)
        {
            // Inactive objects are skipped, and a disabled Charge is not listed either.
            if (!go.activeInHierarchy) continue;
            Charge shield = go.GetComponent<Charge>();
            if (shield != null && shield.enabled)
                Print("shield " + go.name + " " + Text(shield.Life) + "/" + Text(shield.LifeLimit));
        }
        // Each of the four weapon mounts is looked up by name; a mount that is missing or has no
        // Weapon prints nothing.
        foreach (string name in new[] { "WeaponL1", "WeaponL2", "WeaponR1", "WeaponR2" })
        {
            GameObject go = GameObject.Find(name);
            Weapon weapon = go == null ? null : go.GetComponent<Weapon>();
            if (weapon != null)
                Print("ammo " + name + " " + weapon.WeaponType + " " + Text(weapon.N) + " + " + Text(weapon.HN));
        }
        Projectiles();
        // The cargo slots (weapon crates picked up) and the skill slots with their cooldowns; "-" is empty.
        var cargoSlots = new List<string>();
        var skillSlots = new List<string>();
        // Slots 1 to 5. A slot whose object or component is missing is left out of the list; only
        // an empty type shows as "-".
        for (int i = 1; i <= 5; i++)
        {
            GameObject cargo = GameObject.Find("Cargo" + i), skill = GameObject.Find("skill" + i);
            GUIbattery slot = cargo == null ? null : cargo.GetComponent<GUIbattery>();
            GUIskill held = skill == null ? null : skill.GetComponent<GUIskill>();
            if (slot != null) cargoSlots.Add(string.IsNullOrEmpty(slot.type) ? "-" : slot.type);
            if (held != null) skillSlots.Add(string.IsNullOrEmpty(held.SkillType) ? "-" : held.SkillType + " " + held.Num + "s");
        }
        if (cargoSlots.Count > 0) Print("cargo slots: " + string.Join(", ", cargoSlots));
        if (skillSlots.Count > 0) Print("skill slots: " + string.Join(", ", skillSlots));
        // GUImain turns the money red while a purchase is refused; GUI_RS brings a hovered label to the front.
        if (GUImain.NotEnough) Print("money shown red: not enough");
        var lit = new List<string>();
        foreach (GameObject go in Engine.Objects)
            if (go.activeInHierarchy && go.GetComponent<GUI_RS>() != null && go.transform.localPosition.z < 0f)
                lit.Add(go.transform.parent == null ? go.name : go.transform.parent.name + "/" + go.name);
        if (lit.Count > 0) Print("highlighted: " + string.Join(", ", lit));
        Print("kills " + Text(GameOver.EnemyKill) + "  shots " + Text(GameOver.BulletShot) + "  hits " + Text(GameOver.EnemyShot)
            + "  money got " + Text(GameOver.MoneyGet));
        // Sorted by name, so the output order does not depend on the engine's object order; for
        // example, two enemies named X and one named Y print "enemies 3: X x2, Y x1".
        var counts = new SortedDictionary<string, int>();
        int alive = 0;
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy"))
        {
            counts.TryGetValue(enemy.name, out int n);
            counts[enemy.name] = n + 1;
            alive++;
        }
        var list = new List<string>();
        foreach (var pair in counts) list.Add(pair.Key + " x" + pair.Value);
        Print("enemies " + alive + (alive > 0 ? ": " + string.Join(", ", list) : ""));
        var drones = new List<string>();
        foreach (GameObject drone in GameObject.FindGameObjectsWithTag("probe"))
            if (drone.transform.parent == null) drones.Add(drone.name);
        Print("drones " + drones.Count + " (probeNum " + TankMove.probeNum + ")" + (drones.Count > 0 ? ": " + string.Join(", ", drones) : ""));
        foreach (string text in GUI.DrawnText) Print("gui: " + text);
        foreach (GameObject go in Engine.Objects)
        {
            UnityEngine.UI.Scrollbar bar = go.GetComponent<UnityEngine.UI.Scrollbar>();
            if (go.activeInHierarchy && bar != null) Print("scrollbar " + go.name + ": " + Text(bar.value));
        }
        foreach (GameObject go in Engine.Objects)
        {
            if (!go.activeInHierarchy) continue;
            TextMesh mesh = go.GetComponent<TextMesh>();
            // Every active object with a TextMesh prints its current text, in engine object order.
            if (mesh != null) Print("text " + go.name + ": " + mesh.text);
        }
    }

    /// <summary>The player's shots in the scene (bullets, flames, rocket launchers and strikes, mines, blasts), by
    /// prefab, with where the first three are.</summary>
    static void Projectiles()
    {
        var found = new SortedDictionary<string, List<Vector3>>();
        foreach (GameObject go in Engine.Objects)
        {
            // Only active top-level objects count, so a part nested inside another object is never
            // listed as a shot of its own.
            if (!go.activeInHierarchy || go.transform.parent != null) continue;
            if (go.GetComponent<Bullet>() == null && go.GetComponent<MillsileLauncher>() == null && go.GetComponent<MIssileTarget>() == null
                && go.GetComponent<missile>() == null && go.GetComponent<mineSpawner>() == null && go.GetComponent<mine>() == null
                && go.GetComponent<Explosion>() == null) continue;
            // "(Clone)" is removed from instance names so every copy is grouped under its prefab's
            // name.
            string name = go.name.Replace("(Clone)", "");
            if (!found.TryGetValue(name, out List<Vector3> at)) found[name] = at = new List<Vector3>();
            at.Add(go.transform.position);
        }
        var parts = new List<string>();
        foreach (var pair in found)
        {
            var places = new List<string>();
            // Positions are listed for at most the first three of each group, in engine object
            // order, while the count covers all of them; five BulletMG copies print "BulletMG x5
            // [x,y x,y x,y]".
            for (int i = 0; i < pair.Value.Count && i < 3; i++)
                places.Add(Text(Round(pair.Value[i].x)) + "," + Text(Round(pair.Value[i].y)));
            parts.Add(pair.Key + " x" + pair.Value.Count + " [" + string.Join(" ", places) + "]");
        }
        // Prints "none" when no shot is out.
        Print("shots out " + (parts.Count == 0 ? "none" : string.Join("; ", parts)));
    }

    static float Round(float value)
    {
        // Rounds to two decimals via double, so 1.23456 prints as 1.23.
        return (float)System.Math.Round(value, 2);
    }

    static string Text(float value)
    {
        // Invariant culture, so a float always prints with "." as the decimal separator and no
        // grouping.
        return value.ToString(CultureInfo.InvariantCulture);
    }

    static void Print(string text)
    {
        // captured is null between calls, and output then goes only to Out.
        captured?.AppendLine(text);
        Out.WriteLine(text);
    }

    static string Flush()
    {
        // After Flush there is no buffer until the next New or Run creates one.
        string text = captured.ToString();
        captured = null;
        return text;
    }
}
