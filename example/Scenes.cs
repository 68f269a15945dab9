using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code as the editor wires them: the menu, and the four race
/// scenes, which share one layout.
/// </summary>
public static class Scenes
{
    public const string Menu = "Menu";
    /// <summary>
    /// Sizes both wheel arrays, giving indices 0 to 23; the tests also read it to walk every wheel.
    /// </summary>
    public const int WheelCount = 24;
    public static readonly string[] Races = { "WinterScene", "DesertScene", "MountainScene", "RCC City" };

    // A name that is not a race scene loads the menu.
    public static string Build(string sceneName)
    {
        // Contains compares with exact, case-sensitive equality, so "desertscene" is not a race
        // and builds the menu.
        if (Races.Contains(sceneName))
        {
            BuildRace();
            // The race keeps its own name as the active scene's name, so the four races differ
            // only there, and ScoreCreator.AddMoney keys each best score by it.
            return sceneName;
        }
        BuildMenu();
        return Menu;
    }

    static void BuildMenu()
    {
        UIController ui = Add<UIController>("UIController");
        ui.m_GarageScene = Object("GarageScene");
        ui.m_MapScene = Object("MapScene", false);
        ui.m_ModeScene = Object("ModeScene", false);
        ui.m_ShopScene = Object("ShopScene", false);
        ui.m_Profile = Object("Profile", false);

        ui.m_CarColorMaterial = new Material { name = "CarPaint" };
        // This car is left Untagged, so the drive command's FindWithTag("Player") finds no car
        // while the menu is loaded.
        ui.m_Car = Add<RCC_CarControllerV3>("Car");
        ui.m_CarWheelsArrayA = Enumerable.Range(0, WheelCount).Select(i => Object("WheelsA" + i)).ToArray();
        ui.m_CarWheelsArrayB = Enumerable.Range(0, WheelCount).Select(i => Object("WheelsB" + i)).ToArray();
        ui.m_BuyWheelButton = Object("BuyWheelButton");
        ui.m_BuyWheelButtonTxt = Add<Text>("BuyWheelButtonText");
        // This one money label is also handed to the rewarder, IAP and RewardedVideo below, so all
        // of them write the same Text.
        Text money = ui.m_MoneyText = Add<Text>("MoneyText");

        // Only the range is set here, so the value stays 0 even when that is below a minimum such
        // as 200. Once a script assigns a value, the setter clamps it, so 350 would become 300.
        ui.m_MaxSpeedSlider = Slider("MaxSpeedSlider", 200, 300);
        ui.m_MaxTorqueSlider = Slider("MaxTorqueSlider", 3000, 7000);
        ui.m_MaxBrakeSlider = Slider("MaxBrakeSlider", 25000, 40000);
        ui.m_MaxHandlingSlider = Slider("MaxHandlingSlider", 0, 0.05f);
        ui.m_MaxNitroSlider = Slider("MaxNitroSlider", 20, 30);
        ui.m_MaxSpeedPrice = Add<Text>("MaxSpeedPrice");
        ui.m_MaxTorquePrice = Add<Text>("MaxTorquePrice");
        ui.m_MaxBrakePrice = Add<Text>("MaxBrakePrice");
        ui.m_MaxHandlingPrice = Add<Text>("MaxHandlingPrice");
        ui.m_MaxNitroPrice = Add<Text>("MaxNitroPrice");
        ui.m_MaxSpeedIcon = Object("MaxSpeedIcon");
        ui.m_MaxTorqueIcon = Object("MaxTorqueIcon");
        ui.m_MaxBrakeIcon = Object("MaxBrakeIcon");
        ui.m_MaxHandlingIcon = Object("MaxHandlingIcon");
        ui.m_MaxNitroIcon = Object("MaxNitroIcon");

        ui.m_ExitPanel = Object("ExitPanel", false);
        ui.m_FacebookPanel = Object("FacebookPanel", false);
        ui.m_RatingPanel = Object("RatingPanel", false);
        ui.m_VideoPanel = Object("VideoPanel", false);

        UnlockMaps maps = Add<UnlockMaps>("UnlockMaps");
        // Each map is the GameObject of a Button, so its interactable flag can be found through
        // the object's name.
        maps.m_MountainMap = Add<Button>("MountainMap").gameObject;
        maps.m_CityMap = Add<Button>("CityMap").gameObject;
        maps.m_MountainMapLock = Object("MountainMapLock");
        maps.m_CityMapLock = Object("CityMapLock");
        maps.m_WinterScore = Add<Text>("WinterScore");
        maps.m_DesertScore = Add<Text>("DesertScore");
        maps.m_MountainScore = Add<Text>("MountainScore");
        maps.m_CityScore = Add<Text>("CityScore");

        FacebookStarRewarder rewarder = Add<FacebookStarRewarder>("FacebookStarRewarder");
        rewarder.m_FacebookIcon = Object("FacebookIcon");
        rewarder.m_RatingIcon = Object("RatingIcon");
        rewarder.m_MoneyText = money;
        rewarder.m_FacebookPanel = ui.m_FacebookPanel;
        rewarder.m_RatingPanel = ui.m_RatingPanel;

        Add<IAP>("IAP").m_MoneyText = money;
        Add<RewardedVideo>("RewardedVideo").m_CurrentMoney = money;
        Add<RewardedVideoMap>("RewardedVideoMap").m_Unlocker = maps.gameObject;
        Add<BannerAds>("BannerAds");
    }

    static void BuildRace()
    {
        // The Player tag lets ScoreCreator.Start find this car; it is set in time because Build
        // returns before the load calls Start.
        Add<RCC_CarControllerV3>("Car").gameObject.tag = "Player";
        Add<ScoreCreator>("ScoreController");
        InRaceUIScript ui = Add<InRaceUIScript>("RCCCanvas");
        ui.gameObject.AddComponent<InGameInterstitial>();
        ui.m_ExitMessage = Object("ExitMessage", false);
        ui.m_EndScene = Object("EndScreen");
    }

    /// <summary>
    /// The GameObject constructor adds the object to PlayerLoop.objects, so it joins the scene
    /// being built; lookups by name take the first match, so names here stay distinct.
    /// </summary>
    static GameObject Object(string name, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(active);
        return gameObject;
    }

    static T Add<T>(string name) where T : Component, new() => Object(name).AddComponent<T>();

    static Slider Slider(string name, float min, float max)
    {
        Slider slider = Add<Slider>(name);
        slider.minValue = min;
        slider.maxValue = max;
        return slider;
    }
}
