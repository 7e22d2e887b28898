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
        GameHost.Start(saveDir: GameHost.NewSave(prefs));
    }

    // The career path of the lobby: career, the mode, continue, play.
    static GameScnreenN Match(string mode, string prefs = Played)
    {
        StartWithSave(prefs);
        GameHost.Run("click ChooseLangnN.ChooseLangnN1");
        Scene("LobbynN");
        return Started("click MenuMainN.ChooseCanreerN", "click MenuMainN." + mode, "click MenuMainN.ChooseEndScreenCanreerYesnN", "click MenuMainN.GameScnreenN");
    }

    // The taps, then frames until the match scene they open has started.
    static GameScnreenN Started(params string[] taps)
    {
        GameScnreenN old = GameScnreenN.instancen;
        GameHost.Run(taps);
        Until(() => EngineLoop.ActiveScene == "GamescnreenN" && GameScnreenN.instancen != old && GameScnreenN.instancen.TimenN.text.Length > 0, 5);
        return GameScnreenN.instancen;
    }

    static void Scene(string name)
    {
        Until(() => EngineLoop.ActiveScene == name, 5);
        Assert.Equal(name, EngineLoop.ActiveScene);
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
    // match's own physics finds the goal. (Again if a bounce of a kick it was flying from came after.)
    static void IntoGoal(int n, float z, int kicker = -1)
    {
        Npersn p = Player(n);
        for (int i = 0; i < 4 && !p.InGoalnN(); i++)
        {
            if (kicker >= 0) p.SetnpersFonrGollnNown(Player(kicker));
            p.SetToHistonryn(GameScnreenN.instancen.GetSystemTimen(), 0, 0, z, 0, 0, 0, 0, 3, 0);
            Until(p.InGoalnN, 0.5f);
        }
    }

    [Fact]
    public void ClassicMatchCountsDownPlaysAndIsWon()
    {
        GameScnreenN g = Match("BtnClassicMondenN");
        Assert.Contains("TextMathNamen \"Match 1\"\nTextNPrizen \"Win 500\"", Show("TextMathNamen", "TextNPrizen"));
        Assert.Equal("", Show("TextWinN", "TextLosenN", "TextCanption")); // no win, loss or quit panel at kickoff
        var count = new List<string>();
        for (float t = 0; t < 15 && !g.GetMathIsBeginN(); t += 0.05f)
        {
            string s = Show("TextSecondBefonNPenaltyn");
            if (s.Length > 0 && !count.Contains(s)) count.Add(s);
            GameHost.Run("wait 0.05");
        }
        Assert.Equal(new[] { "3", "2", "1", "GO" }, count.Select(s => s.Split('"')[1]));
        Assert.EndsWith("score 0 : 0 time 3:00", GameHost.Run("show"));

        bool kicked = false; // the kick zone kicks until the player's next move: watched frame by frame
        for (int k = 0; k < 5 && !kicked; k++) // (a kick can miss, see the penalty)
        {
            GameHost.Run("touch 1010 150 began", "wait 0.05", "touch 1010 150 ended");
            for (int i = 0; i < 20 && !kicked; i++, GameHost.Run("wait 0.001")) kicked = !Player(0, hit: true).TimeHitIsOvenr();
        }
        Assert.True(kicked);
        float z = Player(0).transform.position.z; // the stick down, away from the enemy coming
        GameHost.Run("touch 173 173 began", "wait 0.05", "touch 173 66 moved");
        Until(() => Player(0).transform.position.z < z - 1, 1.5f);
        GameHost.Run("touch 173 66 ended", "wait 0.05");
        Assert.True(Player(0).transform.position.z < z - 1);

        GameHost.Run("touch 800 500 began", "wait 0.05", "touch 1100 500 moved", "wait 0.05", "touch 1100 500 ended", "wait 0.05");
        Assert.Equal(148f, Player(0).GetCamAngleBgnN(), 0);
        GameHost.Run("click GameScnreenN.GunContnrolChangenN", "touch 640 533 began", "wait 0.05", "touch 700 560 moved", "wait 0.05");
        Assert.Equal((700f, 560f), (g.imageGunSightnN.transform.position.x, g.imageGunSightnN.transform.position.y)); // hit buttons: the sight follows the finger,
        Assert.Equal(148f, Player(0).GetCamAngleBgnN(), 0); // not the camera
        GameHost.Run("touch 700 560 ended", "wait 0.05", "click GameScnreenN.GunContnrolChangenN");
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
        Assert.Matches("score 1 : [1-4] time 2:5", GameHost.Run("show")); // and the timer runs
        foreach (int n in new[] { 3, 5, 7 }) IntoGoal(n, 33, kicker: 2);

        Assert.Contains("PanelWinN", GameHost.Run("show"));
        int goals = Player(2).CountMyGollsnN; // 4, unless a bot teammate was quicker
        Assert.Equal("TextCoinN \"Prize 500+" + goals + "X100=" + (500 + goals * 100) + "\"", Show("TextCoinN"));
        Assert.Equal(500 + goals * 100, PlayerPrefs.GetInt("MyCoinsnN"));
        Assert.Equal(2, PlayerPrefs.GetInt("NumGameAloneGoalnN"));
        Assert.Contains("TextCountGollsnN1 \"1. You; ", GameHost.Run("click GameScnreenN.ShowBestGamenrsnN", "show"));
        Started("click GameScnreenN.NextMathnN");
        Assert.Contains("TextMathNamen \"Match 2\"", GameHost.Run("show"));
    }

    [Fact]
    public void PenaltyShowsItsHintTimesOutAndIsWonByAGoalInTime()
    {
        GameScnreenN g = Match("BTNPenaltyn");
        Assert.Equal("NPanelInfoNPenaltyn\nTextTasknN \"Hint\"\nTextInfoTasknN \"Score the ball into the goal befor end time.(Use aim mark)\"",
            Show("NPanelInfoNPenaltyn", "TextTasknN", "TextInfoTasknN"));
        Assert.EndsWith("time 0:05", GameHost.Run("click GameScnreenN.CloseInfonN", "show"));
        var events = new List<string>();
        Action<string> log = Debug.Sink;
        Debug.Sink = line => { events.Add(line); log(line); };
        Until(() => Show("PanelLosenN").Length > 0, 10);
        GameHost.Run("wait 0.5");
        Debug.Sink = log;
        Assert.Equal("PanelLosenN\nTextLosenN \"Time out\"", Show("PanelLosenN", "TextLosenN"));
        Assert.Single(events, e => e.StartsWith("AnaliticknN NPenaltynN")); // the loss is reported once, not each frame after

        // Retry: run to the ball and kick it high. A kick can miss (when the next move reaches the match's
        // physics in the same step as the kick), and the time then runs out: retry, as a player would.
        for (int attempt = 0; attempt < 4 && Show("PanelWinN").Length == 0; attempt++)
        {
            Started("click GameScnreenN.NRematchnN");
            GameHost.Run("click GameScnreenN.CloseInfonN");
            Until(() => GameScnreenN.instancen.GetMathIsBeginN(), 5);
            GameHost.Run("touch 173 173 began", "wait 0.05", "touch 173 280 moved");
            Until(() => Player(0).transform.position.z > 9.55f, 2); // near enough for the kick
            GameHost.Run("touch 173 280 ended");
            Until(() => CollisionN.instancen.NotCollision(0), 1.5f);
            GameHost.Run("touch 1010 330 began", "wait 0.05", "touch 1010 330 ended");
            Until(() => Show("PanelWinN", "PanelLosenN").Length > 0, 5);
        }
        Assert.Contains("PanelWinN", GameHost.Run("show"));
        Assert.Contains("time 0:0", GameHost.Run("show"));
        Assert.Equal(300, PlayerPrefs.GetInt("MyCoinsnN"));
        Assert.Equal(2, PlayerPrefs.GetInt("NumGameNPenaltynN"));
    }

    // Waits for the next task's hint to be typed in full, then closes it with OK; gives back its caption.
    static string NextHint()
    {
        Until(() => Show("OkButtonBgnN").Length > 0, 8);
        string caption = Show("TextTasknN");
        GameHost.Run("click GameScnreenN.CloseInfonN", "wait 0.05");
        return caption;
    }

    [Fact]
    public void FirstRunQuestTypesHintsMovesTheHandAndEndsInTheLobby()
    {
        StartWithSave("");
        GameScnreenN g = Started("click ChooseLangnN.ChooseLangnN1");
        var typed = new List<int>();
        for (int i = 0; i < 3; i++, GameHost.Run("wait 0.3")) typed.Add(Show("TextInfoTasknN").Length);
        Assert.True(typed[0] < typed[1] && typed[1] < typed[2]); // letter by letter
        Until(() => Show("OkButtonBgnN").Length > 0, 8);
        Assert.Equal("TextTasknN \"Control 1/3\"\nTextInfoTasknN \"To run to the opponent use the left joystick.\"", Show("TextTasknN", "TextInfoTasknN"));
        GameHost.Run("click GameScnreenN.CloseInfonN");
        var hand = new List<Vector3>();
        for (int i = 0; i < 3; i++, GameHost.Run("wait 0.1")) hand.Add(g.HandBgnN.rectTransform.localPosition);
        Assert.True(g.HandBgnN.gameObject.activeSelf && hand.Distinct().Count() == 3); // the hand moves

        GameHost.Run("touch 173 173 began", "wait 0.05", "touch 173 280 moved"); // 1: run to the opponent
        Until(() => g.GetTaskNumn() == 2, 3);
        GameHost.Run("touch 173 280 ended");
        Assert.Equal("TextTasknN \"Control 2/3\"", NextHint());
        GameHost.Run("touch 1010 150 began", "wait 0.05", "touch 1010 150 ended"); // 2: kick
        Until(() => g.GetTaskNumn() == 3, 1);
        Assert.Equal(3, g.GetTaskNumn());
        NextHint();
        GameHost.Run("touch 1010 150 began", "wait 0.05", "touch 1010 150 ended", "wait 0.3"); // 3: not the middle,
        Assert.Equal(3, g.GetTaskNumn());
        GameHost.Run("touch 700 150 began", "wait 0.05", "touch 700 150 ended"); // but the left of the button
        Until(() => g.GetTaskNumn() == 14, 1);
        Assert.Equal("TextTasknN \"Control 3/3\"", NextHint());
        Scene("LobbynN");
        Assert.Equal(1, PlayerPrefs.GetInt("TutonrIsEndN"));
        Assert.Equal(0, PlayerPrefs.GetInt("MyCoinsnN")); // the gift is the full quest's
    }

    [Fact]
    public void EditorMouseInputMovesKicksAndTurnsAsTouchesDo()
    {
        GameScnreenN g = Match("BTNPenaltyn");
        GameHost.Run("click GameScnreenN.CloseInfonN", "wait 0.05");
        // Both made and laid out on the screen as GameScnreenN makes its ManageInputnN, and asked each frame.
        var mouse = new ManageInputnNunitynRedactn();
        mouse.ScreenFonXY();
        var touch = new ManageInputnN();
        touch.ScreenFonXY();

        GameHost.Run("mouse 173 173 1 down", "touch 173 173 began");
        Assert.Equal((false, false), (mouse.UsenrChangeContnroln(), touch.UsenrChangeContnroln())); // the stick's centre
        GameHost.Run("wait 0.1", "mouse 173 280 1 down", "touch 173 280 moved");
        Assert.Equal((true, true), (mouse.UsenrChangeContnroln(), touch.UsenrChangeContnroln()));
        Assert.Equal((touch.GetXnSpeed(), touch.GetZnSpeed()), (mouse.GetXnSpeed(), mouse.GetZnSpeed()));
        Assert.True(mouse.GetZnSpeed() > 3);
        Assert.Equal(280f, g.imageCentnr.transform.position.y, 1); // the knob follows

        GameHost.Run("mouse 173 280 1 up", "touch 173 280 ended", "wait 0.05", "mouse 1010 150 1 down", "touch 1010 150 began");
        Assert.Equal((false, false), (mouse.HitIsTouchn(), touch.HitIsTouchn()));
        GameHost.Run("wait 0.05", "mouse 1010 150 1 up", "touch 1010 150 ended");
        Assert.Equal((true, true), (mouse.HitIsTouchn(), touch.HitIsTouchn())); // kicks on release
        Assert.Equal(touch.GetHeghtHitnN(), mouse.GetHeghtHitnN());
        GameHost.Run("wait 0.05");
        Assert.Equal((false, false), (mouse.HitIsTouchn(), touch.HitIsTouchn())); // once

        GameHost.Run("wait 0.05", "mouse 800 500 1 down");
        mouse.UsenrChangeContnroln();
        GameHost.Run("wait 0.05", "mouse 1100 500 1 down");
        mouse.UsenrChangeContnroln();
        Assert.Equal(300 * 533f / 720 / 1.5f, Player(0).GetCamAngleBgnN(), 2); // the camera turns with the drag

        StaticnN.NDefaultConerCamnN = true; // the side camera: its zoom is dragged with the same button
        GameHost.Run("mouse 1100 500 1 up", "wait 0.05", "mouse 216 680 1 down", "wait 0.05", "mouse 216 450 1 down");
        mouse.ZoomCalculatenN();
        Assert.Equal(2.25f, StaticnN.ZoomScalenN, 2);
        GameHost.Run("mouse 216 450 1 up");
        Assert.True(mouse.CancelZoomnN()); // and ends when it is released
    }

    // Each enemy (slots 1, 3, 5, 7) kicked by you into the goal at +z ('+') or at -z, your own ('-').
    [Theory]
    [InlineData("BtnClassicMondenN", "NumGameAloneGoalnN", 1, "++-+", true, 900, 2)] // 3 : 1, the prize and 100 a goal
    [InlineData("BtnClassicMondenN", "NumGameAloneGoalnN", 1, "+---", false, 0, 1)] // enemies in your goal count for them
    [InlineData("BtnClassicMondenN", "NumGameAloneGoalnN", 1, "++--", false, 0, 1)] // a draw is lost
    [InlineData("BtnClassicMondenN", "NumGameAloneGoalnN", 7, "++++", true, 2400, 1)] // the last level wraps to the first
    [InlineData("BtnEachGoalnN", "NumGameMultyGoalnN", 1, "----", true, 1000, 2)] // any gate counts for you
    public void TeamMatchCountsGoalsBySideAndPaysTheWin(string mode, string level, int at, string sides, bool won, int coins, int next)
    {
        Match(mode, Played + "int\t" + level + "\t" + at + "\n");
        for (int i = 0; i < 4; i++) IntoGoal(2 * i + 1, sides[i] == '+' ? 33 : -33, kicker: 0);
        Assert.Contains(won ? "PanelWinN" : "PanelLosenN", GameHost.Run("show"));
        Assert.Equal(coins, PlayerPrefs.GetInt("MyCoinsnN"));
        Assert.Equal(next, PlayerPrefs.GetInt(level));
    }

    [Fact]
    public void LastSurvivorIsLostWhenYouAreScoredAndWonWhenAllOthersAre()
    {
        Match("BtnAllVsAllnN");
        IntoGoal(1, 33, kicker: 0);
        IntoGoal(0, -33);
        Assert.Contains("TextInfoLosenN \"You were kick into the gate. Try again.\"", GameHost.Run("show"));
        Assert.Contains("PanelLosenN", GameHost.Run("show"));

        Started("click GameScnreenN.NRematchnN");
        for (int n = 1; n < 8; n++) IntoGoal(n, n % 2 == 0 ? 33 : -33, kicker: 0);
        Assert.Contains("PanelWinN", GameHost.Run("show"));
        Assert.Equal(800, PlayerPrefs.GetInt("MyCoinsnN")); // the prize only, no goal bonus
        Assert.Equal(2, PlayerPrefs.GetInt("NumGameAllVsAllnN"));
    }

    [Fact]
    public void PenaltyIsLostByYourOwnGoalAndWonByTheBallsAtTheLastLevelToo()
    {
        Match("BTNPenaltyn", Played + "int\tNumGameNPenaltynN\t7\n");
        Assert.EndsWith("time 0:02", GameHost.Run("show"));
        IntoGoal(0, 33);
        Assert.Contains("PanelLosenN", GameHost.Run("show"));
        Started("click GameScnreenN.NRematchnN");
        IntoGoal(1, 33);
        Assert.Contains("PanelWinN", GameHost.Run("show"));
        Assert.Equal(1200, PlayerPrefs.GetInt("MyCoinsnN"));
        Assert.Equal(1, PlayerPrefs.GetInt("NumGameNPenaltynN"));
    }

    [Fact]
    public void ALostMatchOffersTheQuestWhoseCoinsAreGivenOnce()
    {
        Match("BtnClassicMondenN", "int\tTutonrIsEndN\t1\nint\tNotShowManualnN\t1\n");
        for (int n = 0; n < 8; n += 2) IntoGoal(n, -33);
        GameHost.Run("click GameScnreenN.NRematchnN");
        Assert.Contains("NPanelQuitMathnN", GameHost.Run("show"));
        Assert.Contains("TextCanption \"5000 COINS\"", GameHost.Run("show"));
        for (int quest = 0; quest < 2; quest++)
        {
            Started(quest == 0 ? "click GameScnreenN.QuitYesnN" : "click MenuMainN.QestnN");
            Assert.Contains("TextMathNamen \"Training\"", GameHost.Run("show"));
            Until(() => Show("TextInfoTasknN").Length > 0, 2); // the hint types: the quest runs
            for (int task = 1; task <= 10; task++) GameScnreenN.instancen.TaskIsSolvenN(task);
            Until(() => GameScnreenN.instancen.GetTaskNumn() == 11, 2);
            Assert.Equal(1, PlayerPrefs.GetInt("TutonrIsEndN2")); // saved with the gift: a game left on this last hint is not paid again
            GameHost.Run("click GameScnreenN.CloseInfonN");
            Scene("LobbynN");
            Assert.Equal(5000, PlayerPrefs.GetInt("MyCoinsnN"));
            Assert.Equal(1, PlayerPrefs.GetInt("TutonrIsEndN2"));
        }
    }
}
