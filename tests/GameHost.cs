using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Loader;
using FootBallnN;
using FootBallnNHost;
using UnityEngine;

// Starts the host in-process as one player with a save folder of its own, and runs typed commands.
// The game server's address points at a loopback port where nothing answers, unless a test gives one.
static class GameHost
{
    public static string SaveDir;

    const BindingFlags Statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    // StaticnN's fields as a new process starts with them: read off a second, untouched load of the game.
    static readonly Dictionary<string, object> Fresh = new AssemblyLoadContext("fresh", true)
        .LoadFromAssemblyPath(typeof(StaticnN).Assembly.Location).GetType(typeof(StaticnN).FullName)
        .GetFields(Statics).ToDictionary(f => f.Name, f => f.GetValue(null));

    public static void Start(string name = "Tester", int serverPort = 0, string saveDir = null)
    {
        // The last player leaves as the game does (-23, the socket closes), so no thread of its client goes on.
        if (GnpgsnN.instancen != null && GnpgsnN.instancen.GetOnLinenN()) GnpgsnN.instancen.SendExitGameScnreenN();
        if (GnpgsnN.instancen != null) GnpgsnN.instancen.EXITFNROMGAMEN = true;
        GnpgsnN.instancen = null;
        // The game's shared state as a new process has it.
        foreach (FieldInfo f in typeof(StaticnN).GetFields(Statics))
            if (!f.IsInitOnly) f.SetValue(null, Fresh[f.Name] is Array a ? a.Clone() : Fresh[f.Name]);
        EngineLoop.Reset();
        SaveDir = saveDir ?? Path.Combine(Path.GetTempPath(), "footballn-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("FOOTBALL_SAVE_DIR", SaveDir);
        Environment.SetEnvironmentVariable("FOOTBALL_PLAYER_NAME", name);
        Environment.SetEnvironmentVariable("FOOTBALL_GAME_SERVER", "127.0.0.1");
        Environment.SetEnvironmentVariable("FOOTBALL_GAME_SERVER_PORT", (serverPort == 0 ? FreeUdpPort() : serverPort).ToString());
        Host.Start();
    }

    // A player's save folder holding these PlayerPrefs lines (and this cloud save), as the game writes them.
    public static string NewSave(string prefs = "", string cloud = null)
    {
        string dir = Path.Combine(Path.GetTempPath(), "footballn-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        if (prefs.Length > 0) File.WriteAllText(Path.Combine(dir, "PlayerPrefs.txt"), prefs);
        if (cloud != null) File.WriteAllText(Path.Combine(dir, "cloud.dat"), cloud);
        return dir;
    }

    // Each command as the host reads it from a line; gives back what they print.
    public static string Run(params string[] commands)
    {
        return string.Join("\n", commands.Select(Host.RunCommand).Where(o => o.Length > 0));
    }

    static int FreeUdpPort()
    {
        using (var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0))) return ((IPEndPoint)u.Client.LocalEndPoint).Port;
    }
}
