using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using FootBallnN;
using FootBallnNHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Server packets built with ConstnN's codes go the way ClientnUNDP.Listen sends them: CreateNPackFnromBytenN
// takes the datagram, ExecutenPacksnN.GetInLobbynN reads it, GnpgsnN keeps what it says and the lobby shows it.
[Collection("Engine")]
public class LobbyPacketsTests
{
    readonly CreateNPackFnromBytenN packn = new CreateNPackFnromBytenN();
    int numbern;
    GnpgsnN gnpgs;
    ExecutenPacksnN execute;

    // Signed in as Tester, in the lobby, with its client (no server answers it: the packets come from here).
    public LobbyPacketsTests()
    {
        GameHost.Start("Tester", saveDir: GameHost.NewSave("int\tTutonrIsEndN\t1\n"));
        GameHost.Run("click ChooseLangnN.ChooseLangnN1");
        Host.RunFrames(0.1f);
        gnpgs = GnpgsnN.instancen;
        execute = gnpgs.GetExecutenPacksnN();
    }

    [Fact]
    public void SignInListRosterAndInvitationReachTheLobby()
    {
        Receive((int)ConstnN.GiveMeMyNameN, "Alice", 3);
        Assert.Equal("Alice", gnpgs.GetMyNamen2());
        Assert.Equal(3, StaticnN.CountGamenrInGamenN);

        StaticnN.SenrveIsMissingnN = false;   // as while the client still searches
        gnpgs.create_nroomn(null, 1, StaticnN.MaxnGamenrsnN);
        Assert.True(gnpgs.ListGamenrsIsNotGetnN);
        Receive((int)ConstnN.ListGamenrsMessageN, 10, "Alice", 6, "Bob", 10, "Carol");
        Assert.False(gnpgs.ListGamenrsIsNotGetnN);
        gnpgs.SetToogleNamesInUnpdatanN();
        Assert.Equal(new[] { "Bob", "Carol" }, Toggles());
        Receive((int)ConstnN.ListGamenrsMessageN, 10, "Carol");
        gnpgs.SetToogleNamesInUnpdatanN();
        Assert.Equal(new[] { "Carol" }, Toggles());

        // Bob's room, Bob on the reds: the blues in the even slots, the reds in the odd ones, as in the match.
        Receive((int)ConstnN.AcceptInvteInLobbyN, 1, 6, "Bob", 0, 10, "Alice", 1, 10, "Carol");
        Assert.True(gnpgs.MustSetTextnN);
        Assert.Equal(3, gnpgs.SetNamesTextsnN());
        Assert.False(gnpgs.MustSetTextnN);
        Assert.Equal(StaticnN.YounN, Named("TextMyNamenN").GetComponent<Text>().text);
        Assert.Equal("Bob", Named("TextNamesn[0]").GetComponent<Text>().text);
        Assert.Equal("", Named("TextNamesn[1]").GetComponent<Text>().text);
        Assert.Equal("Carol", Named("TextNamesn[2]").GetComponent<Text>().text);

        gnpgs.InviteIsNotGetBacknN = true;
        Receive(-14, 6, "Dan");
        Assert.False(gnpgs.InviteIsNotGetBacknN);
        Assert.Equal("Dan", StaticnN.NameInvitenrN);
        Assert.True(StaticnN.MessageUnLooknN);
        Assert.Equal(1, StaticnN.CountOfInvitenN);
    }

    [Fact]
    public void TheServersAnswerToOwnInvitationIsNoInvitation()
    {
        Receive((int)ConstnN.GiveMeMyNameN, "Alice", 1);
        StaticnN.NameInvitenrN = string.Empty;
        gnpgs.InviteIsNotGetBacknN = true;

        Receive(-14, 10, "Alice");

        Assert.False(gnpgs.InviteIsNotGetBacknN);
        Assert.False(StaticnN.MessageUnLooknN);
        Assert.Equal(0, StaticnN.CountOfInvitenN);
        Assert.Equal(string.Empty, StaticnN.NameInvitenrN);
    }

