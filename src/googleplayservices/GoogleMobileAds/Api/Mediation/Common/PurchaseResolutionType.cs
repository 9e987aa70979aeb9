namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The outcome of a custom in-app purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is 0, so it is the default value of this enum.
        /// </summary>
        Failure = 0,
        Success = 1,
        Cancelled = 2,
        InvalidProduct = 3
    }
}
