using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adds 10000 money for each completed rewarded video, using the RewardBasedVideoAd singleton that
/// other scripts also use.
/// </summary>
public class RewardedVideo : MonoBehaviour {

    private RewardBasedVideoAd rewardBasedVideoAd;
    public Text m_CurrentMoney;


    // Use this for initialization
    void Start () {
        // Instance is one object for the whole app, so the handlers attached here also receive
        // events from requests made by other scripts.
        this.rewardBasedVideoAd = RewardBasedVideoAd.Instance;

        // Called when an ad request has successfully loaded.
        rewardBasedVideoAd.OnAdLoaded += HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        rewardBasedVideoAd.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        rewardBasedVideoAd.OnAdOpening += HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        rewardBasedVideoAd.OnAdStarted += HandleRewardBasedVideoStarted;
        // Called when the ad is closed.
        rewardBasedVideoAd.OnAdClosed += HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        rewardBasedVideoAd.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

        LoadRewardBasedAd();
    }

    // The ad is shared, so a destroyed copy must leave it.
    void OnDestroy () {
        rewardBasedVideoAd.OnAdLoaded -= HandleRewardBasedVideoLoaded;
        rewardBasedVideoAd.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideoAd.OnAdOpening -= HandleRewardBasedVideoOpened;
        rewardBasedVideoAd.OnAdStarted -= HandleRewardBasedVideoStarted;
        rewardBasedVideoAd.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideoAd.OnAdClosed -= HandleRewardBasedVideoClosed;
        rewardBasedVideoAd.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
    }

    public void LoadRewardBasedAd()
    {
        string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";
        this.rewardBasedVideoAd.LoadAd(new AdRequest.Builder().Build(), adUnitId);
    }
   
    public void ShowRewardBasedAd()
    {
        if (this.rewardBasedVideoAd.IsLoaded())
        {
            // Called when the user should be rewarded for watching this video; the ad is shared.
            rewardBasedVideoAd.OnAdRewarded += HandleRewardBasedVideoRewarded;
            // Attaching the reward handler only here, and removing it on close, keeps rewards
            // earned through another script's Show from paying out in this one.
            this.rewardBasedVideoAd.Show();
        }
        else
        {
            MonoBehaviour.print("Dude, your ad's not loading yet.");
        }

    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // A failed load is retried, and because the ad is shared, a failure in another script's
        // request also triggers this reload.
        LoadRewardBasedAd();
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // Detaching here means the next reward, which may come from another script, is not handled
        // by this object.
        rewardBasedVideoAd.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        LoadRewardBasedAd();
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        int money = PlayerPrefs.GetInt("money");
        // For example, a stored balance of 2500 becomes 12500.
        money += 10000;
        PlayerPrefs.SetInt("money", money);
        m_CurrentMoney.text = money.ToString();
        LoadRewardBasedAd();
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
    }
}
