/*
 * Checks hints and helpers around items: an item that flies in from a start point and returns
 * there when dragged, a holder that once empty plays an animation or brings a hidden object, and
 * hints that pulse, hide on any touch or hide on tapping their own object.
 */
using UnityEngine;
using Xunit;

public class HintTests : Scene {
	[Fact]
	public void ItemFliesInFromItsStartPointAndItsDragReturnsItThere() {
		// The item flies from (-3,0) to its own place (2,0) in one second, and a drag later brings
		// it back there rather than to (-3,0).
		GameObject item = Item("Toy", V(2, 0));
		item.AddComponent<Drag>();
		MoveToMeEffect2 m = item.AddComponent<MoveToMeEffect2>();
		m.startPoint = Obj("From", V(-3, 0)).transform;
		m.time = 1;
		Engine.Frame();
		Assert.Equal(V(-3, 0), item.transform.position);
		Engine.Run(1.1f);
		Assert.Equal(V(2, 0), item.transform.position);
		DragTo(item, V(0, 3));
		Engine.Run(1);
		Assert.Equal(V(2, 0), item.transform.position);
	}

	[Fact]
	public void EmptyHolderPlaysItsAnimationOrBringsItsObject() {
		GameObject holder = Obj("Holder"), part = Obj("Part", default, holder.transform);
		GameObject door = Item("Door", V(-3, 0));
		door.AddComponent<Drag>();
		door.SetActive(false);
		CheckNPlay c = holder.AddComponent<CheckNPlay>();
		c.myO = door;
		c.newPos = Obj("New", V(1, 1)).transform;
		Animator ani = Obj("Baby").AddComponent<Animator>();
		Obj("Holder2").AddComponent<CheckNPlay>().myAni = ani;
		Engine.Frame();
		// Emptying the holder brings the door, but not within 2.9 seconds; after 1.2 more it is at
		// (1,1) and its drag start is there too, and the childless second holder has set its
		// animator to stage 1.
		Object.Destroy(part);
		Engine.Run(2.9f);
		Assert.False(door.activeSelf);
		Engine.Run(1.2f);
		Assert.Equal(1, ani.GetInteger("stage"));
		Assert.Equal(V(1, 1), door.transform.position);
		Assert.Equal(V(1, 1), door.GetComponent<Drag>().getStartPos());
	}

	[Fact]
	public void HintsPulseWhileUsableAndHideOnTouch() {
		GameObject item = Item("Spoon");
		item.AddComponent<ColliderHint>();
		GameObject tap = Item("Tap", V(3, 0)), hint = Obj("Hint"), hint2 = Obj("Hint2");
		tap.AddComponent<Hint1time>().MyHint = hint;
		Obj("Until").AddComponent<HintUntilTouch>().MyHint = hint2;
		// The spoon's hint makes it grow past 1.05 within 0.4 seconds, and the scale goes back to
		// one when the collider is turned off.
		Engine.Run(0.4f);
		Assert.True(item.transform.localScale.x > 1.05f);
		item.collider2D.enabled = false;
		Engine.Frame();
		Assert.Equal(Vector3.one, item.transform.localScale);
		item.collider2D.enabled = true;
		item.transform.position = V(1, 0);
		Engine.Run(0.4f);
		Assert.Equal(Vector3.one, item.transform.localScale);
		// A press anywhere hides the HintUntilTouch hint, while the Hint1time hint hides only on a
		// tap of its own object.
		Press(V(-3, 3));
		Release();
		Assert.False(hint2.activeSelf);
		Assert.True(hint.activeSelf);
		Tap(tap);
		Assert.False(hint.activeSelf);
	}
}
