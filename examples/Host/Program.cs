// The host: plays Unity's part for Zombie Battle. It registers the scenes it can build, loads scene 0
// and runs the frame loop until the game quits.
//   client:  dotnet run --project examples/Host -- client [--prefs=<file>]   (console: ClientConsole.cs)
//   server:  dotnet run --project examples/Host -- server --battleId=... --port=27003 --matcherUri=http://127.0.0.1:8080/
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

internal static class Program
{
    private const float FrameTime = 1f / 30;

    private static int Main(string[] args)
    {
        // Unity's Mono parses and formats numbers with the invariant culture; the system language comes from the UI culture.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        switch (args.Length > 0 ? args[0] : string.Empty)
        {
            case "client":
                ClientScenes.Register(args);
                ClientConsole.Open();
                break;
            case "server":
                ServerScenes.Register(args);
                break;
            default:
                Console.Error.WriteLine("usage: Host client | server --name=value ...");
                return 2;
        }

        Application.LoadLevel(0);
        var clock = Stopwatch.StartNew();
        var last = 0.0;
        while (!Engine.QuitRequested)
        {
            var now = clock.Elapsed.TotalSeconds;
            Engine.Frame((float)(now - last));
            last = now;
            var rest = FrameTime - (clock.Elapsed.TotalSeconds - now);
            if (rest > 0)
            {
                Thread.Sleep(TimeSpan.FromSeconds(rest));
            }
        }

        return 0;
    }
}
