namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This represents the possible genders of the user to be used by the
    /// google-unity plugin.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Each member's integer value follows its position, with Unknown as 0.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
