/*
 * Covers moving between and around scenes: dress-up taps, level loading that keeps some objects, a
 * dialog that pauses the game and hides the banner, and promoted apps read from an XML list with
 * images from local files. The promotion tests write the list and two PNG files to a temporary
 * folder, then let TestConnect and LoadXmlImage read them through file URLs.
 */
using System.IO;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;
using Xunit;

public class FlowTests : Scene {
	[Fact]
	public void EachTapPutsTheNextDressOnWrappingRound() {
		SpriteRenderer doll = Obj("Doll", V(2, 0)).AddComponent<SpriteRenderer>();
		DressUp3 d = Item("Wardrobe", V(-3, 0)).AddComponent<DressUp3>();
		d.dressTarget = doll;
		d.dresses = new[] { new Sprite(), new Sprite(), new Sprite() };
		d.effecttemp = Obj("Sparkle");
		d.thing2Show = new[] { Obj("Hat").AddComponent<SpriteRenderer>() };
		d.thing2Show[0].enabled = false;
		d.thing2Hide = new[] { Obj("Old").AddComponent<SpriteRenderer>() };
		DressUp5 d5 = Item("Shelf", V(-3, 3)).AddComponent<DressUp5>();
		d5.dressTarget = doll;
		d5.dresses = new[] { new Sprite() };
		d5.effecttemp = d.effecttemp;
		d5.thing2Show = d5.thing2Hide = new SpriteRenderer[0];
		Engine.Frame();
		// Each tap puts on the next dress, wrapping from the third back to the first, after a
		// second's wait.
		foreach (int i in new[] { 0, 1, 2, 0 }) {
			Tap(d.gameObject);
			Engine.Run(1);
			Assert.Equal(d.dresses[i], doll.sprite);
		}
		Assert.True(d.thing2Show[0].enabled && !d.thing2Hide[0].enabled);
		Assert.NotNull(GameObject.Find("Sparkle(Clone)"));
		// DressUp5 with one dress puts it on at once.
		Tap(d5.gameObject);
		Assert.Equal(d5.dresses[0], doll.sprite);
	}

	[Fact]
	public void TapLoadsTheLevelAfterItsDelayAndKeepsWhatIsKept() {
		// The object tagged par is destroyed by the load, and kept survives it through
		// DontDestroyObject.
		GameObject kept = Obj("Music"), par = Obj("Par", default, null, "par");
		kept.AddComponent<DontDestroyObject>();
		nextScene n = Item("Go").AddComponent<nextScene>();
		n.nameLever = "Bath";
		n.autoPlay = false;
		n.useLoad = true;
		n.DelayTime = 1;
		n.thing2Destroy = new[] { Obj("Old") };
		// A nextScene with no level name: tapping it loads nothing, and par is still there after
		// 2.5 seconds.
		nextScene none = Item("None", V(3, 0)).AddComponent<nextScene>();
		Engine.Frame();
		Tap(none.gameObject);
		Engine.Run(2.5f);
		Assert.True(par != null);
		Tap(n.gameObject);
		// The level loads between 1.9 and 2.1 seconds after the tap, destroying every root object
		// not kept, nextScene objects included.
		Engine.Run(1.9f);
		Assert.Null(Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Bath", Application.loadedLevelName);
		Assert.True(par == null && n.thing2Destroy[0] == null && n == null && none == null && kept != null);
	}

	[Fact]
	public void DialogPausesTheGameAndHidesTheBannerUntilEscape() {
		BannerControl bc = Obj("Ads").AddComponent<BannerControl>();
		bc.showBanner = bc.showInterstitial = true;
		// shows is static and counts every interstitial shown, so the count is compared with its
		// value beforehand.
		int shows = InterstitialAd.shows;
		Engine.Frame();
		Assert.True(StandInBannerClient.shown);
		Assert.Equal(shows + 1, InterstitialAd.shows);
		// The dialog hides the banner and pauses time and audio; Escape closes it and restores all
		// three.
		Obj("Dialog").AddComponent<DialogExitAddon>();
		Engine.Frame();
		Assert.True(!StandInBannerClient.shown && Time.timeScale == 0 && AudioListener.pause);
		Engine.KeyPress(KeyCode.Escape);
		Engine.Frame();
		Assert.True(StandInBannerClient.shown && Time.timeScale == 1 && !AudioListener.pause);
	}

	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own temporary folder.
	/// </summary>
	string dir = Directory.CreateTempSubdirectory().FullName;

	GameObject LoadAdsApp(string list) {
		File.WriteAllText(dir + "/apps.xml", "<apps><app id='com.example.a' image='a.png'/><app id='com.example.b' image='b.png'/></apps>");
		foreach (string png in new[] { "a", "b" })
			File.WriteAllBytes(dir + "/" + png + ".png", new byte[] { 0x89, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, (byte)png[0], 0, 0, 0, 2 });
		GameObject ads = Obj("LoadAdsApp");
		// TestConnect checks the connection by reading one of the images.
		ads.AddComponent<TestConnect>().url = "file://" + dir + "/a.png";
		ads.AddComponent<LoadXmlImage>().url = "file://" + dir + list;
		// 0.2 seconds let the connection check and the list load finish.
		Engine.Run(0.2f);
		return ads;
	}

	/// <summary>
	/// isFirst chooses the first or the last app in the list.
	/// </summary>
	XmlImage Promo(bool first) {
		XmlImage x = Item("Promo").AddComponent<XmlImage>();
		x.isFirst = first;
		x.myXmlImage = x.GetComponent<SpriteRenderer>();
		Engine.Frame();
		return x;
	}

	[Fact]
	public void PromotedAppsShowTheirImagesAndOpenTheirStorePage() {
		LoadAdsApp("/apps.xml");
		XmlImage first = Promo(true), end = Promo(false);
		// The widths 'a' and 'b' show which file each promotion was given.
		Assert.Equal('a', first.myXmlImage.sprite.texture.width);
		Assert.Equal('b', end.myXmlImage.sprite.texture.width);
		// gotoLink opens the app's store page by its id; a frame later both promotions are
		// destroyed.
		first.gameObject.SendMessage("gotoLink");
		Assert.Equal("market://details?id=com.example.a", Application.openedURL);
		end.gameObject.SendMessage("gotoLink");
		Engine.Frame();
		Assert.Equal("market://details?id=com.example.b", Application.openedURL);
		Assert.True(first == null && end == null);
		// Without network reachability the promotion hides itself.
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.False(Promo(true).gameObject.activeSelf);
	}

	[Fact]
	public void AListThatCannotBeHadLeavesThePromotionHidden() {
		LoadAdsApp("/missing.xml");
		Assert.False(Promo(true).gameObject.activeSelf);
	}
}