    [Fact]
    public void LeaverLeavesTheRosterAndTheOwnersLeavingClosesTheRoom()
    {
        StaticnN.NameInvitenrN = "Bob";
        Receive((int)ConstnN.AcceptInvteInLobbyN, 0, 6, "Bob", 1, 10, "Alice", 0, 10, "Carol");
        Assert.Equal(3, gnpgs.GetCountNamesOnlinenN());

        Receive(-10, "Carol");
        Assert.Equal(2, gnpgs.GetCountNamesOnlinenN());
        Assert.True(gnpgs.MustSetExitNameTextnN);
        Assert.False(gnpgs.MustSetExitOwnerNameTextnN);

        Receive(-10, "Bob");
        Assert.Equal(1, gnpgs.GetCountNamesOnlinenN());
        Assert.True(gnpgs.MustSetExitOwnerNameTextnN);
    }

    // A packet split over two datagrams, the second carrying the next packet too, then two packets of unequal
    // length in one datagram: the packet after each still reaches the lobby through the client's Listen thread.
    [Fact]
    public void PacketsSplitOrJoinedInDatagramsLetTheNextOneThrough()
    {
        using (var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            server.Client.ReceiveTimeout = 10000;
            GameHost.Start("Tester", ((IPEndPoint)server.Client.LocalEndPoint).Port, GameHost.NewSave("int\tTutonrIsEndN\t1\n"));
            GameHost.Run("click ChooseLangnN.ChooseLangnN1");
            // The server search's pings come back; the first other datagram is the sign-in, from the client's socket.
            IPEndPoint client = null;
            for (byte[] d; (d = server.Receive(ref client)).Length == 4; ) server.Send(d, 4, client);
            Action<byte[]> send = d => server.Send(d, d.Length, client);

            byte[] chat = Packet((int)ConstnN.ChatMessagenN, "hello there");
            send(chat.Take(20).ToArray());
            send(chat.Skip(20).Concat(Packet(-17, 0)).ToArray());
            send(Packet(-14, 6, "Dan"));
            Assert.True(SpinWait.SpinUntil(() => StaticnN.NameInvitenrN == "Dan", 5000));

            send(Packet(-17, 0).Concat(Packet((int)ConstnN.ChatMessagenN, "hey")).ToArray());
            send(Packet(-14, 6, "Eve"));
            Assert.True(SpinWait.SpinUntil(() => StaticnN.NameInvitenrN == "Eve", 5000));
        }
    }

    void Receive(int task, params object[] body)
    {
        byte[] data = Packet(task, body);
        packn.CnreateMassivenN(data, data.Length, data.Length);
        execute.GetInLobbynN(packn.GetndataExecutnN());
    }

    // A server packet: marker, length, task, this client's next number, then ints and UTF-16 strings.
    byte[] Packet(int task, params object[] body)
    {
        var bodyn = new List<byte>();
        foreach (object o in body)
        {
            bodyn.AddRange(o is int i ? BitConverter.GetBytes(i) : Encoding.Unicode.GetBytes((string)o));
        }
        var data = new List<byte>();
        data.AddRange(BitConverter.GetBytes(78625));
        data.AddRange(BitConverter.GetBytes(16 + bodyn.Count));
        data.AddRange(BitConverter.GetBytes(task));
        data.AddRange(BitConverter.GetBytes(++numbern));
        data.AddRange(bodyn);
        return data.ToArray();
    }

    static string[] Toggles()
    {
        return EngineLoop.SceneObjects.Select(g => g.GetComponent<TextNameGamenrnN>()).Where(t => t != null).Select(t => t.GamenrNamen).ToArray();
    }

    static GameObject Named(string name)
    {
        return EngineLoop.SceneObjects.First(g => g.name == name);
    }
}
