using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// The client interface which all GoogleMobileAds ad loaders must implement.
    /// </summary>
    internal interface IAdLoaderClient
    {
        event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs>
                OnAdFailedToLoad;

        /// <summary>
        /// Raised for each loaded custom template ad; failures come through OnAdFailedToLoad
        /// instead.
        /// </summary>
        event EventHandler<GoogleMobileAds.Api.CustomNativeEventArgs>
                OnCustomNativeTemplateAdLoaded;

        void LoadAd(GoogleMobileAds.Api.AdRequest request);
    }
}
