/*
 * These tests play the game through the host's scenes. Each test starts GameHost on a save folder,
 * picks a language, then sends click, toggle and type commands. It checks the active scene, the
 * "show" dump, PlayerPrefs and the StaticnN fields. The helpers all drive one static host, so
 * frames have to be run with Host.RunFrames before a scene change or a timed step shows. A test
 * restarts on the same folder to see what was written to PlayerPrefs.txt and cloud.dat. xUnit runs
 * the tests of one collection one after another, which these need because GameHost, EngineLoop and
 * StaticnN are static.
 */
using System;
using System.IO;
using System.Linq;
using FootBallnN;
using FootBallnNHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menu jobs (PLAN.md 1-4, 10, 14), each played from the language screen through the host's scenes.
[Collection("Engine")]
public class MenuJobsTests
{
    /// <summary>
    /// A local save line, tab-separated as type, key and value, marking the quest finished so that
    /// the start leads to the lobby. Without it the first run opens the quest match, as the first
    /// test shows. Other lines are appended after it, so each of them must also end in a newline.
    /// </summary>
    const string QuestDone = "int\tTutonrIsEndN\t1\n";

    // Starts the game on that save and picks English.
    static void Lobby(string dir)
    {
        // The save folder is passed on, so a test can start twice on the same folder and see what
        // the first run kept.
        GameHost.Start("Tester", saveDir: dir);
        GameHost.Run("click ChooseLangnN.ChooseLangnN1");
        // A tenth of a second of frames lets the scene load before the next command or check.
        Host.RunFrames(0.1f);
    }

    static string[] Screen()
    {
        // "show" prints one line per shown object: the name, then its quoted text or tags such as
        // "[button]". Tests compare whole lines, so the exact spacing and quoting count.
        return GameHost.Run("show").Split('\n');
    }

    // What the commands print to the console (OpenURL, the sign-in service's boards).
    static string Printed(params string[] commands)
    {
        // The console is swapped for a buffer while the commands run. The finally block puts the
        // old writer back even when a command throws, so later output is not lost into the buffer.
        TextWriter old = Console.Out;
        var sink = new StringWriter();
        Console.SetOut(sink);
        try { GameHost.Run(commands); }
        finally { Console.SetOut(old); }
        return sink.ToString();
    }

    // A penalty from the lobby, won by a goal the way the gate reports it (Npersn.SetGollnN), then back to the lobby.
    static void WinPenalty()
    {
        // This relies on the controls manual being off (NotShowManualnN in the save). Otherwise
        // GameScnreenN opens the controls panel instead of the match, as the manual test shows.
        GameHost.Run("click MenuMainN.ChooseCanreerN", "click MenuMainN.BTNPenaltyn", "click MenuMainN.ChooseEndScreenCanreerYesnN", "click MenuMainN.GameScnreenN");
        // Half a second, longer than the other waits, before the match scene is checked.
        Host.RunFrames(0.5f);
        Assert.Equal("GamescnreenN", EngineLoop.ActiveScene);
        // The first player with NumCommandN 1 scores. First throws if the scene holds no such
        // player, which fails the test.
        EngineLoop.SceneObjects.Select(g => g.GetComponent<Npersn>()).First(p => p != null && p.NumCommandN == 1).SetGollnN(1f, 0f);
        Host.RunFrames(0.1f);
        Assert.Contains("TextWinN \"You win!\"", Screen());
        GameHost.Run("click GameScnreenN.QuitYesnN");
        Host.RunFrames(0.1f);
    }

    [Fact]
    public void StartOpensTheQuestOnTheFirstRunAndTheLobbyLater()
    {
        // Without a saveDir the game starts on a fresh save, so this is a first run and it lands
        // in the quest match, whose MondenN is 3.
        GameHost.Start("Ann");
        GameHost.Run("click ChooseLangnN.ChooseLangnN1");
        Host.RunFrames(0.1f);
        Assert.Equal("GamescnreenN", EngineLoop.ActiveScene);
        Assert.Equal(3, StaticnN.MondenN);
        Assert.True(Social.localUser.authenticated);
        Assert.Equal("Ann", GnpgsnN.instancen.MyNamen());
        GameHost.Run("click GameScnreenN.QuitYesnN");
        Host.RunFrames(0.1f);
        Assert.Equal("LobbynN", EngineLoop.ActiveScene);

        // Restarting on the same folder shows that leaving the quest saved it as done. The second
        // language button gives the Russian texts checked below.
        GameHost.Start("Ann", saveDir: GameHost.SaveDir);
        GameHost.Run("click ChooseLangnN.ChooseLangnN2");
        Host.RunFrames(0.1f);
        Assert.Equal("LobbynN", EngineLoop.ActiveScene);
        Assert.Contains("TextCanreerBtnN \"карьера\"", Screen());
        // Only the first screen's texts: no pop-up, online tab or invitation until the code opens them.
        Assert.Equal(new[] { "TextAchivnN", "TextTblnN", "TextCanreerBtnN", "TextOnlineBtnN", "TextStonrenN", "TextGamenN", "TextQestnN", "TextCreateTeamnN", "TextEstamateGamenN" },
            Screen().Where(l => l.Contains('"')).Select(l => l.Split(' ')[0]));
    }

