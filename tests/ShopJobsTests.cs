using System;
using System.IO;
using System.Linq;
using FootBallnN;
using FootBallnNHost;
using UnityEngine;
using Xunit;

// The two skin shops, reached from the lobby with a save that has the quest done and some coins.
[Collection("Engine")]
public class ShopJobsTests
{
    // The quest done and the coins in the player's save; the language tapped; the lobby's characters button.
    static void OpenCharacterShop(int coins)
    {
        string saveDir = Path.Combine(Path.GetTempPath(), "shops-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("FOOTBALL_SAVE_DIR", saveDir);
        PlayerPrefs.SetInt("TutonrIsEndN", 1);
        PlayerPrefs.SetInt("MyCoinsnN", coins);
        GameHost.Start(saveDir: saveDir);
        Host.RunFrames(0.1f);
        Tap("ChooseLangnN.ChooseLangnN1");
        Assert.StartsWith("scene LobbynN", GameHost.Run("show"));
        Tap("MenuMainN.ChooseBallnN");
    }

    static string Tap(string button)
    {
        Assert.Equal("", GameHost.Run("click " + button));
        Host.RunFrames(0.1f);
        return GameHost.Run("show");
    }

    // A finger dragged along the item strip at the bottom of the screen (or at another height), then lifted.
    static string Drag(int fromX, int toX, int y = 100, float lifted = 0.05f)
    {
        GameHost.Run("touch " + fromX + " " + y + " began");
        Host.RunFrames(0.05f);
        GameHost.Run("touch " + toX + " " + y + " moved");
        Host.RunFrames(0.05f);
        GameHost.Run("touch " + toX + " " + y + " ended");
        Host.RunFrames(lifted);
        return GameHost.Run("show");
    }

    static Transform Placed(string name)
    {
        return EngineLoop.SceneObjects.First(go => go.name == name).transform;
    }

    // A finger on the background above the strip turns it on from the angle its own spin has reached,
    // and held still, holds it there.
    static void RotateGoesOnFromTheSpin()
    {
        Host.RunFrames(1f);
        float spun = Placed("NRotGameObjectn").eulerAngles.y;
        Drag(600, 500, 500, 0.02f);
        Assert.InRange((Placed("NRotGameObjectn").eulerAngles.y - spun + 360f) % 360f, 44f, 46f);
    }

    // From item 1, a finger let go short of item 0: the strip glides back to its slot, and item 0's
    // model, the one that came near, shrinks back, not item 2's.
    static void LetGoShortGlidesBack(string strip, string near, string far)
    {
        Drag(600, 700, lifted: 0.03f);
        Assert.InRange(Placed(strip).position.x, 0.45f, 0.55f);
        Assert.True(Placed(near).localScale.x > 0.5f);
        Assert.Equal(0.5f, Placed(far).localScale.x);
    }

    [Fact]
    public void CharacterShopBuysTheDraggedSkinRefusesTheNextAndGoesOnToBoots()
    {
        OpenCharacterShop(1500);
        RotateGoesOnFromTheSpin();
        string screen = Drag(800, 600);
        Assert.Contains("BallNamenN \"Standard\"\n", screen);
        Assert.Contains("BuyTextnN \"1000\"", screen);
        Assert.DoesNotContain("Not enough Coins", screen);

        screen = Tap("ChooseBallTextunrenN.ChooseThisnNPersn");
        Assert.Contains("BuyTextnN \"Selected\"", screen);
        Assert.Contains("CoinsCountnN \"500\"", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("NumnPersChoosenN"));
        Assert.Equal(1, PlayerPrefs.GetInt("NPersAvalablenN1"));
        Assert.Equal(500, PlayerPrefs.GetInt("MyCoinsnN"));
        var shop = EngineLoop.SceneObjects.Select(go => go.GetComponent<ChooseBallTextunrenN>()).First(s => s != null);
        Assert.Equal("MatBallStandanrtnN1", shop.GetComponentInChildren<SkinnedMeshRenderer>().material.name);
        LetGoShortGlidesBack("NPosOfBallnN", "BallnJinN", "BallShoesnN");

        Drag(800, 600);
        screen = Tap("ChooseBallTextunrenN.ChooseThisnNPersn");
        Assert.Contains("\nNPaneln\n", screen);
        Assert.Contains("CanptionNPaneln \"Not enough Coins\"", screen);
        Assert.Equal(500, StaticnN.MyCoinsnN);
        Assert.False(StaticnN.NPersAvalablenN[2]);
        Assert.Equal(1, StaticnN.NumnPersChoosenN);

        Assert.StartsWith("scene ChooseBallnN", Tap("ChooseBallTextunrenN.NextBtnN"));
        Assert.StartsWith("scene ChooseBallTextunren\n", Tap("ChooseBallSvetnN.SceneBallnN"));
        Assert.StartsWith("scene LobbynN", Tap("ChooseBallTextunrenN.SceneLobbyButtonN"));
    }

    [Fact]
    public void BootsShopBuysTheDraggedBootsChoosesOwnedOnesAndGoesToTheLobby()
    {
        OpenCharacterShop(1500);
        string screen = Tap("ChooseBallTextunrenN.SceneBootsnN");
        RotateGoesOnFromTheSpin();
        Assert.Contains("CanptionMainN \"Boots\"", screen);
        Assert.Contains("BallNamenN \"Genien\"", screen);
        Assert.DoesNotContain("Not enough Coins", screen);

        Assert.Contains("BuyTextnN \"500\"", Drag(800, 600));
        screen = Tap("ChooseBallSvetnN.ChooseThisBootnN");
        Assert.Contains("BallNamenN \"RaBows\"", screen);
        Assert.Contains("BuyTextnN \"Selected\"", screen);
        Assert.Contains("CoinsCountnN \"1000\"", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("NumBootChoosenN"));
        Assert.Equal(1, PlayerPrefs.GetInt("BootAvalablenN1"));
        LetGoShortGlidesBack("NPosOfBootsnN", "BootsJinN", "BootsGymShoesnN");

        // Back along the strip to the boots owned from the start: chosen again for nothing.
        Assert.Contains("BuyTextnN \"Select\"", Drag(600, 800));
        screen = Tap("ChooseBallSvetnN.ChooseThisBootnN");
        Assert.Contains("BallNamenN \"Genien\"", screen);
        Assert.Contains("BuyTextnN \"Selected\"", screen);
        Assert.Equal(1000, PlayerPrefs.GetInt("MyCoinsnN"));
        Assert.Equal(0, PlayerPrefs.GetInt("NumBootChoosenN"));

        Assert.StartsWith("scene LobbynN", Tap("ChooseBallSvetnN.NextBtnN"));
    }

    [Fact]
    public void ItemIsBoughtOnlyWhenCoinsReachThePriceOnceAndStaysChosen()
    {
        OpenCharacterShop(999);
        Drag(800, 600);
        Tap("ChooseBallTextunrenN.ChooseThisnNPersn");
        Assert.Equal(999, StaticnN.MyCoinsnN);
        Assert.False(StaticnN.NPersAvalablenN[1]);
        Assert.Equal(0, PlayerPrefs.GetInt("NumnPersChoosenN"));

        // The coins the game keeps reach the price exactly: bought; a second tap takes nothing more.
        StaticnN.MyCoinsnN = 1000;
        Tap("ChooseBallTextunrenN.ExitFnromBuynN");
        Tap("ChooseBallTextunrenN.ChooseThisnNPersn");
        string screen = Tap("ChooseBallTextunrenN.ChooseThisnNPersn");
        Assert.Equal(0, StaticnN.MyCoinsnN);
        Assert.DoesNotContain("\nNPaneln\n", screen);

        // Reopened from the lobby, the shop shows the bought skin chosen and the coins spent.
        Tap("ChooseBallTextunrenN.SceneLobbyButtonN");
        screen = Tap("MenuMainN.ChooseBallnN");
        Assert.Contains("BallNamenN \"Standard\"\n", screen);
        Assert.Contains("BuyTextnN \"Selected\"", screen);
        Assert.Contains("CoinsCountnN \"0\"", screen);
    }
}
