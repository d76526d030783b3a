// The start of the game: `dotnet run --project host [-- FILE] [--tank N] [--stage N]` loads Title and runs the
// commands read one a line from FILE or standard input, until `quit`, the end of the input or Application.Quit.
using System.IO;

static class Program
{
    static int Main(string[] args)
    {
        string file = null;
        int tank = 0, stage = 0;
        for (int i = 0; i < args.Length; i++)
        {
            if ((args[i] == "--tank" || args[i] == "--stage") && i + 1 < args.Length && int.TryParse(args[i + 1], out int n))
            {
                if (args[i] == "--tank") tank = n; else stage = n;
                i++;
            }
            else if (file == null && !args[i].StartsWith("--"))
            {
                file = args[i];
            }
            else
            {
                System.Console.Error.WriteLine("usage: host [FILE] [--tank N] [--stage N]");
                return 2;
            }
        }

        if (file != null && !File.Exists(file))
        {
            System.Console.Error.WriteLine("no such file: " + file);
            return 1;
        }
        TextReader input = file == null ? System.Console.In : new StreamReader(file);
        Game.New(tank, stage);
        string line;
        while (!Game.Done && (line = input.ReadLine()) != null)
            Game.Run(line);
        return 0;
    }
}
