namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Event arguments passed with the LoadAdError event.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the message that describes the reason for the failed ad load request.
        /// </summary>
        public string Message { get; set; }
    }
} // namespace GoogleMobileAds.Api
