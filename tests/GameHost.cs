using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using FootBallnN;
using FootBallnNHost;
using UnityEngine;

// Starts the host in-process as one player with a save folder of its own, and runs typed commands.
// The game server's address points at a loopback port where nothing answers, unless a test gives one.
static class GameHost
{
    public static string SaveDir;

    public static void Start(string name = "Tester", int serverPort = 0, string saveDir = null)
    {
        if (GnpgsnN.instancen != null) GnpgsnN.instancen.EXITFNROMGAMEN = true;
        GnpgsnN.instancen = null;
        EngineLoop.Reset();
        SaveDir = saveDir ?? Path.Combine(Path.GetTempPath(), "footballn-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("FOOTBALL_SAVE_DIR", SaveDir);
        Environment.SetEnvironmentVariable("FOOTBALL_PLAYER_NAME", name);
        Environment.SetEnvironmentVariable("FOOTBALL_GAME_SERVER", "127.0.0.1");
        Environment.SetEnvironmentVariable("FOOTBALL_GAME_SERVER_PORT", (serverPort == 0 ? FreeUdpPort() : serverPort).ToString());
        Host.Start();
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
