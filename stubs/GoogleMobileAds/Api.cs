// Stands in for the Google Mobile Ads plugin: ads load at once and Show plays them straight through.
using System;

namespace GoogleMobileAds.Api
{
    public class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        public bool IsLoaded;
        public bool IsShown;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
        }

        // A loaded banner shows itself, as the real one does.
        public void LoadAd(AdRequest request)
        {
            IsLoaded = true;
            IsShown = true;
        }

        public void Show()
        {
            IsShown = true;
        }

        public void Hide()
        {
            IsShown = false;
        }
    }

    public class InterstitialAd
    {
        private bool m_Loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            m_Loaded = true;
        }

        public bool IsLoaded()
        {
            return m_Loaded;
        }

        public void Show()
        {
            m_Loaded = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RewardBasedVideoAd
    {
        private bool m_Loaded;

        /// <summary>
        /// Never raised here, as every load succeeds; the plugin raises it on a failed load.
        /// </summary>
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            m_Loaded = true;
        }

        public bool IsLoaded()
        {
            return m_Loaded;
        }

        public void Show()
        {
            m_Loaded = false;
            // A fixed reward of 1 coins, raised inside Show and followed at once by OnAdClosed;
            // the plugin raises both later, as the viewer watches and closes the ad.
            OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class CustomNativeTemplateAd
    {
    }
}

namespace GoogleMobileAds.Mediation
{
    using GoogleMobileAds.Common.Mediation.UnityAds;

    public class UnityAdsClientFactory
    {
        public static IUnityAdsClient UnityAdsInstance()
        {
            return new UnityAdsClient();
        }
    }

    public class UnityAdsClient : IUnityAdsClient
    {
        public bool Consent { get; set; }

        public void SetGDPRConsentMetaData(bool consent)
        {
            Consent = consent;
        }
    }
}
