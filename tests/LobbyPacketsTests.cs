using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using FootBallnN;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Server packets built with ConstnN's codes go the way ClientnUNDP.Listen sends them: CreateNPackFnromBytenN
// takes the datagram, ExecutenPacksnN.GetInLobbynN reads it, GnpgsnN keeps what it says and the lobby shows it.
[Collection("Engine")]
public class LobbyPacketsTests : IDisposable
{
    readonly string oldSaveDir = Environment.GetEnvironmentVariable("FOOTBALL_SAVE_DIR");
    readonly CreateNPackFnromBytenN packn = new CreateNPackFnromBytenN();
    int numbern;
    GnpgsnN gnpgs;
    ExecutenPacksnN execute;
    ClientnUNDP client;

    public LobbyPacketsTests()
    {
        EngineLoop.Reset();
        Environment.SetEnvironmentVariable("FOOTBALL_SAVE_DIR", Path.Combine(Path.GetTempPath(), "lobbyn-" + Guid.NewGuid().ToString("N")));
        StaticnN.CountOfInvitenN = 0;
        StaticnN.MessageUnLooknN = false;
        StaticnN.OwnerLobbynN = false;
        StaticnN.SenrveIsMissingnN = false;
        var go = new GameObject("GnpgsnN");
        go.AddComponent<AudioSource>();
        gnpgs = go.AddComponent<GnpgsnN>();
        // ClientnUNDP's constructor starts the server search at the code's own address, outside this
        // machine; the client is taken without it (no socket, no thread), so its answers go nowhere.
        client = (ClientnUNDP)RuntimeHelpers.GetUninitializedObject(typeof(ClientnUNDP));
        execute = new ExecutenPacksnN(new SystemTimen(), client);
        Set(client, "_updateMessage", new List<byte>());
        Set(client, "lockn", new object());
        Set(client, "executenPacksnN", execute);
        Set(gnpgs, "clientnUNDP", client);
        gnpgs.SetExecutenPacksnN(execute);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("FOOTBALL_SAVE_DIR", oldSaveDir);
    }

    [Fact]
    public void SignInListRosterAndInvitationReachTheLobby()
    {
        Lobby();

        Receive((int)ConstnN.GiveMeMyNameN, "Alice", 3);
        Assert.Equal("Alice", client.MyGoogleNamen);
        Assert.Equal("Alice", gnpgs.GetMyNamen2());
        Assert.Equal(3, StaticnN.CountGamenrInGamenN);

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
        Assert.Equal("Bob", Named("TextNamesn0").GetComponent<Text>().text);
        Assert.Equal("", Named("TextNamesn1").GetComponent<Text>().text);
        Assert.Equal("Carol", Named("TextNamesn2").GetComponent<Text>().text);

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

    // A server packet: marker, length, task, this client's next number, then ints and UTF-16 strings.
    void Receive(int task, params object[] body)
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
        packn.CnreateMassivenN(data.ToArray(), data.Count, data.Count);
        execute.GetInLobbynN(packn.GetndataExecutnN());
    }

    // The lobby as its scene holds it: every field set in the editor gets a blank object named after it.
    static LobbyButtonN Lobby()
    {
        var toggle = new GameObject("ToggleGamenrNamen");
        toggle.AddComponent<Toggle>();
        Fill(toggle.AddComponent<TextNameGamenrnN>());
        EngineLoop.MakeAsset(toggle);
        var go = new GameObject("LobbyButtonN");
        go.SetActive(false);
        LobbyButtonN lobby = go.AddComponent<LobbyButtonN>();
        Fill(lobby);
        Set(lobby, "ToggleGamenrNamen", toggle);
        go.SetActive(true);
        return lobby;
    }

    static void Fill(Component c)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField)))
                continue;
            if (f.FieldType == typeof(GameObject))
                f.SetValue(c, new GameObject(f.Name));
            else if (typeof(Component).IsAssignableFrom(f.FieldType))
                f.SetValue(c, new GameObject(f.Name).AddComponent(f.FieldType));
            else if (f.FieldType == typeof(Text[]))
                f.SetValue(c, Enumerable.Range(0, 7).Select(i => new GameObject(f.Name + i).AddComponent<Text>()).ToArray());
        }
    }

    static string[] Toggles()
    {
        return EngineLoop.SceneObjects.Select(g => g.GetComponent<TextNameGamenrnN>()).Where(t => t != null).Select(t => t.GamenrNamen).ToArray();
    }

    static GameObject Named(string name)
    {
        return EngineLoop.SceneObjects.First(g => g.name == name);
    }

    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
