/*
 * Keeps one persistent game object that owns a lazily created banner client and interstitial ad,
 * plus static helpers for loading levels and for the object's audio source. Awake keeps the first
 * instance across level loads, destroys later copies and requests the first interstitial; the
 * banner is built on the first ShowBanner or HideBanner. Both ads sit in static fields, so they
 * outlive any one instance, and the instance's ad ids are read only when each ad is first created.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class GameManager : MonoBehaviour {
	public static GameManager instance;

	public string bannerId = "ca-app-pub-banner";
	public string interstitialId = "ca-app-pub-interstitial";

	static IBannerClient banner;
	static InterstitialAd interstitial;

	// Use this for initialization
	void Awake () {
		// A second copy, such as one from reloading a scene that holds it, destroys itself and
		// returns before touching instance, so the kept object and its ads stay.
		if(instance != null && instance != this){
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		Interstitial();
	}

	static IBannerClient Banner(){
		if(banner == null){
			banner = new StandInBannerClient();
			banner.CreateBannerView(instance != null ? instance.bannerId : "", AdSize.Banner, AdPosition.Bottom);
			banner.LoadAd(new AdRequest());
		}
		return banner;
	}

	public static void ShowBanner(){
		Banner().ShowBannerView();
	}

	public static void HideBanner(){
		Banner().HideBannerView();
	}

	// Loading takes a while: the ad is asked for ahead, and the next one as soon as it is shown.
	static InterstitialAd Interstitial(){
		if(interstitial == null){
			interstitial = new InterstitialAd(instance != null ? instance.interstitialId : "");
			interstitial.LoadAd(new AdRequest());
		}
		return interstitial;
	}

	public static void ShowInterStitial(){
		if(Interstitial().IsLoaded()){
			// Clearing the field makes the next Interstitial() call build and request a fresh ad
			// right away, so one is loading before the next show.
			interstitial.Show();
			interstitial = null;
			Interstitial();
		}
	}

	public static void LoadLevel(string name){
		Application.LoadLevel(name);
	}

	public static void StopGameSound(){
		if(instance != null && instance.audio != null){
			instance.audio.Stop();
		}
	}

	public static void PlayGameSound(){
		// The isPlaying check keeps music that is already playing from starting over.
		if(instance != null && instance.audio != null && !instance.audio.isPlaying){
			instance.audio.Play();
		}
	}
}
