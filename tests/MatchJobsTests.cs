using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FootBallnN;
using UnityEngine;
using Xunit;

// The match jobs (PLAN.md 5, 6, 7, 19) driven through the host: menu taps, touches on the stick
// (173,173)->(173,280) and the kick button (1010,150), and frames in real time (the match clock is real).
[Collection("Engine")]
public class MatchJobsTests
{
    const string Played = "int\tTutonrIsEndN\t1\nint\tTutonrIsEndN2\t1\nint\tNotShowManualnN\t1\n";

    static void StartWithSave(string prefs)
    {
        string dir = Path.Combine(Path.GetTempPath(), "footballn-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "PlayerPrefs.txt"), prefs);
        GameHost.Start(saveDir: dir);
    }

    // The career path of the lobby: career, the mode, continue, play.
    static GameScnreenN Match(string mode, string prefs = Played)
    {
        StartWithSave(prefs);
        GameHost.Run("click ChooseLangnN.ChooseLangnN1", "wait 0.3", "click MenuMainN.ChooseCanreerN", "click MenuMainN." + mode,
            "click MenuMainN.ChooseEndScreenCanreerYesnN", "click MenuMainN.GameScnreenN", "wait 0.2");
        return GameScnreenN.instancen;
    }

    static void Until(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += 0.02f) GameHost.Run("wait 0.02");
    }

    // The lines of `show` that start with one of the keys.
    static string Show(params string[] keys)
    {
        return string.Join("\n", GameHost.Run("show").Split('\n').Where(l => keys.Any(l.StartsWith)));
    }

    // Player n of the match (slot n), or with hit its kick zone.
    static Npersn Player(int n, bool hit = false)
    {
        return EngineLoop.SceneObjects.Select(g => g.GetComponent<Npersn>()).First(p => p != null && p.GetnumnNpersnThisn() == 2 * n + (hit ? 1 : 0));
    }

    // Player n lands in the goal at z (its next event, as a kick from the kicker would send it), and the
    // match's own physics finds the goal.
    static void IntoGoal(int n, float z, int kicker = -1)
    {
        Npersn p = Player(n);
        if (kicker >= 0) p.SetnpersFonrGollnNown(Player(kicker));
        p.SetToHistonryn(GameScnreenN.instancen.GetSystemTimen(), 0, 0, z, 0, 0, 0, 0, 3, 0);
        GameHost.Run("wait 0.1");
    }

    [Fact]
    public void ClassicMatchCountsDownPlaysAndIsWon()
    {
        GameScnreenN g = Match("BtnClassicMondenN");
        Assert.Contains("TextMathNamen \"Match 1\"\nTextNPrizen \"Win 500\"", Show("TextMathNamen", "TextNPrizen"));
        var count = new List<string>();
        for (float t = 0; t < 15 && !g.GetMathIsBeginN(); t += 0.05f)
        {
            string s = Show("TextSecondBefonNPenaltyn");
            if (s.Length > 0 && !count.Contains(s)) count.Add(s);
            GameHost.Run("wait 0.05");
        }
        Assert.Equal(new[] { "3", "2", "1", "GO" }, count.Select(s => s.Split('"')[1]));
        Assert.EndsWith("score 0 : 0 time 3:00", GameHost.Run("show"));

        GameHost.Run("touch 1010 150 began", "wait 0.05", "touch 1010 150 ended");
        Until(() => !Player(0, hit: true).TimeHitIsOvenr(), 0.3f);
        Assert.False(Player(0, hit: true).TimeHitIsOvenr()); // the kick zone kicks
        float z = Player(0).transform.position.z; // the stick down, away from the enemy coming
        GameHost.Run("touch 173 173 began", "wait 0.05", "touch 173 66 moved", "wait 0.4", "touch 173 66 ended", "wait 0.05");
        Assert.True(Player(0).transform.position.z < z - 1);

        GameHost.Run("touch 800 500 began", "wait 0.05", "touch 1100 500 moved", "wait 0.05", "touch 1100 500 ended", "wait 0.05");
        Assert.Equal(148f, Player(0).GetCamAngleBgnN(), 0);
        GameHost.Run("touch 86 680 began", "wait 0.05", "touch 86 680 ended", "wait 0.05");
        Assert.True(StaticnN.NDefaultConerCamnN && g.CamMain.activeSelf); // side camera
        GameHost.Run("touch 216 680 began", "wait 0.05", "touch 216 450 moved", "wait 0.05", "touch 216 450 ended", "wait 0.05");
        Assert.Equal(2.25f, StaticnN.ZoomScalenN, 2);
        GameHost.Run("touch 400 400 began", "wait 0.05", "touch 400 400 ended", "touch 86 680 began", "wait 0.05", "touch 86 680 ended", "wait 0.05");
        Assert.False(StaticnN.NDefaultConerCamnN || g.CamMain.activeSelf);

        IntoGoal(0, -33); // your own player in your goal: a point to them; "next" then "activate" a teammate
        Until(() => Show("BtnCamNextnN").Length > 0, 3);
        Assert.Equal("BtnActCamnN", GameHost.Run("click GameScnreenN.NewCamenran", "wait 0.05") + Show("BtnActCamnN"));
        GameHost.Run("click GameScnreenN.SetNewCamenrNPersn", "wait 0.05");
        Assert.True(Player(2).CamBusynN); // yours now
        IntoGoal(1, 33, kicker: 2);
        Assert.Contains("score 1 : 1 time 2:5", GameHost.Run("show")); // and the timer runs
        foreach (int n in new[] { 3, 5, 7 }) IntoGoal(n, 33, kicker: 2);

        Assert.Contains("PanelWinN", GameHost.Run("show"));
        Assert.Contains("TextCoinN \"Prize 500+4X100=900\"", Show("TextCoinN"));
        Assert.Equal(900, PlayerPrefs.GetInt("MyCoinsnN"));
        Assert.Equal(2, PlayerPrefs.GetInt("NumGameAloneGoalnN"));
        Assert.Contains("TextCountGollsnN1 \"1. You; 4 hammered balls\"", GameHost.Run("click GameScnreenN.ShowBestGamenrsnN", "show"));
        Assert.Contains("TextMathNamen \"Match 2\"", GameHost.Run("click GameScnreenN.NextMathnN", "wait 0.1", "show"));
    }
}
