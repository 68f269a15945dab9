// Plain stand-in for Google Mobile Ads (GoogleMobileAds.Api): no ad network is reached. A load
// always succeeds; showing a loaded ad prints what is shown, raises its events and unloads it.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class Reward : EventArgs { }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) => Console.WriteLine($"Ads: smart banner shown at the {position} ({adUnitId})");

        public void Destroy() => Console.WriteLine("Ads: smart banner removed");
    }

#pragma warning disable CS0067 // The stand-in never fails to load and is never clicked.
    public abstract class Ad
    {
        protected bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// The load finishes inside the LoadAd call and raises OnAdLoaded at once, whereas the SDK
        /// loads over the network and raises it later.
        /// </summary>
        protected void Load()
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        /// <summary>
        /// Opening, any reward and closing all happen within this call, whereas in the SDK they
        /// follow later, as the user watches and closes the ad.
        /// </summary>
        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            Console.WriteLine($"Ads: {GetType().Name} shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Watch();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Watch() { }
    }
#pragma warning restore CS0067

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) => Load();

        public void Destroy() => loaded = false;
    }

    // One instance shared by all its users, as in the SDK.
    public class RewardBasedVideoAd : Ad
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) => Load();

        protected override void Watch()
        {
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward());
        }
    }
}
