namespace GoogleMobileAds.Api
{
    // Specifies a location on the screen where a banner ad can be placed.
    public enum AdPosition
    {
        /// <summary>
        /// Explicit values keep casts to and from int stable if the members are reordered.
        /// </summary>
        Top = 0,
        Bottom = 1
    }
}
