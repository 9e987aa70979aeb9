namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface for finalizing an in-app purchase performed through an
    /// ad.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Finishes the in-app purchase.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Product ID of the purchase that this result finishes.
        /// </summary>
        string ProductId { get; }
    }
}
