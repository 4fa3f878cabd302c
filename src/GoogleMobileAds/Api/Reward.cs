namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// A class for a reward that the Google Mobile Ads SDK gives when a rewarded ad is completed.
    /// </summary>
    public class Reward : EventArgs
    {
        /// <summary>
        /// Gets or sets the type of the reward given.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the amount of reward given.
        /// </summary>
        public double Amount { get; set; }
    }
} // namespace GoogleMobileAds.Api