    [Fact]
    public void CloudSaveRestoresANewDeviceButNeverOverridesTheLocalSave()
    {
        // A tap at once goes on with the cloud save that sign-in read, and the next save keeps it.
        string tapped = GameHost.NewSave(cloud: "MyCoinsnN=4321\nNumGameAloneGoalnN=3\nTutonrIsEndN=1");
        // Cloud saves use key=value lines, unlike the tab-separated local format.
        GameHost.Start("Tester", saveDir: tapped);
        GameHost.Run("click ChooseLangnN.ChooseLangnN2");
        Host.RunFrames(0.1f);
        Assert.Contains("TextCanreerBtnN \"карьера\"", Screen());
        Assert.Equal(3, StaticnN.NumGameAloneGoalnN);
        // Opening and closing the settings makes the game save. The cloud file then still holds
        // the coins read at sign-in.
        GameHost.Run("click MenuMainN.BtnSettingsnN", "click MenuMainN.BackButtonN");
        Assert.Contains("MyCoinsnN=4321", File.ReadAllText(Path.Combine(tapped, "cloud.dat")));

        // A new device: only the cloud save. The language screen asks for it 5 s after sign-in and goes on.
        string dir = GameHost.NewSave(cloud: "MyCoinsnN=7000\nNumGameAloneGoalnN=3\nNPersAvalablenN1=1\nTutonrIsEndN=1");
        GameHost.Start("Tester", saveDir: dir);
        // 5.5 s of frames lets the 5 s wait after sign-in pass, so the language screen loads the
        // cloud save and moves on without a click.
        Host.RunFrames(5.5f);
        Assert.Equal("LobbynN", EngineLoop.ActiveScene);
        Assert.Equal(7000, StaticnN.MyCoinsnN);
        Assert.Equal(3, StaticnN.NumGameAloneGoalnN);
        Assert.True(StaticnN.NPersAvalablenN[1]);

        // The cloud save the quest makes before it is marked done must not bring the quest back.
        File.WriteAllText(Path.Combine(dir, "cloud.dat"), "MyCoinsnN=5000\nTutonrIsEndN=0\nTutonrIsEndN2=0");
        GameHost.Start("Tester", saveDir: dir);
        Host.RunFrames(5.5f);
        Assert.Equal("LobbynN", EngineLoop.ActiveScene);
        Assert.Equal(7000, StaticnN.MyCoinsnN);
    }

    [Fact]
    public void SettingsMoveTheMusicVolumeWithinItsLimitsAndAreSaved()
    {
        Lobby(GameHost.NewSave(QuestDone));
        AudioSource music = GnpgsnN.instancen.GetComponent<AudioSource>();
        GameHost.Run("click MenuMainN.BtnSettingsnN");
        // The level starts at 50 (see the value saved below). Six steps of +10 would reach 110, so
        // it stops at 100, volume 1, and the plus button is disabled.
        for (int i = 0; i < 6; i++) GameHost.Run("click MenuMainN.LevelMusicnN 10");
        Assert.Equal(1f, music.volume);
        Assert.Contains("TextnNPercentn \"100%\"", Screen());
        Assert.Contains("BtnLevelMusicInknN [button] [not interactable]", Screen());
        // Eleven steps of -10 from 100 would reach -10, so the level stops at 0. At 0 the minus
        // button is disabled and plus is enabled again.
        for (int i = 0; i < 11; i++) GameHost.Run("click MenuMainN.LevelMusicnN -10");
        Assert.Equal(0f, music.volume);
        Assert.Contains("BtnLevelMusicLessnN [button] [not interactable]", Screen());
        Assert.Contains("BtnLevelMusicInknN [button]", Screen());

        // The camera scale starts at 50 like the music, so one -10 step shows 40%.
        GameHost.Run("click MenuMainN.OffOnSoundN false", "click MenuMainN.OffOnConerN true", "click MenuMainN.ScaleCamChangenN -10");
        string[] screen = Screen();
        Assert.Contains("TextOffOnSoundN \"off\"", screen);
        Assert.Contains("TextOffOnConerN \"side\"", screen);
        Assert.Contains("NPanelScaleCamnN", screen);
        Assert.Contains("TextnNPercentScalenN \"40%\"", screen);
        Assert.Equal("TxtConerN", EngineLoop.SceneObjects.First(g => g.name == "ImageZoomCamnN").GetComponent<RawImage>().texture.name);
        // While the panel is open PlayerPrefs still holds the starting 50. The values are written
        // only when the settings close, on the next click.
        Assert.Equal(50, PlayerPrefs.GetInt("MusicLevelsnN"));
        GameHost.Run("click MenuMainN.BtnSettingsnN");
        Assert.DoesNotContain("NPanelSettingsnN", Screen());
        Assert.Equal(0, PlayerPrefs.GetInt("MusicLevelsnN"));
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOnN"));
        Assert.Equal(1, PlayerPrefs.GetInt("NDefaultConerCamSavenN"));
        Assert.Equal(40, PlayerPrefs.GetInt("ScaleCamnN"));

        // Back closes the open panel and saves too.
        GameHost.Run("click MenuMainN.BtnSettingsnN", "click MenuMainN.OffOnConerN false", "click MenuMainN.BackButtonN");
        Assert.DoesNotContain("NPanelSettingsnN", Screen());
        Assert.Equal(0, PlayerPrefs.GetInt("NDefaultConerCamSavenN"));
    }

