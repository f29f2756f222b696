namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender represents the gender values used in AdRequest.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Used to indicate an unknown gender in AdRequest.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Used to indicate male gender when using AdRequest.SetGender(Gender gender).
        /// </summary>
        Male = 1,
        /// <summary>
        /// Used to indicate female gender when using AdRequest.SetGender(Gender gender).
        /// </summary>
        Female = 2
    }
}
