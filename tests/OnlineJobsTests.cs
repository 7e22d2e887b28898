using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using FootBallnN;
using GameServer;
using UnityEngine;
using Xunit;

// The online jobs, with the game server's stand-in on a free loopback port. GnpgsnN and StaticnN are one
// per process: this process holds one player (GameHost); a second one is the host program in a process of
// its own (Player), or, where only its packets matter, a socket speaking as ClientnUNDP does (Udp).
[Collection("Engine")]
public class OnlineJobsTests : IDisposable
{
    // The move stick pushed to one side for a second: both players run toward the side line at negative x,
    // away from the bots (Bob's camera looks from the other end).
    const string Stick = "touch 173 173 began|wait 0.1|touch {0} 173 moved|wait 1|touch {0} 173 ended";
    readonly GameUdpServer server = new GameUdpServer(0);
    readonly List<IDisposable> others = new List<IDisposable>();

    public OnlineJobsTests()
    {
        server.Start();
    }

    public void Dispose()
    {
        others.ForEach(o => o.Dispose());
        if (GnpgsnN.instancen != null) GnpgsnN.instancen.EXITFNROMGAMEN = true;
        server.Stop();
    }

    [Fact]
    public void SignInFindsTheServerAndWithoutOneTheServerMissingPanelShows()
    {
        string lobby = Lobby("Alice");
        Assert.Contains("TextCountGamenrInGamenN \"Players in game: 1\"", lobby);
        Assert.Equal("BtnOnlineN [button]", Line(lobby, "BtnOnlineN"));

        GameHost.Start("Carol", 0, Save());
        string none = GameHost.Run("click ChooseLangnN.ChooseLangnN1", "wait 2", "click MenuMainN.ChooseOnlinenN", "click LobbyButtonN.inviten", "show");
        Assert.Equal("BtnOnlineN [button] [not interactable]", Line(none, "BtnOnlineN"));
        Assert.Contains("\nNPanelNotInetnN\n", none);
        Assert.Contains("TextInetNotn \"" + StaticnN.GetSenrveIsMissingnN() + "\"", none);
    }

    [Fact]
    public void RandomMatchThePlayersSeeEachOthersMovesAtOnePlace()
    {
        Player alice = Other("Alice");
        Lobby("Bob");
        alice.Run("click MenuMainN.ChooseOnlinenN", "click LobbyButtonN.findgamen");   // waits first: the host
        GameHost.Run("click MenuMainN.ChooseOnlinenN", "click LobbyButtonN.findgamen");
        string bob = Until(() => GameHost.Run("wait 0.5", "show"), "score 0 : 0", 30); // after the countdown
        Assert.Contains("textn1 \"pingmin; ", bob);
        Assert.Contains("score 0 : 0", alice.Run("show"));

        // Bob's stick moves Bob (player 1), Alice's moves Alice; once stopped, both screens show each at one place.
        GameHost.Run(string.Format(Stick, 320).Split('|'));
        alice.Run(string.Format(Stick, 30).Split('|'));
        bob = GameHost.Run("wait 1", "show");
        string host = alice.Run("show");
        for (int n = 0; n < 2; n++)
        {
            Assert.True(Math.Abs(At(bob, n).x + 5) > 2, bob);
            Assert.True((At(bob, n) - At(host, n)).magnitude < 0.6f, bob + "\n" + host);
        }
    }

    [Fact]
    public void InvitedFriendJoinsChatsLeavesAndPlaysTheOwnersMatch()
    {
        Player alice = Other("Alice");
        Lobby("Bob");
        Assert.Contains("Namen \"Bob\"", alice.Run("click MenuMainN.ChooseOnlinenN", "click LobbyButtonN.inviten", "wait 1", "show"));
        Join(alice);
        GameHost.Run("type LobbyButtonN.ChatMessagenN hello Alice", "click LobbyButtonN.SendChatMessagenN", "wait 0.5");
        Assert.Contains("ChatMessagenN; hello Alice", alice.Log);

        GameHost.Run("click LobbyButtonN.exitfnromnroomn", "wait 0.5");
        Assert.DoesNotContain("TextNamesn[0] \"Bob\"", alice.Run("wait 0.5", "show"));
        Assert.Contains("ExitFnromLobbyNamen; Bob", alice.Log);

        // The owner on reds: team 1 in both lobbies and in the match, where Bob (index 0) hosts.
        alice.Run("click LobbyButtonN.inviten", "wait 1");
        Join(alice, true);
        alice.Run("click LobbyButtonN.GameFnriendBeginN");
        Until(() => GameHost.Run("wait 0.5", "show"), "score 0 : 0", 30);
        Until(() => alice.Run("wait 0.5", "show"), "score 0 : 0", 10);
        Assert.Equal(0, GnpgsnN.instancen.ItMynN());
        Assert.Contains("player 1 team 1", GameHost.Run("show"));
        GameHost.Run(string.Format(Stick, 320).Split('|'));
        alice.Run(string.Format(Stick, 30).Split('|'));
        string bob = GameHost.Run("wait 1", "show"), owner = alice.Run("show");
        for (int n = 0; n < 2; n++)
            Assert.True(Math.Abs(At(bob, n).x + 5) > 2 && (At(bob, n) - At(owner, n)).magnitude < 0.6f, bob + "\n" + owner);
    }

