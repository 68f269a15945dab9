/*
 * Shows a top banner ad from Start by building, requesting and loading it, and releases it on
 * destroy.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class BannerAds : MonoBehaviour
{
    private BannerView bannerView;

    private void Start()
    {
        RequestBanner();
    }

    private void OnDestroy()
    {
        // Relies on Start having set bannerView.
        bannerView.Destroy();
    }

    private void RequestBanner()
    {
        string bannerUnitID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        bannerView = new BannerView(bannerUnitID, AdSize.SmartBanner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }
}
