namespace GoogleMobileAds.Api
{
    /// Contains the list of supported gender types that can be specified for an ad request.
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so an unset Gender field defaults to it.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