    [Fact]
    public void APlayerNotHeardFor10sIsForgottenAndMatchesNoOne()
    {
        Waiter("Alice");                                              // presses championship, then quits
        Assert.Contains("Namen \"Alice\"", Lobby("Bob") + GameHost.Run("click MenuMainN.ChooseOnlinenN", "click LobbyButtonN.inviten", "wait 1", "show"));
        Until(() => GameHost.Run("wait 0.5", "show"), "Players in game: 1", 15);
        Assert.DoesNotContain("Alice", GameHost.Run("click LobbyButtonN.inviten", "wait 1", "show"));
        Assert.Equal("LobbynN offline", Scene("click LobbyButtonN.findgamen", "wait 2"));
    }

    [Fact]
    public void ThirdOnlineWinUnlocksTheMinion()
    {
        Player alice = Other("Alice");
        Lobby("Bob", "CountOnlineWinsnN 2");
        alice.Run("click MenuMainN.ChooseOnlinenN", "click LobbyButtonN.findgamen");
        GameHost.Run("click MenuMainN.ChooseOnlinenN", "click LobbyButtonN.findgamen");
        Until(() => GameHost.Run("wait 0.5", "show"), "pingmin", 20);
        GameHost.Run("wait 0.5");

        // Four goals into team 0's gate, as the match reports them: Bob's team 1 wins, his third online win.
        for (int i = 0; i < 4; i++) GameScnreenN.instancen.SetSconrenN(0f, 0);
        Assert.Contains("NPanelMinionWinN", GameHost.Run("show"));
        Assert.Equal(1, PlayerPrefs.GetInt("NPersAvalablenN2"));
        Assert.Contains("scene ChooseBallTextunren", GameHost.Run("click GameScnreenN.MoveInStonrenN", "wait 0.5", "show"));
    }

    [Fact]
    public void InvitationPopUpsYesLooksForAnOnlineMatchNoCloses()
    {
        // Only another player on the server brings the pop-up.
        Assert.DoesNotContain("NPanelnRandomInvitenN", Lobby("Alice"));
        Waiter("Bob");
        Assert.Contains("NPanelnRandomInvitenN", Lobby("Ann"));
        Assert.DoesNotContain("NPanelnRandomInvitenN", GameHost.Run("click MinionN.NoBtnN", "show"));
        GameHost.Run("click MinionN.YesBtnN");
        Until(() => Scene("wait 0.5"), "GamescnreenN online", 10);
        Assert.Equal(1, GnpgsnN.instancen.ItMynN());

        // In an offline match, MinionN2's pop-up (shown as the match ends) says yes the same way.
        Lobby("Alice");
        Assert.Equal("GamescnreenN offline", Scene("click MenuMainN.ChooseCanreerN", "click MenuMainN.BtnClassicMondenN", "click MenuMainN.GameScnreenInManualnN", "wait 1"));
        Waiter("Carol");
        GameHost.Run("click MinionN2.YesBtnN");
        Until(() => Scene("wait 0.5"), "GamescnreenN online", 10);
        Assert.Equal(1, GnpgsnN.instancen.ItMynN());
    }

    [Fact]
    public void ClientTakesEachPacketOnceInNumberOrderAndTheHostsMovesAlways()
    {
        // The server numbers what it sends to each client; the client drops a number it has seen or passed
        // (a datagram that came twice or late), except the host's moves (14), which never move the count.
        var packn = new CreateNPackFnromBytenN();
        Assert.True(Takes(packn, -16, 2));
        Assert.False(Takes(packn, -16, 2));
        Assert.False(Takes(packn, -25, 1));
        Assert.True(Takes(packn, 14, 1));
        Assert.True(Takes(packn, 14, 1));
        Assert.True(Takes(packn, -24, 3));
    }

