namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender information of an individual.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Represents an unknown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Represents a male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Represents a female gender.
        /// </summary>
        Female
    }
}
