namespace GoogleMobileAds.Api {
    using System;

    /// <summary>
    /// Event args passed in the ad failed to load event.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs {

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>The error message.</value>
        public string Message { get; set; }
    }
}
