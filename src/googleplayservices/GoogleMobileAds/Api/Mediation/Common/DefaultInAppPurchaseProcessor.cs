namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A common interface for processing an in-app purchase displayed over an
    /// Google Mobile Ads rewarded video or interstitial.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// A callback invoked when the user makes an in-app purchase.
        /// </summary>
        /// <param name="result"> The result of the completed purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Checks the validity of an in-app purchase product ID.
        /// </summary>
        /// <param name="sku"> The product ID to check.</param>
        /// <returns> <c>true</c> if the product id represents a valid in-app
        /// purchase item.</returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the Android app's public key.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
