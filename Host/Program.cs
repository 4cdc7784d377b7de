// The start: the Unity player's part and no more. It makes what the game's first scene holds (the
// _GameRoot object with GameRoot), runs the frame loop and reads typed commands from standard input or
// from a file given as argument:
//   frames N | click PATH | type PATH TEXT | key NAME [N] | tree [PATH] | lua CHUNK | quit
// Usage: Host [--data DIR] [--assets DIR] [--server PORT] [--update PORT] [COMMAND_FILE]
//   --data: the player's data folder (Application.persistentDataPath is DIR/persistent);
//   --server: writes the game's pre_config.cf for the server stand-in on 127.0.0.1:PORT;
//   --update: and for the update server (an HTTP folder) on 127.0.0.1:PORT, without which the update fails;
//   --assets: Application.streamingAssetsPath, by default the repository's Game/data.
using System;
using System.IO;
using System.Text;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string data = Path.Combine(Directory.GetCurrentDirectory(), "data");
        string assets = null;
        string script = null;
        int server = 0;
        int update = 0;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
            else if (args[i] == "--assets" && i + 1 < args.Length) assets = args[++i];
            else if (args[i] == "--server" && i + 1 < args.Length) server = int.Parse(args[++i]);
            else if (args[i] == "--update" && i + 1 < args.Length) update = int.Parse(args[++i]);
            else script = args[i];
        }
        Console.OutputEncoding = new UTF8Encoding(false);
        var host = new HostSession(data, assets ?? HostSession.FindAssets()) { RealTime = true };
        if (server > 0) host.WritePreConfig(server, update);
        host.Start();
        using (TextReader input = script != null ? File.OpenText(script) : Console.In)
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (!host.Run(line, Console.Out)) break;
            }
        }
        host.Quit();
        // The player's process ends at quit, whatever threads the game left running (its connections).
        Console.Out.Flush();
        Environment.Exit(0);
        return 0;
    }
}
