/*
 * Tests for StaticnN's shared static state, in two parts. One test checks that a player's saved
 * state survives a save and a reload, using a temporary folder named by the FOOTBALL_SAVE_DIR
 * variable. The other checks that the shown texts follow LanguagenN. Each test resets the statics
 * it changes in its finally block, so later tests in the shared "Engine" collection do not inherit
 * them.
 */
using System;
using System.IO;
using FootBallnN;
using Xunit;

[Collection("Engine")]
public class StaticnNTests
{
    [Fact]
    public void PlayersStateSurvivesSavenNThenGetUsenrMathNDatasn()
    {
        string saveDir = Path.Combine(Path.GetTempPath(), "staticn-" + Guid.NewGuid().ToString("N"));
        string oldSaveDir = Environment.GetEnvironmentVariable("FOOTBALL_SAVE_DIR");
        // The new, empty folder means the first GetUsenrMathNDatasn finds no save and loads the
        // first-run defaults asserted below. The old value is kept so it can be restored
        // afterwards.
        Environment.SetEnvironmentVariable("FOOTBALL_SAVE_DIR", saveDir);
        try
        {
            // First run: skin and boots 0 owned, level 1 everywhere, music at 50, sound on, quest not done.
            StaticnN.GetUsenrMathNDatasn();
            Assert.True(StaticnN.NPersAvalablenN[0] && StaticnN.BootAvalablenN[0] && !StaticnN.NPersAvalablenN[1]);
            Assert.Equal(1, StaticnN.NumGameNPenaltynN);
            Assert.Equal(50, StaticnN.MusicLevelsnN);
            Assert.True(StaticnN.SoundOnN);
            Assert.False(StaticnN.TutonrIsEndN);

            // A boot bought in the shop, a level won, settings and the quest done.
            StaticnN.MondenN = 1;
            StaticnN.MyCoinsnN = 700;
            StaticnN.SaveChoosenBootnN(3, true);
            StaticnN.NumGameAllVsAllnN = 4;
            StaticnN.MusicLevelsnN = 80;
            StaticnN.SoundOnN = false;
            StaticnN.HittButtonsnN = true;
            StaticnN.NDefaultConerCamSavenN = true;
            StaticnN.TutonrIsEndN = true;
            StaticnN.CountOnlineWinsnN = 2;
            StaticnN.SavenN();
            // The quest plays with swipe and leaves the saved kick choice alone.
            StaticnN.MondenN = 3;
            StaticnN.HittButtonsnN = false;
            StaticnN.SavenN();

            // These values are changed in memory after the save. Only a real reload from disk can
            // bring back the 700 coins, boot 3 and level 4 asserted below.
            StaticnN.MyCoinsnN = 0;
            StaticnN.BootAvalablenN[3] = false;
            StaticnN.NumGameAllVsAllnN = 1;
            StaticnN.GetUsenrMathNDatasn();

            Assert.Equal(700, StaticnN.MyCoinsnN);
            Assert.True(StaticnN.BootAvalablenN[3]);
            Assert.Equal(3, StaticnN.NumBootChoosenN);
            Assert.Equal(3, StaticnN.NumBootnN);
            Assert.Equal(4, StaticnN.NumGameAllVsAllnN);
            Assert.Equal(80, StaticnN.MusicLevelsnN);
            Assert.False(StaticnN.SoundOnN);
            // This is still true although the second save ran with HittButtonsnN false, because
            // that save was made with MondenN 3.
            Assert.True(StaticnN.HittButtonsnNSavenN);
            Assert.True(StaticnN.NDefaultConerCamSavenN);
            Assert.True(StaticnN.TutonrIsEndN);
            Assert.Equal(2, StaticnN.CountOnlineWinsnN);
        }
        finally
        {
            // Loading from an empty subfolder puts the statics back to first-run defaults before
            // the variable is restored and the folder deleted.
            Environment.SetEnvironmentVariable("FOOTBALL_SAVE_DIR", Path.Combine(saveDir, "fresh"));
            StaticnN.GetUsenrMathNDatasn();
            StaticnN.MondenN = 1;
            Environment.SetEnvironmentVariable("FOOTBALL_SAVE_DIR", oldSaveDir);
            Directory.Delete(saveDir, true);
        }
    }

    [Fact]
    public void TextsFollowTheLanguage()
    {
        // Set to 5 so that both languages' player-count texts can be checked against a known
        // number.
        StaticnN.CountGamenrInGamenN = 5;
        try
        {
            StaticnN.LanguagenN = 0;
            Assert.Equal("You", StaticnN.YounN);
            Assert.Equal("Match 3", StaticnN.MatchNamenN(3));
            Assert.Equal("Players in game: 5", StaticnN.TextCountGamInGamenN());

            StaticnN.LanguagenN = 1;
            Assert.Equal("Вы", StaticnN.YounN);
            Assert.Equal("Матч 3", StaticnN.MatchNamenN(3));
            // Only the language 1 check covers -1, which gets a name of its own instead of a
            // numbered match.
            Assert.Equal("Обучение", StaticnN.MatchNamenN(-1));
            Assert.Equal("Игроков в игре: 5", StaticnN.TextCountGamInGamenN());
        }
        finally
        {
            StaticnN.LanguagenN = 0;
            StaticnN.CountGamenrInGamenN = 0;
        }
    }
}
