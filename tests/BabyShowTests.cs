/*
 * Plays two scenes frame by frame: the baby's music show, where tapping the instrument matching
 * the thought plays it until the baby sleeps and the lamp then leads to the ghosts, and ghosts and
 * an owl whose sound follows whether they are in view. Each test builds its objects by hand and
 * drives them through the Scene helpers' taps and Engine.Run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BabyShowTests : Scene {
	[Fact]
	public void TappingEachThoughtOfInstrumentPlaysItUntilTheBabySleeps() {
		// This AudioSource is the game music: the show must stop it on its first frame and start
		// it again once the baby sleeps.
		AudioSource music = Obj("GameManager").AddComponent<AudioSource>();
		music.gameObject.AddComponent<GameManager>();
		music.Play();
		ThinkManager tm = Obj("TM").AddComponent<ThinkManager>();
		tm.think = Obj("Think").AddComponent<SpriteRenderer>();
		tm.onthink = Obj("Item", default, tm.think.transform).AddComponent<SpriteRenderer>();
		Animator baby = Obj("Baby").AddComponent<Animator>();
		// Three tools two units apart from x -4, each with a child song object; their own sprites
		// become the possible thoughts, so the thought always names one tool.
		tm.musicTools = Enumerable.Range(0, 3).Select(i => {
			GameObject g = Item("Tool" + i, V(-4 + 2 * i, 3));
			Obj("Song", g.transform.position, g.transform);
			g.AddComponent<AudioSource>();
			MusicToolPlay m = g.AddComponent<MusicToolPlay>();
			m.onThink = tm.onthink;
			m.baby = baby;
			return g;
		}).ToArray();
		tm.things = tm.musicTools.Select(g => g.GetComponent<SpriteRenderer>().sprite).ToArray();
		tm.Dark = Obj("Dark");
		tm.hintLamp = Obj("LampHint");
		Lamp lamp = Item("Lamp", V(5, 3)).AddComponent<Lamp>();
		tm.colLamp = lamp.collider2D;
		lamp.myHint = tm.hintLamp;
		lamp.black = tm.Dark;
		lamp.ghost = tm.ghost = Obj("Ghosts").AddComponent<GhostGamePlay>();
		Engine.Frame();
		Assert.False(music.isPlaying);
		// Any tool whose sprite is not the thought is a wrong answer: tapping it must not play it,
		// show its song or hide the thought.
		GameObject wrong = tm.musicTools.First(g => g.GetComponent<SpriteRenderer>().sprite != tm.onthink.sprite);
		Tap(wrong);
		Assert.False(wrong.GetComponent<AudioSource>().isPlaying || wrong.transform.GetChild(0).gameObject.activeSelf || !tm.onthink.enabled);
		// At most six rounds, ending once the static ThinkManager.isSleep reports sleep; each
		// right tap plays the tool, shows its song, hides the thought and sets baby stage 2, and
		// ten seconds let the round end and a new thought come.
		for (int i = 0; i < 6 && !ThinkManager.isSleep; i++) {
			GameObject tool = tm.musicTools.First(g => g.GetComponent<SpriteRenderer>().sprite == tm.onthink.sprite);
			Tap(tool);
			Assert.True(tool.GetComponent<AudioSource>().isPlaying && tool.transform.GetChild(0).gameObject.activeSelf && !tm.onthink.enabled);
			Assert.Equal(2, baby.GetInteger("stage"));
			Engine.Run(10);
		}
		// After 3.1 more seconds the baby is asleep at stage 10, every tool has moved to (0,-5),
		// the lamp can be tapped and the music plays again.
		Engine.Run(3.1f);
		Assert.Equal(10, baby.GetInteger("stage"));
		Assert.All(tm.musicTools, g => Assert.Equal(V(0, -5), g.transform.position));
		Assert.True(tm.colLamp.enabled && tm.hintLamp.activeSelf && music.isPlaying);
		Tap(lamp.gameObject);
		Assert.True(tm.Dark.activeSelf && tm.ghost.gameObject.activeSelf);
	}

	[Fact]
	public void GhostsComeBackRescaleAndSoundOnlyWhileSeen() {
		// Ghost at the origin and owl at (2,0) start in view; ghost2 starts well below it at y
		// -12.
		GameObject ghost = Item("Ghost"), owl = Item("Owl", V(2, 0)), ghost2 = Obj("Ghost2", V(0, -12));
		AudioSource a = ghost.AddComponent<AudioSource>(), b = owl.AddComponent<AudioSource>();
		ghost.AddComponent<GhostController>();
		owl.AddComponent<PlayOnVision>();
		ghost2.AddComponent<Ghost2Controller>();
		Engine.Frame();
		Assert.True(a.isPlaying && b.isPlaying);
		// Moving them to (12,0) and (2,20) takes both out of view, which must stop their sound.
		ghost.transform.position = V(12, 0);
		owl.transform.position = V(2, 20);
		Engine.Frame();
		Assert.False(a.isPlaying || b.isPlaying);
		// Within 2.9 seconds ghost2 takes a new scale between 1 and 2 on each axis; three seconds
		// later it has a different one, and the ghost has come back inside x 8.5 and sounds again.
		Engine.Run(2.9f);
		Vector3 s = ghost2.transform.localScale;
		Assert.True(s != Vector3.one && s.x >= 1 && s.x <= 2 && s.y >= 1 && s.y <= 2);
		Engine.Run(3);
		Assert.NotEqual(s, ghost2.transform.localScale);
		Assert.True(ghost.transform.position.x < 8.5f && a.isPlaying);
	}
}
