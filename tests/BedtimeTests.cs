/*
 * Two bedtime scenes in which the baby thinks of one of three toys and the player taps it, or
 * drags it to the baby, until the baby sleeps. Thinker builds the thinker with its thought child
 * plus the baby's animator and sound, and Toys builds three toys, each with a Look child holding
 * its own new Sprite, so looks are told apart by reference. Thought then picks the toy whose look
 * is or is not the one shown in the thought.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BedtimeTests : Scene {
	/// <summary>
	/// Set by Thinker and read by Thought and the assertions, so Thinker must run before Thought.
	/// </summary>
	SpriteRenderer thought;
	Animator baby;

	// The thinker (a sprite with the thought item as child) and three toys, each with a look child.
	T Thinker<T>(GameObject babyObj) where T : MonoBehaviour, new() {
		GameObject g = Obj("Think");
		g.AddComponent<SpriteRenderer>();
		thought = Obj("Item", default, g.transform).AddComponent<SpriteRenderer>();
		baby = babyObj.AddComponent<Animator>();
		babyObj.AddComponent<AudioSource>();
		return g.AddComponent<T>();
	}

	GameObject[] Toys() {
		return Enumerable.Range(0, 3).Select(i => {
			GameObject t = Item("Toy" + i, V(-4 + 2 * i, 3));
			GameObject look = Obj("Look", t.transform.position, t.transform);
			look.AddComponent<Animator>();
			look.AddComponent<SpriteRenderer>().sprite = new Sprite();
			return t;
		}).ToArray();
	}

	static Sprite Look(GameObject toy) { return toy.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite; }

	GameObject Thought(GameObject[] toys, bool right) {
		// The two == run left to right, as (Look(t) == thought.sprite) == right, so right false
		// gives a toy not thought of.
		return toys.First(t => Look(t) == thought.sprite == right);
	}

	[Fact]
	public void TappingEachThoughtOfToyPutsTheBabyToSleep() {
		ThinkingManager tm = Thinker<ThinkingManager>(Obj("Baby"));
		tm.baby = baby;
		GameObject[] toys = Toys();
		foreach (GameObject t in toys) {
			Play1_ItemToy_Remake p = t.AddComponent<Play1_ItemToy_Remake>();
			p.think = tm;
			p.onThink = thought;
		}
		tm.thinker = toys.Select(t => Look(t)).ToArray();
		tm.toys = toys;
		tm.BabyWaitTime = 30;
		tm.nextBtn = Obj("Next");
		tm.nextBtn.SetActive(false);
		tm.WinEffect = Obj("Win");
		tm.ToyPosEnd = Obj("End", V(0, -9)).transform;
		// 1.8 seconds let the baby start thinking, at stage 1.
		Engine.Run(1.8f);
		Assert.Equal(1, baby.GetInteger("stage"));
		GameObject wrong = Thought(toys, false);
		// A wrong tap leaves the thought showing and the toy back in its row at y 3.
		Tap(wrong);
		Engine.Run(1);
		Assert.True(thought.enabled);
		Assert.Equal(V(wrong.transform.position.x, 3), wrong.transform.position);
		// At most twelve rounds until the next button shows; each right tap sets baby stage 2, and
		// 1.1 seconds later the toy sits at (0,-1.39) with its look's animator at stage 1; three
		// more seconds bring the next thought.
		for (int i = 0; i < 12 && !tm.nextBtn.activeSelf; i++) {
			GameObject right = Thought(toys, true);
			Tap(right);
			Assert.Equal(2, baby.GetInteger("stage"));
			Engine.Run(1.1f);
			Assert.Equal(V(0, -1.39f), right.transform.position);
			Assert.Equal(1, right.transform.GetChild(0).GetComponent<Animator>().GetInteger("stage"));
			Engine.Run(3);
		}
		// Two seconds after the last round the next button shows, the baby is at stage -1 and
		// every toy is at the end point (0,-9).
		Engine.Run(2);
		Assert.True(tm.nextBtn.activeSelf);
		Assert.Equal(-1, baby.GetInteger("stage"));
		Assert.All(toys, t => Assert.Equal(V(0, -9), t.transform.position));
	}

	[Fact]
	public void DraggingEachThoughtOfToyToTheBabyEndsInTheGhostGame() {
		// The combing step comes first: the first frame hides the thinker until both hairs are
		// combed.
		P1Manger p1 = Obj("P1").AddComponent<P1Manger>();
		GameObject babyObj = Item("Baby", V(0, -1), null, "Baby");
		ThinkingManager2 tm = Thinker<ThinkingManager2>(babyObj);
		tm.baby = baby;
		GameObject[] toys = Toys();
		foreach (GameObject t in toys) t.AddComponent<Item_Toy_Drag>().think = tm;
		tm.toys = toys.Select(t => t.AddComponent<Drag>()).ToArray();
		tm.thinker = toys.Select(t => Look(t)).ToArray();
		p1.hint = Obj("CombHint");
		p1.hairs = Obj("Hairs").transform;
		// Two hairs at x -1 and -0.8, each set to oneKill, so one pass of the comb, tagged
		// WaterKill, takes both.
		for (int i = 0; i < 2; i++) Item("Hair", V(-1 + 0.2f * i, 2), p1.hairs).AddComponent<DestroyWhenTouchTag>().oneKill = true;
		p1.Luoc = Item("Comb", V(-5, 2), null, "WaterKill");
		p1.Luoc.AddComponent<Drag>();
		p1.thinkManager = tm.gameObject;
		tm.chan = Item("Blanket", V(3, -2.5f));
		tm.chan.AddComponent<ChanDrag>();
		tm.colChan = tm.chan.collider2D;
		tm.chuonggio = Obj("Chime");
		tm.chuongPosEnd = tm.ToyPosEnd = Obj("End", V(0, -9)).transform;
		tm.DarkSile = Obj("Dark");
		tm.hintChan = Obj("BlanketHint");
		tm.hintLamp = Obj("LampHint");
		Lamp lamp = Item("Lamp", V(5, 3)).AddComponent<Lamp>();
		tm.colLamp = lamp.collider2D;
		lamp.myHint = tm.hintLamp;
		lamp.black = tm.DarkSile;
		lamp.ghost = tm.ghostGame = Obj("Ghosts").AddComponent<GhostGamePlay>();
		Engine.Frame();
		Assert.False(tm.gameObject.activeSelf);
		Press(p1.Luoc.transform.position);
		MoveTo(V(-0.9f, 2));
		MoveTo(V(-0.95f, 2));
		Release();
		// A second after the comb's release the thinker is active.
		Engine.Run(1);
		Assert.True(tm.gameObject.activeSelf);
		// Each round waits eight seconds for a thought and stops once the static isSleep is set;
		// the first round also drags a wrong toy, leaving stage 1, and each right toy sets stage 0
		// and hides the thought.
		for (int i = 0; i < 9; i++) {
			Engine.Run(8);
			if (ThinkingManager2.isSleep) break;
			if (i == 0) {
				DragTo(Thought(toys, false), babyObj.transform.position);
				Assert.Equal(1, baby.GetInteger("stage"));
			}
			DragTo(Thought(toys, true), babyObj.transform.position);
			Assert.Equal(0, baby.GetInteger("stage"));
			Assert.False(thought.enabled);
		}
		// Three seconds after sleep the chime and toys are at the end point and the blanket hint
		// shows; pulling the blanket up to y 0 opens the lamp, whose tap brings darkness, the
		// ghost game and baby stage -1.
		Engine.Run(3);
		Assert.Equal(V(0, -9), tm.chuonggio.transform.position);
		Assert.All(toys, t => Assert.Equal(V(0, -9), t.transform.position));
		Assert.True(tm.hintChan.activeSelf);
		DragTo(tm.chan, V(3, 0));
		Assert.True(tm.hintLamp.activeSelf && tm.colLamp.enabled);
		Tap(lamp.gameObject);
		Assert.True(tm.DarkSile.activeSelf && tm.ghostGame.gameObject.activeSelf);
		Assert.Equal(-1, baby.GetInteger("stage"));
	}
}
