/*
 * Drives the menu scene as a player would and checks what it shows and what it stores. Each fact
 * starts on an empty prefs file with the menu already loaded by the GameTest constructor. It then
 * issues Program.Run commands, or calls a script or PlayerPrefs directly where no button reaches
 * the code. Facts about persistence press ExitGame, whose Application.Quit writes the prefs file,
 * then Restart, which reads that file back and rebuilds the menu.
 */
using System.Linq;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void FirstStartWritesTheDefaultsAndALaterStartKeepsWhatWasSaved()
    {
        UIController ui = Script<UIController>();
        Assert.Equal("10000", Text("MoneyText"));
        Assert.Equal(1f, ui.m_CarColorMaterial.color.r);
        Assert.True(Shown("WheelsA0") && Shown("WheelsB0"));
        Assert.False(Shown("WheelsA1"));
        Assert.Equal(0.2f, ui.m_Car.rearSuspensionDistances);
        Assert.Equal(new[] { 200f, 3000, 25000, 0, 20 },
            new[] { "MaxSpeedSlider", "MaxTorqueSlider", "MaxBrakeSlider", "MaxHandlingSlider", "MaxNitroSlider" }.Select(Slider));
        Assert.Equal("5000", Text("MaxNitroPrice"));

        // Starting from 10000: buying wheel 1 costs 5000, the second press mounts it at no charge,
        // and the first speed level costs the other 5000, leaving 0.
        Run("UIController.ScrollRight", "UIController.BuyOrMountWheels", "UIController.BuyOrMountWheels",
            "UIController.IncriseLevel max_speed", "UIController.ExitGame");
        Restart();

        Assert.Equal("0", Text("MoneyText"));
        Assert.True(Shown("WheelsA1"));
        Assert.False(Shown("WheelsA0"));
        Assert.Equal(220, Slider("MaxSpeedSlider"));
        Assert.Equal("10000", Text("MaxSpeedPrice"));
    }

    [Fact]
    public void BrowsingWheelsWrapsAroundAndResetsToTheMountedOnes()
    {
        // Scrolling left from the mounted wheel 0 wraps to 23, the last index under
        // Scenes.WheelCount, and that wheel is priced at 10000.
        Run("UIController.ScrollLeft");
        Assert.True(Shown("WheelsA23") && Shown("WheelsB23"));
        Assert.False(Shown("WheelsA0"));
        Assert.Equal("10000$ BUY", Text("BuyWheelButtonText"));

        // Scrolling right from 23 wraps back to 0, the mounted pair, where no buy button shows;
        // one step more reaches wheel 1 at 5000.
        Run("UIController.ScrollRight");
        Assert.False(Shown("BuyWheelButton"));
        Run("UIController.ScrollRight");
        Assert.True(Shown("BuyWheelButton"));
        Assert.Equal("5000$ BUY", Text("BuyWheelButtonText"));

        // SetMountedWheels shows the mounted pair 0 again but leaves the buy button shown, while
        // WheelsReset below also hides it.
        Run("UIController.SetMountedWheels");
        Assert.True(Shown("WheelsA0"));
        Assert.False(Shown("WheelsA1"));
        Assert.True(Shown("BuyWheelButton"));

        Run("UIController.ScrollRight", "UIController.WheelsReset");
        Assert.True(Shown("WheelsA0"));
        Assert.False(Shown("WheelsA2"));
        Assert.False(Shown("BuyWheelButton"));
    }

    [Fact]
    public void BuyingWheelsChargesOnceAndASecondPressMountsThem()
    {
        // Buying takes 10000 - 5000 = 5000 and only makes the wheel owned; car_wheels stays 0
        // until the second press mounts wheel 1 at no charge.
        Run("UIController.ScrollRight", "UIController.BuyOrMountWheels");
        Assert.Equal("5000", Text("MoneyText"));
        Assert.Equal("Set Wheels", Text("BuyWheelButtonText"));
        Assert.Equal(0, PlayerPrefs.GetInt("car_wheels"));

        Run("UIController.BuyOrMountWheels");
        Assert.Equal(1, PlayerPrefs.GetInt("car_wheels"));
        Assert.Equal("5000", Text("MoneyText"));
        Assert.False(Shown("BuyWheelButton"));
    }

    [Fact]
    public void WheelPricesFollowTheTiersAndTooLittleMoneyBuysNothing()
    {
        Run("UIController.ScrollRight");
        PlayerPrefs.SetInt("money", 4999);
        Run("UIController.BuyOrMountWheels");
        Assert.Equal("5000$ BUY", Text("BuyWheelButtonText"));
        Assert.Equal(4999, PlayerPrefs.GetInt("money"));

        string[] prices = new string[Scenes.WheelCount];
        // The loop scrolls only after the body has read the label, so prices[i] holds wheel i's
        // price, starting from wheel 1 reached above, and prices[0] stays null. The edges checked
        // below are wheel 10 at 5000, wheels 11 and 20 at 7500, and wheel 21 at 10000.
        for (int i = 1; i < Scenes.WheelCount; i++, Run("UIController.ScrollRight"))
        {
            prices[i] = Text("BuyWheelButtonText");
        }
        Assert.Equal(new[] { "5000$ BUY", "7500$ BUY", "7500$ BUY", "10000$ BUY" }, new[] { prices[10], prices[11], prices[20], prices[21] });

        PlayerPrefs.SetInt("money", 17500);
        // Twenty-four scrolls in all have wrapped back to wheel 0. Three steps left reach wheel
        // 21, which costs 10000 of the 17500 and leaves 7500; one more step reaches wheel 20 at
        // 7500 and leaves 0.
        Run("UIController.ScrollLeft", "UIController.ScrollLeft", "UIController.ScrollLeft", "UIController.BuyOrMountWheels");
        Assert.Equal("7500", Text("MoneyText"));
        Run("UIController.ScrollLeft", "UIController.BuyOrMountWheels");
        Assert.Equal("0", Text("MoneyText"));
        Run("UIController.ScrollRight", "UIController.ScrollRight", "UIController.BuyOrMountWheels");
        Assert.Equal("0", Text("MoneyText"));
        Assert.Equal("10000$ BUY", Text("BuyWheelButtonText"));
    }

    [Fact]
    public void EachUpgradeCostsItsLevelPriceAndRaisesItsStat()
    {
        // 25000 pays the first level of all five stats at 5000 each; the steps are speed +20,
        // torque +800, brake +3000, handling +0.01 and nitro +2.
        PlayerPrefs.SetInt("money", 25000);
        foreach (string type in new[] { "max_speed", "max_torque", "max_braking", "max_handling", "max_nitro" })
        {
            Run("UIController.IncriseLevel " + type);
        }
        Assert.Equal("0", Text("MoneyText"));
        Assert.Equal(new[] { 220f, 3800, 28000, 0.01f, 22 },
            new[] { "MaxSpeedSlider", "MaxTorqueSlider", "MaxBrakeSlider", "MaxHandlingSlider", "MaxNitroSlider" }.Select(Slider));
        Assert.All(new[] { "MaxSpeedPrice", "MaxTorquePrice", "MaxBrakePrice", "MaxHandlingPrice", "MaxNitroPrice" },
            price => Assert.Equal("10000", Text(price)));
        Assert.Equal(3800, PlayerPrefs.GetInt("car_max_torque"));
        Assert.Equal(28, PlayerPrefs.GetFloat("car_max_nitro"));
    }

    [Fact]
    public void AnUpgradeNeedsTheMoneyAndStopsAtLevelFive()
    {
        PlayerPrefs.SetInt("money", 4999);
        Run("UIController.IncriseLevel max_speed");
        Assert.Equal(200, Slider("MaxSpeedSlider"));
        Assert.Equal("5000", Text("MaxSpeedPrice"));
        Assert.Equal(4999, PlayerPrefs.GetInt("money"));

        // Five levels take the slider from 200 to 300 in steps of 20 and cost 100000 - 25000 =
        // 75000 in all.
        PlayerPrefs.SetInt("money", 100000);
        Run("UIController.IncriseLevel max_speed", "UIController.IncriseLevel max_speed", "UIController.IncriseLevel max_speed",
            "UIController.IncriseLevel max_speed", "UIController.IncriseLevel max_speed");
        Assert.Equal("25000", Text("MoneyText"));
        Assert.Equal("Max level", Text("MaxSpeedPrice"));
        Assert.False(Shown("MaxSpeedIcon"));
        Run("UIController.IncriseLevel max_speed");
        Assert.Equal("25000", Text("MoneyText"));
        Assert.Equal(300, Slider("MaxSpeedSlider"));

        Run("UIController.ExitGame");
        Restart();
        // After a restart the label reads "Max Level", not the "Max level" written right after the
        // last upgrade; the test pins each spelling where it appears.
        Assert.Equal("Max Level", Text("MaxSpeedPrice"));
        Assert.False(Shown("MaxSpeedIcon"));
    }

    [Fact]
    public void ScreensAndPanelsShowOneAtATime()
    {
        // Close from the shop goes back to the map screen that was open before it.
        Run("UIController.ShowMapScreen", "UIController.ShowShopScreen");
        Assert.True(Shown("ShopScene"));
        Assert.False(Shown("MapScene") || Shown("GarageScene"));
        Run("UIController.Close");
        Assert.True(Shown("MapScene"));
        Assert.False(Shown("ShopScene"));
        Run("UIController.ShowModeScreen");
        Assert.True(Shown("ModeScene") && Shown("Profile"));
        Run("UIController.ShowGarageScreen");
        Assert.True(Shown("GarageScene") && Shown("Profile"));
        Assert.False(Shown("ModeScene"));

        Run("UIController.HideShowExitGamePanel");
        Assert.True(Shown("ExitPanel"));
        Run("UIController.HideShowFacebookPanel");
        Assert.True(Shown("FacebookPanel"));
        Assert.False(Shown("ExitPanel"));
        Run("UIController.HideShowRatingPanel");
        Assert.True(Shown("RatingPanel"));
        Assert.False(Shown("FacebookPanel"));
        Run("UIController.HideShowVideoPanel");
        Assert.True(Shown("VideoPanel"));
        Assert.False(Shown("RatingPanel"));
        // A second HideShowVideoPanel closes the open panel. ShowHide gets the ExitPanel object
        // because Press turns a GameObject parameter into the scene object of that name.
        Run("UIController.HideShowVideoPanel", "UIController.ShowHide ExitPanel");
        Assert.False(Shown("VideoPanel"));
        Assert.True(Shown("ExitPanel"));
    }

    [Fact]
    public void LinksOpenAndExitSavesAndQuits()
    {
        bool quit = false;
        // The handler is removed again because Application.quitting is static and outlives this
        // test; Program.Main's own handler is not added, since the tests call Start, not Main.
        System.Action quitting = () => quit = true;
        Application.quitting += quitting;
        Assert.Contains("Application.OpenURL: https://example.com/page", Run("UIController.GoToLink https://example.com/page"));
        Run("UIController.ExitGame");
        Application.quitting -= quitting;
        Assert.True(quit);
        Assert.Contains("money\t10000", File.ReadAllLines(prefsFile));
    }

    [Fact]
    public void MapsStayLockedUntilUnlockedByName()
    {
        Assert.True(Shown("MountainMapLock") && Shown("CityMapLock"));
        Assert.False(Interactable("MountainMap") || Interactable("CityMap"));
        Assert.Equal("Best score: 0", Text("CityScore"));

        UnlockMaps maps = Script<UnlockMaps>();
        maps.UnlockMap("desert_map");
        Assert.True(Shown("MountainMapLock") && Shown("CityMapLock"));
        maps.UnlockMap("mountain_map");
        Assert.False(Shown("MountainMapLock"));
        Assert.True(Interactable("MountainMap"));
        Assert.True(Shown("CityMapLock"));
        maps.UnlockMap("city_map");
        Assert.False(Shown("CityMapLock"));

        Run("UIController.ExitGame");
        Restart();
        Assert.False(Shown("MountainMapLock") || Shown("CityMapLock"));
        Assert.True(Interactable("MountainMap") && Interactable("CityMap"));
    }

    [Fact]
    public void ARewardedVideoUnlocksTheChosenMap()
    {
        Assert.Contains("RewardBasedVideoAd shown", Run("RewardedVideoMap.ShowRewardBasedAd city_map"));
        Assert.False(Shown("CityMapLock"));
        Assert.True(Interactable("CityMap"));
        Assert.True(Shown("MountainMapLock"));
        Assert.Equal(1, PlayerPrefs.GetInt("city_map"));
        Assert.Equal("10000", Text("MoneyText"));
    }

    [Fact]
    public void ARewardedVideoPaysTenThousand()
    {
        Run("RewardedVideo.ShowRewardBasedAd");
        Assert.Equal("20000", Text("MoneyText"));
        Assert.Equal(20000, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void FacebookAndRatingPayTenThousandEachFourSecondsLaterAndOnlyOnce()
    {
        Assert.True(Shown("FacebookIcon") && Shown("RatingIcon"));
        Run("UIController.HideShowFacebookPanel", "FacebookStarRewarder.RewardFacebook");
        Assert.False(Shown("FacebookIcon") || Shown("FacebookPanel"));
        // Counted from the press, its own frame plus round(3.9 × 64) = 250 frames come to 251/64 =
        // 3.921875 s, short of four. "wait 0.1" adds round(6.4) = 6 frames, for 257/64 = 4.015625
        // s in all.
        Run("wait 3.9");
        Assert.Equal("10000", Text("MoneyText"));
        Run("wait 0.1");
        Assert.Equal("20000", Text("MoneyText"));

        // "wait 4" is 256 frames, so with the press's own frame 257/64 s pass, enough for the
        // rating reward.
        Run("FacebookStarRewarder.RewardRating", "wait 4");
        Assert.False(Shown("RatingIcon"));
        Assert.Equal("30000", Text("MoneyText"));

        Run("UIController.ExitGame");
        Restart();
        Assert.False(Shown("FacebookIcon") || Shown("RatingIcon"));
    }

    [Fact]
    public void PurchasesPayOnlyWhenTheStoreCallsBack()
    {
        // Press refuses every IAP method and prints the unpaid message; calling buy directly, as a
        // paid store callback would, adds 5000 to the starting 10000.
        Assert.Contains("not paid", Run("IAP.buy 5000"));
        Assert.Equal("10000", Text("MoneyText"));

        Script<IAP>().buy(5000);
        Assert.Equal("15000", Text("MoneyText"));
        Assert.Equal(15000, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void TheBannerIsRequestedAtTheTop()
    {
        // The banner line is printed while the menu's scripts start, so it appears in the output
        // captured by the GameTest constructor.
        Assert.Contains("smart banner shown at the Top", startOutput);
    }
}
