namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An common interface for processing custom in-app purchases which a
    /// Google Mobile Ads rewarded video or interstitial mediation adapter can
    /// invoke.
    /// 
    /// To receive these events, the adapter needs to create a class for each
    /// platform it supports by inheriting this interface to provide callbacks for producing
    /// the event.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Reports how the purchase ended, as one of the PurchaseResolutionType values.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);

        string ProductId { get; }
    }
}
