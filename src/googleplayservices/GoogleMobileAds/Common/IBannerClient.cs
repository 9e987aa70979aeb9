/*
 * Contract a platform banner client fulfils. It creates a view for an ad unit with a size and
 * position, loads a request into it, and shows, hides or destroys it. It raises events for load,
 * load failure, opening, closing and leaving the app.
 */
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// The client interface which all banner clients must implement.
    /// </summary>
    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Only the failure event carries extra data, as AdFailedToLoadEventArgs; the others use
        /// plain EventArgs.
        /// </summary>
        event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs>
                OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize,
                GoogleMobileAds.Api.AdPosition position);

        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