    [Fact]
    public void HostAnswersPingsAndStartQuestionsWithItsMatchClock()
    {
        Lobby("Alice");
        GameHost.Run("click MenuMainN.ChooseOnlinenN", "click LobbyButtonN.findgamen", "wait 0.3");
        Udp bob = Waiter("Bob");
        Until(() => GameHost.Run("wait 0.5", "show"), "scene GamescnreenN", 10);
        GameHost.Run("wait 1");

        bob.Send(1, BitConverter.GetBytes(7));
        byte[] pong = bob.Next(1, () => GameHost.Run("wait 0.1"));
        Assert.Equal(7, BitConverter.ToInt32(pong, 16));
        float match = CollisionN.instancen.systemTimen.GetFloatSystemTimen();   // the clock its moves are timed on
        Assert.InRange(BitConverter.ToInt64(pong, 20) / 10000000f, match - 3, match);
        bob.Send(2, new byte[12]);
        Assert.Equal(2, BitConverter.ToInt32(bob.Next(2, () => GameHost.Run("wait 0.1")), 8));
    }

    [Fact]
    public void ClientBeginsItsMatchClockAtTheHostsAsThePingMeasuredIt()
    {
        Udp alice = Waiter("Alice");                                  // waits first: the host, at 100 s
        Lobby("Bob");
        GameHost.Run("click MenuMainN.ChooseOnlinenN", "click LobbyButtonN.findgamen");
        for (var clock = Stopwatch.StartNew(); !Scene().StartsWith("GamescnreenN") || !GameScnreenN.instancen.textn1.text.StartsWith("pingmin"); GameHost.Run("wait 0.1"))
        {
            Assert.True(clock.Elapsed.TotalSeconds < 20, "no ping");
            foreach (byte[] ping in alice.Take(1))
                alice.Send(1, BitConverter.GetBytes(BitConverter.ToInt32(ping, 16)).Concat(BitConverter.GetBytes(1000000000L)).ToArray());
        }
        GameHost.Run("wait 0.1");
        Assert.InRange(CollisionN.instancen.systemTimen.GetFloatSystemTimen(), 100f, 105f);
    }

    // This process's player, signed in, in the lobby.
    string Lobby(string name, params string[] prefs)
    {
        GameHost.Start(name, server.Port, Save(prefs));
        GameHost.Run("click ChooseLangnN.ChooseLangnN1");
        return Until(() => GameHost.Run("wait 0.5", "show"), "Players in game", 10);
    }

    Player Other(string name)
    {
        var p = new Player(name, server.Port, Save());
        others.Add(p);
        p.Run("click ChooseLangnN.ChooseLangnN1");
        Until(() => p.Run("wait 0.5", "show"), "Players in game", 20);
        return p;
    }

    // The owner invites Bob (the list is open); Bob accepts and both lobbies show both names.
    // Slot 0 (TextMyNamenN) and the even slots are team 0; TextNamesn[0] is slot 1, team 1.
    void Join(Player alice, bool red = false)
    {
        alice.Run("toggle TextNameGamenrnN.ToggleGamenrNamen on Bob", "click LobbyButtonN.InviteChoosenN");
        if (red) alice.Run("click LobbyButtonN.ButtonChooseComandN2");
        Until(() => GameHost.Run("wait 0.3", "show"), "TextNumMessagenN \"" + (red ? 2 : 1) + "\"", 10);   // reds invite again
        Assert.Contains("TextNameInvitenrN \"Alice\"", GameHost.Run("click InvitesnN.BtnMessagenN", "show"));
        GameHost.Run("click InvitesnN.AcceptFromInboxnN");
        string[] slots = red ? new[] { "You", "Alice", "Bob", "You" } : new[] { "Alice", "You", "You", "Bob" };
        Assert.Contains("TextNamesn[0] \"" + slots[1] + "\"", Until(() => GameHost.Run("wait 0.3", "show"), "TextMyNamenN \"" + slots[0] + "\"", 10));
        Assert.Contains("TextNamesn[0] \"" + slots[3] + "\"", Until(() => alice.Run("wait 0.3", "show"), "TextMyNamenN \"" + slots[2] + "\"", 10));
    }

    Udp Waiter(string name)
    {
        var u = new Udp(server.Port);
        others.Add(u);
        u.Send(-25, Encoding.Unicode.GetBytes(name));
        u.Send(-21, new byte[8]);
        return u;
    }

