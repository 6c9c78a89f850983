/*
 * Keeps one persistent object that loads and shows Google Mobile Ads banner, interstitial and
 * rewarded video ads, and pays out rewards. Awake keeps the first instance across scene loads and,
 * unless DataScript reports the remove-ads purchase, starts a banner and an interstitial request;
 * the rewarded video is requested in both cases. Ad events drive reloading: a loaded banner shows
 * itself, a failed banner clears the pending flag so a later ShowBanner retries, and closing an
 * interstitial or rewarded video requests the next one. Callers set currentRewardVideoMode and
 * rewardValue before showing a video, and HandleRewardBasedVideoRewarded reads them when the
 * reward event fires.
 */
using System;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdmobManager : MonoBehaviour {

    /// <summary>
    /// Compared against currentRewardVideoMode in HandleRewardBasedVideoRewarded; only MODE_ADDCOIN
    /// and MODE_DOUBLE_COIN have a branch there.
    /// </summary>
    public int MODE_ADDCOIN = 1;
    public int MODE_TRY_CHAR = 2;
    public int MODE_DOUBLE_COIN = 3;

    public int currentRewardVideoMode;

    /// <summary>
    /// Set by the first Awake; later copies destroy themselves, so callers reach the surviving
    /// manager through this field.
    /// </summary>
    public static AdmobManager Instance;

    /// <summary>
    /// Time of the last interstitial attempt through CheckTimeToShowFullBanner; Awake seeds it with
    /// the current time, so no interstitial comes in the first 30 seconds.
    /// </summary>
    DateTime lastTime;

    /// <summary>
    /// Set only by ShowRewardVideoResetTime; before that it holds DateTime's default value, so
    /// CheckTimeToShowRewardButton returns true.
    /// </summary>
    DateTime lastVideoTime;

    private InterstitialAd interstitial;
    private BannerView bannerView;
    public RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// With isRequestingBanner, this keeps RequestBanner from starting a second load while one is
    /// pending or after one has succeeded.
    /// </summary>
    public bool hasLoadBanner;

    public string bannerId = "YOUR_BANNER_AD_UNIT_ID";
    public string fullAdsId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    public string rewardAdsId = "YOUR_REWARDED_AD_UNIT_ID";

    public int rewardValue = 0;
    public bool isRemoveAds = false;
    bool isRequestingBanner = false;
    /// <summary>
    /// Prevents adding the rewarded-video handlers again, because RequestRewardBasedVideo runs
    /// after every close on the same shared RewardBasedVideoAd.Instance.
    /// </summary>
    bool rewardVideoHandlerset = false;

    private void Awake()
    {
        lastTime = DateTime.UtcNow;
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            if(!DataScript.Instance.IsBuyRemoveAds())
            {
                RequestBanner();
                RequestInterstitial();
            }
            RequestRewardBasedVideo();
        }
        else if (this != Instance)
        {
            // Any further manager, such as one created when its scene loads again, is removed so
            // only the persistent one handles ads.
            Destroy(gameObject);
        }
    }

    public void CheckTimeToShowFullBanner()
    {
        
        DateTime time = DateTime.UtcNow;
        // Example: if the last attempt was 31 seconds ago, ms is 31000, above 30000, so lastTime
        // moves to now and a show starts; a call 10 seconds later sees 10000 and does nothing.
        double ms = (time - lastTime).TotalMilliseconds;
        
        if (ms > 30000)
        {
            // lastTime is reset before it is known whether an interstitial is loaded, so a call
            // that finds none ready still starts a new 30-second wait.
            lastTime = time;
            StartCoroutine(ShowFullBannerAfterDelay());
        }
    }

    public IEnumerator ShowFullBannerAfterDelay()
    {
        // WaitForSeconds uses scaled time, so this pause lengthens when Time.timeScale is lowered.
        yield return new WaitForSeconds(0.5f);
        ShowFullBanner();
    }

    public void ShowFullBanner()
    {
        if(DataScript.Instance.IsBuyRemoveAds()) return;
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            // When nothing is loaded, a fresh request is made and no ad shows on this call.
            RequestInterstitial();
        }
    }

    private void RequestBanner()
    {
        if(DataScript.Instance.IsBuyRemoveAds()) return;
        if (!isRequestingBanner && !hasLoadBanner)
        {
            isRequestingBanner = true;
            // A banner that failed to load is destroyed before its replacement is made.
            if (bannerView != null)
            {
                bannerView.Destroy();
            }
            bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
         
            // Register for ad events.
            bannerView.OnAdLoaded += HandleOnBannerLoaded;
            bannerView.OnAdFailedToLoad += HandleOnBannerLoadFailed;
            
            // Load a banner ad.
            AdRequest request = new AdRequest.Builder().Build();
            bannerView.LoadAd(request);
        }
    }

    public void HandleOnBannerLoaded(object sender, EventArgs args)
    {
        // Marks the banner as loaded so later RequestBanner calls do nothing; isRequestingBanner
        // stays true after a success.
        hasLoadBanner = true;
        ShowBanner();
    }

    public void HandleOnBannerLoadFailed(object sender, EventArgs args)
    {
        // Clearing the flag lets the next ShowBanner or RequestBanner call build a new banner.
        isRequestingBanner = false;
    }

    public void ShowBanner()
    {
        if(DataScript.Instance.IsBuyRemoveAds()) return;
        if (!hasLoadBanner)
        {
            RequestBanner();
        }
        else if (GameManagerTest.instance != null)
        {
            // A loaded banner is shown only when a GameManagerTest instance exists and the game
            // state is not GameState.Game; otherwise the call does nothing.
            if (GameManagerTest.instance.GM.gameState != GameState.Game)
            {
                bannerView.Show();
            }
        }
    }

    public void HideBanner()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }

    public void DestroyBanner()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
    }

    /// <summary>
    /// Each call destroys the last interstitial and creates a new one, because an interstitial can be
    /// shown only once.
    /// </summary>
    private void RequestInterstitial()
    {
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        interstitial = new InterstitialAd(fullAdsId);
        // Closing the ad fires HandleOnFullAdsClose, which replaces it, so a new interstitial
        // starts loading after each one is closed.
        interstitial.OnAdClosed += HandleOnFullAdsClose;

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        interstitial.LoadAd(request);
    }

    public void HandleOnFullAdsClose(object sender, EventArgs args)
    {
        RequestInterstitial();
    }

    public void RequestRewardBasedVideo()
    {
        // RewardBasedVideoAd.Instance is shared, so each call reloads the same object rather than
        // creating a new one.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        if (!rewardVideoHandlerset)
        {
            // Called when an ad request has successfully loaded.
            rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
            // Called when the user should be rewarded for watching a video.
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            // Called when the ad is closed.
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            rewardVideoHandlerset = true;
        }

        AdRequest request = new AdRequest.Builder().Build();
        
        rewardBasedVideo.LoadAd(request, rewardAdsId);
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // MODE_ADDCOIN adds rewardValue to the saved coins through DataScript; MODE_DOUBLE_COIN
        // doubles GameManagerTest.instance.currentCoin, so 40 becomes 80; other modes change
        // nothing.
        if(currentRewardVideoMode == MODE_ADDCOIN)
        {
            DataScript.Instance.AddCoin(rewardValue);
        
        }else if(currentRewardVideoMode == MODE_DOUBLE_COIN)
        {
            GameManagerTest.instance.currentCoin *= 2;
        }
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // Requesting right after the close gets the next video ready for HasLoadVideo and the next
        // show.
        RequestRewardBasedVideo();
    }

    public void ShowRewardVideo()
    {

        // Unlike ShowRewardVideoResetTime, this leaves lastVideoTime unchanged, so the 60-second
        // reward-button wait does not restart.
        rewardBasedVideo.Show();
    }

    public void ShowRewardVideoResetTime()
    {
        rewardBasedVideo.Show();
        lastVideoTime = DateTime.UtcNow;
    }

    void OnDestroy()
    {
        if (bannerView != null || interstitial != null)
        {
            DestroyBanner();
            interstitial.Destroy();
        }
    }

    public bool HasLoadVideo()
    {
        return rewardBasedVideo.IsLoaded();
    }

    public bool CheckTimeToShowRewardButton()
    {
        
        DateTime time = DateTime.UtcNow;
        // Example: 45 seconds after ShowRewardVideoResetTime, ms is 45000, which is not above
        // 60000, so the result is false; after 61 seconds it is true.
        double ms = (time - lastVideoTime).TotalMilliseconds;

        if (ms > 60000)
        {
            return true;
        }
        return false;
    }
}
