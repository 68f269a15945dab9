/*
 * Exercises the race flow end to end: each test sends text commands to Run and searches the output
 * it returns, then checks the active scene, PlayerPrefs values and UI text through helpers from
 * GameTest. The tests cover scene loading, in-race UI toggles, end-of-race payouts and best
 * scores, and interstitial and rewarded ads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RaceTests : GameTest
{
    [Fact]
    public void ScenesLoadThroughTheLoadingScreen()
    {
        Assert.Contains("DPLoadScreen: loading DesertScene", Run("UIController.load_scene DesertScene"));
        Assert.Equal("DesertScene", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("RCCCanvas"));

        Run("InRaceUIScript.LoadScene Menu");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        // Back in the menu the balance reads 10000, the figure the payout test below starts from.
        Assert.Equal("10000", Text("MoneyText"));
    }

    [Fact]
    public void TheRaceUIHidesTheEndAndEscapeTogglesTheExitMessage()
    {
        Run("UIController.load_scene RCC City");
        Assert.False(Shown("EndScreen") || Shown("ExitMessage"));
        Run("key Escape");
        Assert.True(Shown("ExitMessage"));
        Run("wait 1");
        Assert.True(Shown("ExitMessage"));
        Run("key Escape", "InRaceUIScript.ToggleGameObject EndScreen");
        Assert.False(Shown("ExitMessage"));
        Assert.True(Shown("EndScreen"));
    }

    [Fact]
    public void TheRaceEndPaysTheScoreAndKeepsTheBestOnlyWhenBeaten()
    {
        Run("UIController.load_scene WinterScene", "drive 64", "wait 1");
        string end = Run("InRaceUIScript.ShowEnd");
        Assert.True(Shown("EndScreen"));
        Assert.Contains("engine stopped", end);
        Assert.Contains("InterstitialAd shown", end);
        // Driving 64 then waiting gives a score of 65, so money goes from 10000 to 10065 and the
        // scene's best is stored under the scene's own name.
        Assert.Equal(10065, PlayerPrefs.GetInt("money"));
        Assert.Equal(65, PlayerPrefs.GetInt("WinterScene"));

        Run("InRaceUIScript.LoadScene WinterScene", "drive 32", "wait 1", "InRaceUIScript.ShowEnd", "InRaceUIScript.LoadScene Menu");
        // The second race adds 32 (10065 + 32 = 10097). Since 32 is below 65, the best stays 65,
        // and a scene never raced shows 0.
        Assert.Equal("10097", Text("MoneyText"));
        Assert.Equal("Best score: 65", Text("WinterScore"));
        Assert.Equal("Best score: 0", Text("DesertScore"));
    }

    [Fact]
    public void TheInterstitialShowsOnceAtTheStartOfARace()
    {
        Assert.Contains("InterstitialAd shown", Run("UIController.load_scene MountainScene"));
        Assert.DoesNotContain("InterstitialAd shown", Run("wait 5"));
    }

    [Fact]
    public void TheNoAdsPurchaseStopsTheInterstitial()
    {
        Script<IAP>().buy_no_ads();
        Assert.DoesNotContain("InterstitialAd", Run("UIController.load_scene MountainScene", "wait 1", "InRaceUIScript.ShowEnd"));
    }

    [Fact]
    public void AVideoAfterAnotherVisitToTheMenuPaysOnce()
    {
        Run("UIController.load_scene WinterScene", "InRaceUIScript.LoadScene Menu", "RewardedVideo.ShowRewardBasedAd");
        // One reward of 10000 is added to the starting 10000; a second payout would make it read
        // 30000.
        Assert.Equal("20000", Text("MoneyText"));
    }
}
