/*
 * Plays the feeding scene: three spoonfuls carried from bowl to mouth, then the melon, table and
 * bottle steps that end in the win, plus a P2Manager that wins once none of its checkers has
 * children left. Each step's state is changed by hand or by drags, then one frame or a short
 * Engine.Run lets the managers see it.
 */
using UnityEngine;
using Xunit;

public class FeedingTests : Scene {
	[Fact]
	public void ThreeSpoonfulsFeedTheChildAndTheCleanTableWins() {
		GameObject spoon = Item("Spoon", V(0, -3));
		Obj("Food", default, spoon.transform);
		spoon.AddComponent<Drag>();
		spoon.AddComponent<ColliderHint>();
		ThiaAn t = spoon.AddComponent<ThiaAn>();
		t.mouth = Item("Mouth", V(3, 2)).collider2D;
		t.bat = Item("Bowl", V(-3, -2)).collider2D;
		t.onBat = Obj("BowlFood").AddComponent<SpriteRenderer>();
		t.My_char = Obj("Child").AddComponent<Animator>();
		P4Manager p = Obj("P4").AddComponent<P4Manager>();
		p.vetBan = Obj("Stain");
		p.DuaHau = Obj("Melon").AddComponent<SpriteRenderer>();
		p.DuaHauAnimation = Obj("MelonEating").AddComponent<SpriteRenderer>();
		p.binhsua = Obj("Bottle").AddComponent<SpriteRenderer>();
		p.BtnNext = Obj("Next");
		p.BtnNext.SetActive(false);
		p.WinEffect = Obj("Win");
		p.my_char = t.My_char;
		Engine.Frame();
		// An empty spoon brought to the mouth does nothing, leaving stage 0.
		DragTo(spoon, V(3, 2));
		Assert.Equal(0, t.My_char.GetInteger("stage"));
		// Each spoonful waits a second, fills at the bowl, reaches the mouth for stage 5, and
		// resets the stage to 0 so the next one can be told apart.
		for (int i = 0; i < 3; i++) {
			Engine.Run(1);
			Press(spoon.transform.position);
			MoveTo(V(-3, -2));
			MoveTo(V(3, 2));
			Release();
			Assert.Equal(5, t.My_char.GetInteger("stage"));
			t.My_char.SetInteger("stage", 0);
		}
		Engine.Frame();
		// time2Eat is static and counts spoonfuls down to zero, after which the bowl food hides
		// and the spoon's hint is removed.
		Assert.Equal(0, ThiaAn.time2Eat);
		Assert.False(t.onBat.enabled);
		Assert.Null(spoon.GetComponent<ColliderHint>());
		// Melon eaten and its animation gone bring out the stain; destroying it and emptying the
		// bottle win within 0.1 seconds.
		p.DuaHau.enabled = false;
		p.DuaHauAnimation.gameObject.SetActive(false);
		Engine.Frame();
		Assert.True(p.vetBan.activeSelf);
		Object.Destroy(p.vetBan);
		p.binhsua.enabled = false;
		Engine.Run(0.1f);
		Assert.True(p.BtnNext.activeSelf);
		Assert.NotNull(GameObject.Find("Win(Clone)"));
	}

	[Fact]
	public void WinShowsWhenNoCheckerHasChildrenLeft() {
		P2Manager p = Obj("P2").AddComponent<P2Manager>();
		// Holder starts with a child and Empty with none, so only destroying that child brings the
		// win.
		GameObject full = Obj("Holder"), dirt = Obj("Dirt", default, full.transform);
		p.checker = new[] { full, Obj("Empty") };
		p.nextBtn = Obj("Next");
		p.nextBtn.SetActive(false);
		p.WinEffect = Obj("Win");
		Engine.Run(0.5f);
		Assert.False(p.nextBtn.activeSelf);
		Object.Destroy(dirt);
		Engine.Run(0.1f);
		Assert.True(p.nextBtn.activeSelf);
		Assert.NotNull(GameObject.Find("Win(Clone)"));
	}
}
