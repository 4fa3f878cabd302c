/*
 * Checks the static ad wrapper after a reset and boot. The tests read its private static ad fields
 * by reflection and switch Application.internetReachability to decide whether ads get requested.
 * They cover the banner, both interstitials, the three rewarded-video slots, and the
 * NotificationCenter events that each reward id posts.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdsTests
{
    /// <summary>
    /// Reads a private static field of ADInterFace by name. A misspelt name makes GetField return
    /// null, so the GetValue call throws.
    /// </summary>
    static object Ad(string field) => typeof(ADInterFace).GetField(field, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

    /// <summary>
    /// LAN reachability counts as online for these tests, and NotReachable counts as offline.
    /// </summary>
    static void Online(bool on) => Application.internetReachability = on ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

    [Fact]
    public void BootLoadsAdsThatShowReloadAndReward()
    {
        TestGame.Reset();
        TestGame.Boot();
        // Boot leaves the banner field null; the banner is only created by the first ShowBanner.
        Assert.Null(Ad("bannerView"));
        Assert.True(ADInterFace.VideoIsShow() && ADInterFace.VideoIsShow2() && ADInterFace.VideoIsShow3());

        ADInterFace.ShowBanner();
        BannerView banner = (BannerView)Ad("bannerView");
        ADInterFace.HideBanner();
        Assert.False(banner.IsShown);
        ADInterFace.ShowBanner();
        Assert.True(banner.IsShown);
        // A later ShowBanner reshows the same BannerView instead of building a new one.
        Assert.Same(banner, Ad("bannerView"));

        // Requested here so that both interstitial fields hold an ad before the loop below shows
        // them.
        ADInterFace.RequestInterstitial2();
        foreach (var (field, show) in new (string, Action)[] { ("interstitial", ADInterFace.ShowInterstitial), ("interstitial2", ADInterFace.ShowInterstitial2) })
        {
            InterstitialAd ad = (InterstitialAd)Ad(field);
            bool closed = false;
            ad.OnAdClosed += (s, e) => closed = true;
            show();
            // Showing must fire OnAdClosed and leave the ad loaded again afterwards.
            Assert.True(closed && ad.IsLoaded());
        }

        var got = new List<string>();
        foreach (EventEnum e in Enum.GetValues<EventEnum>())
        {
            NotificationCenter.Instance.AddEventListener((uint)e, d => got.Add(e + " " + d));
        }
        // Reward ids map to events. Ids 4, 5 and 6 post the three Try events with no data. Id 9
        // posts Vide_ShowShield with true, 10 posts Game_Try with true, and 2 posts
        // Gift_VideoReward with the id as its data.
        foreach (int id in new[] { 4, 5, 6, 9, 10, 2 }) Platform.ShowRewadVideo(id);
        Assert.Equal(new[] { "Try_Girl ", "Try_Balloon ", "Try_Shield ", "Vide_ShowShield True", "Game_Try True", "Gift_VideoReward 2" }, got);
    }

    [Fact]
    public void EachVideoShowsOnceTheOnesBeforeItAreSpent()
    {
        TestGame.Reset();
        TestGame.Boot();
        var got = new List<object>();
        // The video playing is not ready; going offline before its close keeps it from loading again.
        NotificationCenter.Instance.AddEventListener((uint)EventEnum.Gift_VideoReward, d =>
        {
            got.Add(d + ":" + ADInterFace.VideoIsShow() + ADInterFace.VideoIsShow2() + ADInterFace.VideoIsShow3());
            Online(false);
        });
        // Trace: after id 0 only the first slot reads False, after id 1 the first two read False,
        // and after id 3 all three do. By id 2 nothing is ready, so no event is posted and only
        // three entries are recorded.
        foreach (int id in new[] { 0, 1, 3, 2 })
        {
            Online(true);
            Platform.ShowRewadVideo(id);
        }
        Assert.Equal(new object[] { "0:FalseTrueTrue", "1:FalseFalseTrue", "3:FalseFalseFalse" }, got);
        // With every slot spent and the game offline, no rewarded video reports ready.
        Assert.False(Platform.VideoRewardAdIsReady());
    }

    [Fact]
    public void OfflineNothingIsRequestedShownOrReady()
    {
        TestGame.Reset();
        Online(false);
        TestGame.Boot();
        ADInterFace.ShowBanner();
        ADInterFace.RequestInterstitial2();
        // Offline, Boot, ShowBanner and RequestInterstitial2 leave every ad field null.
        foreach (string f in new[] { "bannerView", "interstitial", "interstitial2", "rewardAd", "rewardAd2", "rewardAd3" }) Assert.Null(Ad(f));
        Online(true);
        // Once back online, the next ShowBanner creates the banner and shows it.
        ADInterFace.ShowBanner();
        Assert.True(((BannerView)Ad("bannerView")).IsShown);

        TestGame.Reset();
        TestGame.Boot();
        // These ads were loaded while online, but going offline still stops ShowInterstitial from
        // showing one.
        Online(false);
        bool closed = false;
        ((InterstitialAd)Ad("interstitial")).OnAdClosed += (s, e) => closed = true;
        ADInterFace.ShowInterstitial();
        Assert.False(closed);
        var got = new List<object>();
        foreach (EventEnum e in new[] { EventEnum.Try_Girl, EventEnum.Vide_ShowShield }) NotificationCenter.Instance.AddEventListener((uint)e, d => got.Add(e + " " + d));
        Assert.False(Platform.VideoRewardAdIsReady());
        // Offline no video plays, and LocalVideoReward(false) then settles the pending id. Id 4
        // posts nothing, and id 9 posts Vide_ShowShield with false.
        Platform.ShowRewadVideo(4);
        Platform.LocalVideoReward(false);
        Platform.ShowRewadVideo(9);
        Platform.LocalVideoReward(false);
        Assert.Equal(new object[] { "Vide_ShowShield False" }, got);
    }
}
