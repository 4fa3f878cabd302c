/*
 * Exposes the Unity Ads mediation client, which a factory creates once when the class is first
 * used, and forwards a GDPR consent flag to that client.
 */
using GoogleMobileAds.Common.Mediation.UnityAds;

namespace GoogleMobileAds.Api.Mediation.UnityAds
{
    public class UnityAds
    {
        private static IUnityAdsClient GetUnityAdsClient()
        {
            return GoogleMobileAds.Mediation.UnityAdsClientFactory.UnityAdsInstance();
        }

        public static readonly IUnityAdsClient client = GetUnityAdsClient();
          
        public static void SetGDPRConsentMetaData(bool consent)
        {
            client.SetGDPRConsentMetaData(consent);
        }
    }
}
