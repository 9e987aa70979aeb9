namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A common interface for processing a custom in-app purchase displayed
    /// over an Google Mobile Ads rewarded video or interstitial.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes a custom in-app purchase.
        /// </summary>
        /// <param name="purchase"> The custom in-app purchase to process.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);

    }
}
