/*
 * Wraps the Google Mobile Ads SDK behind static calls for one bottom banner, two interstitials and
 * three rewarded videos, each held in its own static field. InitAD initializes the SDK with the
 * app id and preloads the first interstitial and all three videos. The banner and the second
 * interstitial are loaded only when asked for. Every request path returns early when Unity reports
 * no network, which leaves the field as it was. Closing an interstitial or video reloads the same
 * object, so the next show call finds a fresh ad. A granted or refused video reward is forwarded
 * to Platform.LocalVideoReward.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using GoogleMobileAds.Api;

public class ADInterFace : MonoBehaviour
{
    /// <summary>
    /// Static, so one banner is shared by every caller; it stays null until RequestBanner runs
    /// while the network is reachable.
    /// </summary>
    private static BannerView bannerView;
    private static InterstitialAd interstitial;
    private static InterstitialAd interstitial2;
    /// <summary>
    /// Each rewarded video has its own instance, bound to its own unit id in ADCommon and its own
    /// set of handlers.
    /// </summary>
    private static RewardBasedVideoAd rewardAd;
    private static RewardBasedVideoAd rewardAd2;
    private static RewardBasedVideoAd rewardAd3;

    public static void InitAD()
    {
        // Runs first, so the SDK is set up before the loads that follow are issued.
        MobileAds.Initialize(ADCommon.AD_APP_ID);
        RequestInterstitial();
        RequestVideoAd();
        RequestVideoAd2();
        RequestVideoAd3();
    }

    /// banner
    public static void RequestBanner()
    {
        if(Application.internetReachability==NetworkReachability.NotReachable)
        {
            return;
        }
        // Builds a new BannerView at the bottom of the screen; ShowBanner calls this only while
        // the field is null, so later shows reuse the same banner.
        bannerView = new BannerView(ADCommon.AD_BANNER_ID, AdSize.Banner, AdPosition.Bottom);

        AdRequest request = new AdRequest.Builder().Build();

        bannerView.LoadAd(request);
    }

    public static void HideBanner()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }

    }

    public static void ShowBanner()
    {
        if (bannerView == null)
        {
            // With no banner yet, this only requests one; offline, nothing happens and the field
            // stays null, so a later call tries again.
            RequestBanner();
        }
        else
        {
            bannerView.Show();
        }
    }

    /// interstitial
    public static void RequestInterstitial()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }

        interstitial = new InterstitialAd(ADCommon.AD_INTERSTITIAL_ID);

        // The close handler reloads this same object, so this subscription is made once for each
        // new instance.
        interstitial.OnAdClosed += InterstitalClosed;
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }

    public static void ShowInterstitial()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }
        // Shows only when a load has finished; otherwise the call does nothing and the caller gets
        // no signal.
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    private static void InterstitalClosed(object sender, EventArgs args)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }
        // Reloads into the existing instance instead of creating a new one, which keeps the
        // subscription made in RequestInterstitial.
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    /// interstitial 2
    public static void RequestInterstitial2()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }
        // Mirrors the first interstitial with its own unit id and handler; InitAD does not request
        // it, so RequestInterstitial2 must run before ShowInterstitial2 can show anything.
        interstitial2 = new InterstitialAd(ADCommon.AD_INTERSTITIAL_ID_2);

        interstitial2.OnAdClosed += InterstitalClosed2;
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial2.LoadAd(request);
    }

    public static void ShowInterstitial2()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }
        if (interstitial2 != null && interstitial2.IsLoaded())
        {
            interstitial2.Show();
        }
    }

    private static void InterstitalClosed2(object sender, EventArgs args)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }
        interstitial2.LoadAd(new AdRequest.Builder().Build());
    }

    /// video
    public static void RequestVideoAd()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }

        rewardAd = new RewardBasedVideoAd();
        // The failure handler is empty, so a failed load leaves rewardAd set but not loaded, and
        // VideoIsShow returns false until a later load succeeds.
        rewardAd.OnAdFailedToLoad += LoadFailed;
        rewardAd.OnAdClosed += VideoAdClose;
        rewardAd.OnAdRewarded += HandleRewardBasedVideoRewarded;

        AdRequest request = new AdRequest.Builder().Build();

        rewardAd.LoadAd(request, ADCommon.AD_VIDEO_ID);
    }

    public static void LoadFailed(object sender, AdFailedToLoadEventArgs args)
    {
    }

    /// <summary>
    /// Reports whether a video can be shown now: false offline, false before any request, otherwise
    /// the SDK's loaded state.
    /// </summary>
    public static bool VideoIsShow()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        if (rewardAd != null)
        {
            return rewardAd.IsLoaded();
        }
        return false;
    }

    /// <summary>
    /// Unlike VideoIsShow, this does not check reachability; it relies only on the loaded state.
    /// </summary>
    public static void ShowVideoAd()
    {
        if (rewardAd != null && rewardAd.IsLoaded())
        {
            rewardAd.Show();
        }
    }

    private static void VideoAdClose(object sender, EventArgs args)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }
        // The unit id is passed again because this load call takes the id with each request.
        rewardAd.LoadAd(new AdRequest.Builder().Build(),ADCommon.AD_VIDEO_ID);
    }

    private static void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // A reward counts only with a non-empty type and a positive amount: Type "coins" with
        // Amount 10 passes true, while Amount 0 passes false.
        if (args.Type.Length > 0 && args.Amount > 0)
        {
            Platform.LocalVideoReward(true);
        }
        else
        {
            Platform.LocalVideoReward(false);
        }

    }

    /// video2
    public static void RequestVideoAd2()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }

        // Repeats the first video's flow with its own field, unit id and handlers, but reports
        // through the same Platform.LocalVideoReward call, so the receiver cannot tell which video
        // paid out.
        rewardAd2 = new RewardBasedVideoAd();
        rewardAd2.OnAdFailedToLoad += LoadFailed2;
        rewardAd2.OnAdClosed += VideoAdClose2;
        rewardAd2.OnAdRewarded += HandleRewardBasedVideoRewarded2;

        AdRequest request = new AdRequest.Builder().Build();

        rewardAd2.LoadAd(request, ADCommon.AD_VIDEO_ID_2);
    }

    public static void LoadFailed2(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public static bool VideoIsShow2()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        if (rewardAd2 != null)
        {
            return rewardAd2.IsLoaded();
        }
        return false;
    }

    public static void ShowVideoAd2()
    {
        if (rewardAd2 != null && rewardAd2.IsLoaded())
        {
            rewardAd2.Show();
        }
    }

    private static void VideoAdClose2(object sender, EventArgs args)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }
        rewardAd2.LoadAd(new AdRequest.Builder().Build(), ADCommon.AD_VIDEO_ID_2);
    }

    private static void HandleRewardBasedVideoRewarded2(object sender, Reward args)
    {

        if (args.Type.Length > 0 && args.Amount > 0)
        {
            Platform.LocalVideoReward(true);
        }
        else
        {
            Platform.LocalVideoReward(false);
        }

    }

    public static void RequestVideoAd3()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }

        // The third video follows the same pattern as the first two, with ADCommon.AD_VIDEO_ID_3
        // as its unit id.
        rewardAd3 = new RewardBasedVideoAd();
        rewardAd3.OnAdFailedToLoad += LoadFailed3;
        rewardAd3.OnAdClosed += VideoAdClose3;
        rewardAd3.OnAdRewarded += HandleRewardBasedVideoRewarded3;

        AdRequest request = new AdRequest.Builder().Build();

        rewardAd3.LoadAd(request, ADCommon.AD_VIDEO_ID_3);
    }

    public static void LoadFailed3(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public static bool VideoIsShow3()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        if (rewardAd3 != null)
        {
            return rewardAd3.IsLoaded();
        }
        return false;
    }

    public static void ShowVideoAd3()
    {
        if (rewardAd3 != null && rewardAd3.IsLoaded())
        {
            rewardAd3.Show();
        }
    }

    private static void VideoAdClose3(object sender, EventArgs args)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }
        rewardAd3.LoadAd(new AdRequest.Builder().Build(),ADCommon.AD_VIDEO_ID_3);
    }

    private static void HandleRewardBasedVideoRewarded3(object sender, Reward args)
    {
        // Same rule as the other videos: an empty type or a zero amount reports false.
        if (args.Type.Length > 0 && args.Amount > 0)
        {
            Platform.LocalVideoReward(true);
        }
        else
        {
            Platform.LocalVideoReward(false);
        }
    }
}