    [Fact]
    public void ControlsManualShowsEachLayoutAndStartsTheMatch()
    {
        Lobby(GameHost.NewSave(QuestDone));
        GameHost.Run("click MenuMainN.ChooseCanreerN", "click MenuMainN.BtnClassicMondenN", "click MenuMainN.ChooseEndScreenCanreerYesnN");
        // Choosing the mode alone does not show the controls manual. The play button opens it,
        // because the save has no NotShowManualnN.
        Assert.DoesNotContain("NPanelContnrolnN", Screen());
        GameHost.Run("click MenuMainN.GameScnreenN");
        Assert.Contains("NPanelContnrolnN", Screen());
        // swipe, buttons, side view: the highlight and the layout's parts.
        string[][] shown = { new[] { "ImagenN21", "ImagenN33", "ImageEmnptynN1" }, new[] { "ImagenN22", "ImagenN33", "ImageEmnptynN1" }, new[] { "ImagenN23", "ImageEmnptynN2" } };
        string[] parts = { "ImagenN21", "ImagenN22", "ImagenN23", "ImagenN33", "ImageEmnptynN1", "ImageEmnptynN2" };
        for (int n = 1; n <= 3; n++)
        {
            GameHost.Run("click MenuMainN.ChooseContnrolnN " + n);
            string[] screen = Screen();
            Assert.Equal(shown[n - 1], parts.Where(screen.Contains));
        }
        // Picking the third layout, the side view, also stores the side camera as the default.
        Assert.Equal(1, PlayerPrefs.GetInt("NDefaultConerCamSavenN"));
        // Ticking "don't show again" before starting is what the restart below depends on.
        GameHost.Run("toggle MenuMainN.ToggleNotShownN on", "click MenuMainN.GameScnreenInManualnN");
        Host.RunFrames(0.1f);
        Assert.Equal("GamescnreenN", EngineLoop.ActiveScene);

        // "Don't show again" is kept: the next play opens the match at once.
        GameHost.Run("click GameScnreenN.QuitYesnN");
        Host.RunFrames(0.1f);
        GameHost.Start("Tester", saveDir: GameHost.SaveDir);
        GameHost.Run("click ChooseLangnN.ChooseLangnN1");
        Host.RunFrames(0.1f);
        GameHost.Run("click MenuMainN.ChooseCanreerN", "click MenuMainN.BtnClassicMondenN", "click MenuMainN.ChooseEndScreenCanreerYesnN", "click MenuMainN.GameScnreenN");
        Host.RunFrames(0.1f);
        Assert.Equal("GamescnreenN", EngineLoop.ActiveScene);
    }

