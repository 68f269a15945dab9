/*
 * Loads a Google Mobile Ads interstitial on start, and Update shows it as soon as the first one
 * loads. ShowInterstitial can also be called from outside. Closing an ad or failing to load one
 * starts a new load, so another ad is kept ready. The ad object is released when the component is
 * destroyed.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class InGameInterstitial : MonoBehaviour {



	private InterstitialAd interstitial;
    /// <summary>
    /// Set once an ad is loaded, even if it was not shown, so Update stops trying after that.
    /// </summary>
    private bool interstitial_showed = false;

	// Use this for initialization
	void Start () {

        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);

        interstitial.OnAdLoaded += HandleOnAdLoaded;
        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        interstitial.OnAdOpening += HandleOnAdOpened;
        interstitial.OnAdClosed += HandleOnAdClosed;
        interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;


        LoadAd();

	}

	void OnDestroy () {
		this.interstitial.Destroy();
	}

    public void LoadAd()
    {
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        this.interstitial.LoadAd(request);
    }
	
	// Update is called once per frame
	void Update () {
		if(interstitial_showed == false) {
            ShowInterstitial();
        }

    }

	public void ShowInterstitial() {
		if(this.interstitial.IsLoaded()) {
            interstitial_showed = true;
            // GetInt gives 0 for a missing key, so no ad is shown until "has_ads" has been set to
            // 1.
            if (PlayerPrefs.GetInt("has_ads") == 1) {
                this.interstitial.Show();
            }
		}
	}

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // Loads again so that a later show call has an ad ready.
        LoadAd();
    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        LoadAd();
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
    }

}
