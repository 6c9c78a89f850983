// Stand-in for the mobile ads SDK (GoogleMobileAds.Api), NOT the real SDK: written for this project
// from its one caller (src/AdmobManager.cs). No network, no ads: a banner, an interstitial and the
// rewarded video load at once when asked (the banner raises its loaded event); a banner remembers whether it
// is shown; an interstitial's Show counts, closes at once and must be loaded again; the rewarded
// video's Show, when loaded, raises started, rewarded and closed, and must be loaded again.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private AdRequest() { }

        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
        private AdSize() { }
    }

    public enum AdPosition { Bottom }

    public class Reward : EventArgs { }

    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdFailedToLoad; // never raised: loads always succeed

        public bool IsShown { get; private set; }
        public bool IsDestroyed { get; private set; }

        public BannerView(string adUnitId, AdSize size, AdPosition position) { }

        public void LoadAd(AdRequest request)
        {
            if (!IsDestroyed) OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show() { if (!IsDestroyed) IsShown = true; }
        public void Hide() { IsShown = false; }
        public void Destroy() { IsDestroyed = true; IsShown = false; }
    }

    public class InterstitialAd
    {
        /// <summary>Interstitials shown so far, over all instances (a new one is made after each close).</summary>
        public static int ShowCount { get; set; }

        public event EventHandler<EventArgs> OnAdClosed;

        public bool IsDestroyed { get; private set; }
        private bool loaded;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) { if (!IsDestroyed) loaded = true; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            ShowCount++;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() { IsDestroyed = true; loaded = false; }
    }

    public class RewardBasedVideoAd
    {
        private static RewardBasedVideoAd instance;
        public static RewardBasedVideoAd Instance => instance ??= new RewardBasedVideoAd();

        /// <summary>Drops the shared instance (and its handlers), so the next Instance is fresh. For tests.</summary>
        public static void Reset() { instance = null; }

        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        private bool loaded;

        private RewardBasedVideoAd() { }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
