// The start: the host's part of the BabyShow3 ghost game, built in code as the scene would hold it,
// then played with the mouse until 50 ghosts have burst.
using System;
using UnityEngine;

static class Program {
	static void Main() {
		Camera cam = new GameObject("Main Camera").AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -10);
		new GameObject("GameManager").AddComponent<GameManager>().gameObject.AddComponent<AudioSource>();

		var ghost = new GameObject("Ghost");
		ghost.AddComponent<SpriteRenderer>();
		ghost.AddComponent<Collider2D>();
		ghost.AddComponent<FishController>();
		// Left inactive, so Frame never sends its scripts Awake, Start or Update and Hit never
		// picks its collider.
		ghost.SetActive(false);
		var bum = new GameObject("Bum");
		bum.AddComponent<AutoDestroy>().timeToDestroy = 0.5f;
		bum.SetActive(false);

		GhostGamePlay game = new GameObject("GhostGame").AddComponent<GhostGamePlay>();
		game.ghost = new[] { ghost };
		game.Bum = bum;
		game.startPos = new[] { new GameObject("Left").transform, new GameObject("Right").transform };
		game.startPos[0].position = new Vector3(-3, -1, 0);
		game.startPos[1].position = new Vector3(3, 0, 0);
		game.winEffect = new GameObject("WinEffect");
		game.nextBtn = new GameObject("NextBtn");
		new GameObject("P6Manager").AddComponent<P6Manager>().nextBtn = game.nextBtn;
		Engine.Frame();

		// Ends once the next button is active or after 200 rounds, skipped rounds included.
		for (int taps = 0; taps < 200 && !game.nextBtn.activeSelf; taps++) {
			Engine.Frame();
			if (game.transform.childCount == 0) continue;
			// Aims at the game's first child in pixels: the camera at (0, 0, -10), with size 5 and
			// aspect 1.6, maps world (3, 0) to (880, 400), and Hit maps it back.
			Engine.MouseAt(cam.WorldToScreenPoint(game.transform.GetChild(0).position));
			Engine.MousePress();
			// This frame turns the queued press into OnMouseDown; the release below reaches
			// OnMouseUp a frame later.
			Engine.Frame();
			Engine.MouseRelease();
		}
		Engine.Run(0.1f);
		Console.WriteLine("Ghosts burst: " + GhostGamePlay.num);
		Console.WriteLine("Next button shown: " + game.nextBtn.activeSelf);
		Console.WriteLine("Ghosts left: " + game.transform.childCount);
	}
}