    static string Save(params string[] ints)
    {
        return GameHost.NewSave(string.Concat(ints.Append("TutonrIsEndN 1").Select(p => "int\t" + p.Replace(' ', '\t') + "\n")));
    }

    static string Until(Func<string> show, string text, double seconds)
    {
        var clock = Stopwatch.StartNew();
        string s;
        while (!(s = show()).Contains(text))
            Assert.True(clock.Elapsed.TotalSeconds < seconds, "no " + text + " in\n" + s);
        return s;
    }

    // The scene after the commands, and whether its match is online.
    static string Scene(params string[] commands)
    {
        GameHost.Run(commands);
        return EngineLoop.ActiveScene + (StaticnN.ChooseOnlineN ? " online" : " offline");
    }

    static string Line(string show, string start)
    {
        return show.Split('\n').First(l => l.StartsWith(start + " "));
    }

    static Vector3 At(string show, int player)
    {
        string[] v = Regex.Match(show, "player " + player + " team \\d goals \\d+ at \\((.*?), (.*?), (.*?)\\)").Groups.Values.Skip(1).Select(g => g.Value).ToArray();
        return new Vector3(float.Parse(v[0]), float.Parse(v[1]), float.Parse(v[2]));
    }

    static bool Takes(CreateNPackFnromBytenN packn, int task, int number)
    {
        byte[] p = Udp.Packet(task, number, new byte[4]);
        StaticnN.ExecutenNPackAvalablenN = false;
        packn.CnreateMassivenN(p, p.Length, p.Length);
        return StaticnN.ExecutenNPackAvalablenN;
    }

    // A player's socket speaking the protocol as ClientnUNDP does.
    sealed class Udp : IDisposable
    {
        readonly UdpClient u = new UdpClient();
        int numbern;

        public Udp(int port)
        {
            u.Connect(IPAddress.Loopback, port);
        }

        public static byte[] Packet(int task, int number, byte[] body)
        {
            return new[] { 78625, 16 + body.Length, task, number }.SelectMany(BitConverter.GetBytes).Concat(body).ToArray();
        }

        public void Send(int task, byte[] body)
        {
            byte[] p = Packet(task, ++numbern, body);
            u.Send(p, p.Length);
        }

        // The packets of that task come so far; the others are dropped.
        public List<byte[]> Take(int task)
        {
            var got = new List<byte[]>();
            for (IPEndPoint from = null; u.Available > 0; )
            {
                byte[] p = u.Receive(ref from);
                if (p.Length >= 16 && BitConverter.ToInt32(p, 8) == task) got.Add(p);
            }
            return got;
        }

        // The next packet of that task, letting the game run meanwhile.
        public byte[] Next(int task, Action meanwhile)
        {
            for (var clock = Stopwatch.StartNew(); clock.Elapsed.TotalSeconds < 10; meanwhile())
                foreach (byte[] p in Take(task)) return p;
            throw new TimeoutException("no task " + task);
        }

        public void Dispose()
        {
            u.Dispose();
        }
    }

    // The host program in a process of its own, driven by typed commands; its standard error is the game's log.
    sealed class Player : IDisposable
    {
        readonly Process process;
        readonly StringBuilder output = new StringBuilder(), log = new StringBuilder();
        int marks;

        public Player(string name, int port, string save)
        {
            var info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Host.dll") + "\"")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
            };
            info.Environment["FOOTBALL_SAVE_DIR"] = save;
            info.Environment["FOOTBALL_PLAYER_NAME"] = name;
            info.Environment["FOOTBALL_GAME_SERVER"] = "127.0.0.1";
            info.Environment["FOOTBALL_GAME_SERVER_PORT"] = port.ToString();
            process = Process.Start(info);
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        public string Log
        {
            get { lock (log) return log.ToString(); }
        }

        // Types the commands and, once the host has run them all, gives back what they printed.
        public string Run(params string[] commands)
        {
            string mark = "mark" + ++marks;
            int from;
            lock (output) from = output.Length;
            foreach (string c in commands.Append(mark)) process.StandardInput.WriteLine(c);
            for (var clock = Stopwatch.StartNew(); clock.Elapsed.TotalSeconds < 60; Thread.Sleep(20))
                lock (output)
                {
                    int end = output.ToString().IndexOf("unknown command: " + mark + Environment.NewLine, from);
                    if (end >= 0) return output.ToString(from, end - from);
                }
            throw new TimeoutException("host did not run " + string.Join(", ", commands));
        }

        public void Dispose()
        {
            process.StandardInput.WriteLine("quit");
            if (!process.WaitForExit(5000)) process.Kill();
        }
    }
}
