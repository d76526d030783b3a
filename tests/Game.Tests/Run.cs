// Drives the game through the host as a user would: a new session, then commands.
using System.IO;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Run
{
    /// <summary>A new game (tank type and start stage as the host's options), then the commands; what was printed.</summary>
    public static string Play(int tank, int stage, params string[] commands)
    {
        Game.Out = TextWriter.Null;
        var printed = new StringBuilder(Game.New(tank, stage));
        foreach (string line in commands) printed.Append(Game.Run(line));
        return printed.ToString();
    }

    /// <summary>The text of the named object's TextMesh (a stand's price, a panel's label).</summary>
    public static string Label(string name) { return UnityEngine.GameObject.Find(name).GetComponent<UnityEngine.TextMesh>().text; }

    /// <summary>From the title into the run: the start button clicked and the fade waited out.</summary>
    public static readonly string[] IntoRun = { "frames 1", "mouse 640 504", "frames 5", "click 0", "frames 600" };
}
