// A plain stand-in of the Google Mobile Ads SDK, not the SDK: it never goes to a network; the banner
// and the interstitial record and log what they are asked to do.
using System;
using UnityEngine;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
	public class AdRequest { }

	public class AdSize {
		public static readonly AdSize Banner = new AdSize(320, 50);
		public int Width { get; private set; }
		public int Height { get; private set; }
		public AdSize(int width, int height) { Width = width; Height = height; }
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message { get; set; }
	}

	public class CustomNativeEventArgs : EventArgs { }

	public class InterstitialAd {
		public static int shows;
		readonly string adUnitId;
		bool loaded;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		/// <summary>
		/// LoadAd marks the ad loaded at once and never fails, so IsLoaded is true straight after
		/// it; in the SDK, loading is asynchronous and IsLoaded stays false until an ad arrives.
		/// </summary>
		public void LoadAd(AdRequest request) { loaded = true; Debug.Log("Interstitial " + adUnitId + " loaded"); }
		public bool IsLoaded() { return loaded; }
		public void Show() { shows++; Debug.Log("Interstitial " + adUnitId + " shown"); }
	}
}

namespace GoogleMobileAds.Common {
	public class StandInBannerClient : IBannerClient {
		public static bool shown;
		string adUnitId;
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, GoogleMobileAds.Api.AdPosition position) {
			this.adUnitId = adUnitId;
			Debug.Log("Banner " + adUnitId + " " + adSize.Width + "x" + adSize.Height + " at " + position);
		}
		public void LoadAd(GoogleMobileAds.Api.AdRequest request) {
			Debug.Log("Banner " + adUnitId + " loaded");
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}
		public void ShowBannerView() { shown = true; Debug.Log("Banner shown"); }
		public void HideBannerView() { shown = false; Debug.Log("Banner hidden"); }
		public void DestroyBannerView() { shown = false; Debug.Log("Banner destroyed"); }
	}
}
