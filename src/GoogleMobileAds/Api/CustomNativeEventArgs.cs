namespace GoogleMobileAds.Api
{
    using System;
    using GoogleMobileAds.Common;

    /// <summary>
    /// Event arguments passed when a native ad loads.
    /// </summary>
    public class CustomNativeEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the loaded native ad.
        /// </summary>
        /// <value>The native.</value>
        public CustomNativeTemplateAd nativeAd { get; set; }
    }
} // namespace GoogleMobileAds.Api
