/*
 * Plays the ghost game to its end: fifty ghosts tapped win the last scene, and only with a working
 * connection does the win show the menus, hide the banner and turn off the camera's banner space.
 * Build sets the scene up with a connection check that reads a real file or a missing one, shows
 * the banner first, and PlayToWin taps the first ghost under the game each frame.
 */
using System.IO;
using GoogleMobileAds.Common;
using UnityEngine;
using Xunit;

public class GhostGameTests : Scene {
	GhostGamePlay game;

	void Build(bool connected) {
		// GetTempFileName creates an empty file, so its file URL can be read while the other path
		// cannot.
		string list = Path.GetTempFileName();
		GameObject ads = Obj("LoadAdsApp");
		ads.AddComponent<TestConnect>().url = connected ? "file://" + list : "file:///no/such/file";
		// The camera is named CamLanscape and carries FullScreen so the win can change its banner
		// space.
		cam.gameObject.AddComponent<FullScreen>();
		cam.name = "CamLanscape";
		GameObject ghost = Item("Ghost");
		ghost.AddComponent<FishController>();
		ghost.SetActive(false);
		game = Obj("Ghosts").AddComponent<GhostGamePlay>();
		game.ghost = new[] { ghost };
		game.Bum = Obj("Bum");
		game.startPos = new[] { Obj("Start", V(-2, -1)).transform };
		game.winEffect = Obj("Win");
		game.nextBtn = Obj("Next");
		game.isEnd = true;
		game.menu1 = Obj("Menu1");
		game.menu2 = Obj("Menu2");
		game.menu1.SetActive(false);
		game.menu2.SetActive(false);
		// Showing the banner first lets the win be seen hiding it.
		GameManager.ShowBanner();
		Engine.Frame();
	}

	void PlayToWin() {
		// At most 200 frames, tapping the first spawned ghost whenever one exists, until the
		// static num reaches fifty.
		for (int i = 0; i < 200 && GhostGamePlay.num < 50; i++) {
			Engine.Frame();
			if (game.transform.childCount > 0) Tap(game.transform.GetChild(0).gameObject);
		}
		Engine.Run(0.1f);
	}

	[Fact]
	public void FiftyGhostsTappedWinTheLastSceneAndShowTheMenusWhenConnected() {
		Build(true);
		// Two seconds spawn three ghosts under the game.
		Engine.Run(2);
		Assert.Equal(3, game.transform.childCount);
		PlayToWin();
		Assert.Equal(50, GhostGamePlay.num);
		Assert.Equal(0, game.transform.childCount);
		Assert.True(game.nextBtn.activeSelf);
		Assert.False(StandInBannerClient.shown);
		Assert.False(cam.GetComponent<FullScreen>().EnableBanner);
		Assert.True(game.menu1.activeSelf && game.menu2.activeSelf);
	}

	[Fact]
	public void WithoutConnectionTheWinShowsNoMenu() {
		Build(false);
		PlayToWin();
		Assert.True(game.nextBtn.activeSelf);
		Assert.True(StandInBannerClient.shown);
		Assert.False(game.menu1.activeSelf || game.menu2.activeSelf);
	}
}