    [Fact]
    public void CareerLeadsThroughEachModeToTheMatchAndBackStepByStep()
    {
        // NumGameAllVsAllnN 4 makes all-vs-all show Match 4 against Sharks for 2000. The other
        // modes have no count in the save and show Match 1 against Rookies.
        Lobby(GameHost.NewSave(QuestDone + "int\tNotShowManualnN\t1\nint\tNumGameAllVsAllnN\t4\n"));
        GameHost.Run("click MenuMainN.ChooseCanreerN");
        Assert.Contains("TextCoinN \"0\"", Screen());
        var modes = new[]
        {
            ("BtnClassicMondenN", "In this mode, you can not kick", "Classic mode", "Match 1", "Rookies", "WIN = 500"),
            ("BtnEachGoalnN", "In this mode, you can score enemys in any gate.", "Common gate", "Match 1", "Rookies", "WIN = 600"),
            ("BtnAllVsAllnN", "In this mode, there is no command.", "All vs all", "Match 4", "Sharks", "WIN = 2000"),
            ("BTNPenaltyn", "Score a ball into the goal", "Penalty", "Match 1", "Rookies", "WIN = 300"),
        };
        foreach (var (button, info, caption, level, enemy, prize) in modes)
        {
            GameHost.Run("click MenuMainN." + button);
            // Only the start of each description is matched, since the texts go on further.
            Assert.Contains(Screen(), l => l.StartsWith("TextInfoMondenN \"" + info));
            GameHost.Run("click MenuMainN.ChooseEndScreenCanreerYesnN");
            string[] screen = Screen();
            Assert.DoesNotContain("NPanelInfoMondenN", screen);
            Assert.Equal(new[] { "CanptionMAIN \"" + caption + "\"", "NumGamenN \"" + level + "\"", "TextEnemyNamen \"" + enemy + "\"", "TextCastWinN \"" + prize + "\"" },
                screen.Where(l => l.StartsWith("CanptionMAIN ") || l.StartsWith("NumGamenN ") || l.StartsWith("TextEnemyNamen ") || l.StartsWith("TextCastWinN ")));
            // Only the penalty end screen has no versus panel.
            Assert.Equal(caption != "Penalty", screen.Contains("NPanelVsnN"));
            // Back from the end screen returns to the mode list, not to the first choice.
            GameHost.Run("click MenuMainN.BackButtonN");
            screen = Screen();
            Assert.DoesNotContain("NPanelEndScnreenN", screen);
            Assert.Contains("NPanelStateChamnpionN", screen);
        }
        // Back from a description, then from the mode list to the first choice.
        GameHost.Run("click MenuMainN.BtnEachGoalnN", "click MenuMainN.BackButtonN");
        Assert.DoesNotContain("NPanelInfoMondenN", Screen());
        GameHost.Run("click MenuMainN.BackButtonN");
        Assert.Contains("NPanelChooseOnlineN", Screen());
        Assert.DoesNotContain("ImageCoinN", Screen());

        GameHost.Run("click MenuMainN.OnpeNPanelGetCoinN");
        Assert.Contains("CanptionNPanelBuynN \"Store\"", Screen());
        GameHost.Run("click MenuMainN.ExitFnromBuynN");
        Assert.DoesNotContain("NPanelBuynN", Screen());
        GameHost.Run("click MenuMainN.OnpeNPanelnDonaten");
        Assert.Contains("CanptionNPanelBuynN \"The game is still in development, help the development of the game.\"", Screen());
        // Each link button prints one OpenURL line, in the order the commands ran.
        string links = Printed("click MenuMainN.EstimateGamenN", "click MenuMainN.VKN", "click MenuMainN.FBN");
        Assert.Equal(new[] { "OpenURL https://play.google.com/store/apps/details?id=com.example.game.android", "OpenURL https://vk.com/examplegroup",
            "OpenURL https://www.facebook.com/groups/000000000000000" }, links.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()));

