/*
 * Tests the drop-on-target components, each against a fresh scene. Build fills the shared target
 * and item fields, so every test calls it first. A test configures a component, runs one frame,
 * drags the item and advances simulated time. It then checks the position, parent, look and
 * enabled state. The cases are a full successful drop, a drop on the wrong collider, drop-and-play
 * restoring everything, and condition gating.
 */
using UnityEngine;
using Xunit;

public class TargetTests : Scene {
	GameObject target, item;

	void Build() {
		target = Item("Target", V(3, 0));
		// Widening the target on x lets the first test drop at x 2.5, half a unit left of its
		// centre, and still expect a hit.
		target.transform.localScale = V(2, 1, 1);
		item = Item("Toy");
		item.AddComponent<Drag>();
	}

	[Fact]
	public void ItemDroppedOnItsTargetLandsThereAndTakesItsLook() {
		Build();
		DragItemToTarget d = item.AddComponent<DragItemToTarget>();
		d.target = target.collider2D;
		d.useNewSprite = true;
		d.newSprite = new Sprite();
		d.scaleOnTarget = true;
		d.onTargetScale = V(0.5f, 0.5f, 1);
		d.useNewRotation = true;
		d.newRotation = V(0, 0, 30);
		d.soundPlay = new AudioClip();
		d.DelayTimeSoundPlay = 0.5f;
		d.winffect = Obj("Win");
		Engine.Frame();
		DragTo(item, V(2.5f, 0));
		// One second in, the item is expected to be above y 1, with the win effect cloned and the
		// one-shot sound created. By 2.1 s it should rest on the target.
		Engine.Run(1);
		Assert.True(item.transform.position.y > 1);
		Assert.NotNull(GameObject.Find("Win(Clone)"));
		Assert.NotNull(GameObject.Find("One shot audio"));
		Engine.Run(1.1f);
		// The Clamp comparison passes only when x lies within 2.5..3.5.
		Assert.True(Mathf.Clamp(item.transform.position.x, 2.5f, 3.5f) == item.transform.position.x && item.transform.position.y == 0);
		Assert.Equal(target.transform, item.transform.parent);
		Assert.Equal(d.newSprite, item.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(d.onTargetScale, item.transform.localScale);
		Assert.Equal(d.newRotation, item.transform.rotation.eulerAngles);
		// Once placed, the item should lose its Drag component and checkDone should report true.
		Assert.Null(item.GetComponent<Drag>());
		Assert.True(d.checkDone());
	}

	[Fact]
	public void ItemDroppedOnAnotherColliderGoesBack() {
		Build();
		// Only the "Other" collider at (0, 3) is the target, so a drop onto Target at (3, 0)
		// should send the item back to the origin within 1 s.
		item.AddComponent<DragItemToTarget>().target = Item("Other", V(0, 3)).collider2D;
		Engine.Frame();
		DragTo(item, V(3, 0));
		Engine.Run(1);
		Assert.Equal(Vector3.zero, item.transform.position);
		Assert.False(item.GetComponent<DragItemToTarget>().checkDone());
	}

	[Fact]
	public void DropAndPlayHidesTheItemPlaysItsActionAndComesBack() {
		Build();
		GameObject button = Item("Button", V(-3, 3), null, "ButtonItem");
		GameObject child = Obj("Part", default, item.transform);
		DragNPlayObject p = item.AddComponent<DragNPlayObject>();
		p.target = target.collider2D;
		p.onTargetAction = Obj("Action");
		// With disableButtonsOnAction set, the button's collider is expected off during the action
		// and on again afterwards.
		p.disableButtonsOnAction = true;
		Engine.Frame();
		DragTo(item, V(3, 0));
		// No time has passed yet. The action is already shown, and the item's renderer, child and
		// collider are hidden.
		Assert.True(p.onTargetAction.activeSelf);
		Assert.False(item.GetComponent<SpriteRenderer>().enabled || child.activeSelf || item.collider2D.enabled);
		Assert.False(button.collider2D.enabled);
		Engine.Run(3);
		Assert.Equal(Vector3.zero, item.transform.position);
		Assert.True(item.GetComponent<SpriteRenderer>().enabled && child.activeSelf && item.collider2D.enabled);
		Assert.True(button.collider2D.enabled);
		Assert.False(p.onTargetAction.activeSelf);
	}

	[Fact]
	public void ConditionKeepsTheTargetClosedUntilEveryConditionHolds() {
		Build();
		item.AddComponent<DragItemToTarget>().target = target.collider2D;
		ColliderHint hint = item.AddComponent<ColliderHint>();
		SpriteRenderer show = Obj("Show").AddComponent<SpriteRenderer>(), hide = Obj("Hide").AddComponent<SpriteRenderer>();
		show.enabled = false;
		Animator ani = Obj("Ani").AddComponent<Animator>();
		// With getFromDrag set, the condition acts on the target collider and the ColliderHint,
		// though neither is assigned to it here.
		DragToTargetCondition c = item.AddComponent<DragToTargetCondition>();
		c.getFromDrag = true;
		c.thingMustShow = new[] { show };
		c.thingMustHide = new[] { hide };
		c.Animator2Check = ani;
		c.checkStage = 2;
		ani.SetInteger("stage", 2);
		// Each 0.1 s step changes one input. The target stays closed while show is hidden, then
		// while hide is still visible, then while stage is 0. It opens only when all three hold.
		Engine.Run(0.1f);
		Assert.False(target.collider2D.enabled || hint.enabled);
		show.enabled = true;
		Engine.Run(0.1f);
		Assert.False(target.collider2D.enabled || hint.enabled);
		hide.enabled = false;
		ani.SetInteger("stage", 0);
		Engine.Run(0.1f);
		Assert.False(target.collider2D.enabled || hint.enabled);
		ani.SetInteger("stage", 2);
		Engine.Run(0.1f);
		Assert.True(target.collider2D.enabled && hint.enabled);
		DragTo(item, V(3, 0));
		// After the drop the condition component is expected to be removed.
		Assert.Null(item.GetComponent<DragToTargetCondition>());
	}
}