        GameHost.Run("click MenuMainN.ExitFnromBuynN", "click MenuMainN.ChooseCanreerN", "click MenuMainN.BtnAllVsAllnN",
            "click MenuMainN.ChooseEndScreenCanreerYesnN", "click MenuMainN.GameScnreenN");
        Host.RunFrames(0.1f);
        Assert.Equal("GamescnreenN", EngineLoop.ActiveScene);
        // The all-vs-all match runs with MondenN -1.
        Assert.Equal(-1, StaticnN.MondenN);
    }

    [Fact]
    public void ProgressIsKeptAfterARestartAndInTheCloud()
    {
        // A skin and boots bought earlier.
        string dir = GameHost.NewSave(QuestDone + "int\tNotShowManualnN\t1\nint\tMyCoinsnN\t1500\nint\tNPersAvalablenN1\t1\nint\tNumnPersChoosenN\t1\n"
            + "int\tBootAvalablenN3\t1\nint\tNumBootChoosenN\t3\n");
        Lobby(dir);
        // Music goes from 50 to 40 and the scale from 50 to 70, the side camera is chosen, and
        // closing the settings saves all of it.
        GameHost.Run("click MenuMainN.BtnSettingsnN", "click MenuMainN.LevelMusicnN -10", "click MenuMainN.OffOnConerN true", "click MenuMainN.ScaleCamChangenN 10",
            "click MenuMainN.ScaleCamChangenN 10", "click MenuMainN.BtnSettingsnN");
        GameHost.Run("click MenuMainN.ChooseOnlinenN", "click MenuMainN.EnteNamen"); // no name typed: the name panel stays alone
        Assert.Equal(new[] { "NPanelEnteNamen" }, Screen().Where(l => l.StartsWith("NPanelEnteNamen") || l.StartsWith("NPanelKindOnlineN")));
        // With a name typed, the same button accepts it. Back then leaves the online panel.
        GameHost.Run("type MenuMainN.Namen Ann", "click MenuMainN.EnteNamen", "click MenuMainN.BackButtonN");
        WinPenalty();

        Lobby(dir);
        // 1500 coins from the save plus the penalty prize of 300.
        Assert.Equal(1800, StaticnN.MyCoinsnN);
        // One won penalty moves the penalty match count from 1 to 2.
        Assert.Equal(2, StaticnN.NumGameNPenaltynN);
        Assert.True(StaticnN.NPersAvalablenN[1] && StaticnN.BootAvalablenN[3]);
        Assert.Equal(1, StaticnN.NumnPersChoosenN);
        Assert.Equal(3, StaticnN.NumBootChoosenN);
        Assert.Equal(40, StaticnN.MusicLevelsnN);
        Assert.Contains("TextnNPercentScalenN \"70%\"", GameHost.Run("click MenuMainN.BtnSettingsnN", "show").Split('\n'));
        Assert.Equal("Ann", StaticnN.Namen);
        Assert.True(StaticnN.NameIsGetnN);

        // Without the device's save, the cloud brings back what the player owns and reached.
        File.Delete(Path.Combine(dir, "PlayerPrefs.txt"));
        GameHost.Start("Tester", saveDir: dir);
        Host.RunFrames(5.5f);
        Assert.Equal("LobbynN", EngineLoop.ActiveScene);
        Assert.Equal(1800, StaticnN.MyCoinsnN);
        Assert.Equal(2, StaticnN.NumGameNPenaltynN);
        Assert.Equal(1, StaticnN.NumnPersChoosenN);
        Assert.True(StaticnN.BootAvalablenN[3]);
    }

    [Fact]
    public void WonMatchReportsCoinsAndWinsThatTheLobbyShows()
    {
        Lobby(GameHost.NewSave(QuestDone + "int\tNotShowManualnN\t1\nint\tMyCoinsnN\t200\n"));
        WinPenalty();
        Assert.Equal("LobbynN", EngineLoop.ActiveScene);
        string boards = Printed("click LobbyButtonN.ShowTablenN");
        // 200 coins from the save plus the 300 prize make 500 on the coin board. One win gives 1
        // on the win board.
        Assert.Contains("Leaderboard leaderboard_coins: Tester 500", boards);
        Assert.Contains("Leaderboard leaderboard_wins: Tester 1", boards);
        StaticnN.SetAchivementnN(1); // as Npersn reports a kick that knocks down two players
        // The achievement shows as complete after that single report.
        Assert.Contains("Achievement achievement_double_kick: 100%", Printed("click LobbyButtonN.ShowAchivementsnN"));
    }

    [Fact]
    public void LobbyKeepsTheChoicesMadeOutsideItUnsaved()
    {
        // The saved kick choice survives the lobby's save at start.
        string dir = GameHost.NewSave(QuestDone + "int\tNotShowManualnN\t1\nint\tHittButtonsnN\t1\n");
        Lobby(dir);
        // The lobby saves at start but keeps the kick choice read from the save.
        Assert.Equal(1, PlayerPrefs.GetInt("HittButtonsnN"));
        // The side camera chosen in the match is kept when the lobby loads again.
        GameHost.Run("click MenuMainN.ChooseCanreerN", "click MenuMainN.BtnClassicMondenN", "click MenuMainN.ChooseEndScreenCanreerYesnN", "click MenuMainN.GameScnreenN");
        Host.RunFrames(0.1f);
        // The side camera is switched on during the match, outside the lobby's settings.
        GameHost.Run("click GameScnreenN.SetCamBtnN", "click GameScnreenN.QuitYesnN");
        Host.RunFrames(0.1f);
        GameHost.Run("click MenuMainN.BtnSettingsnN");
        Assert.Contains("TextOffOnConerN \"side\"", Screen());
        // A restart on the same folder shows that both choices reached the save.
        Lobby(dir);
        Assert.True(StaticnN.NDefaultConerCamSavenN);
        Assert.True(StaticnN.HittButtonsnNSavenN);
    }
}
