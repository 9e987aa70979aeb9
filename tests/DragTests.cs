/*
 * Checks dragging: Drag keeps the offset between pointer and item, and on release slides the item
 * back to its start with its collider off unless onGoal is set. Further cases cover the blanket's
 * ChanDrag that moves only up and down, the sound played while pressed, the sprite shown while
 * away from the start, and a Drag that is turned off.
 */
using UnityEngine;
using Xunit;

public class DragTests : Scene {
	[Fact]
	public void DragFollowsThePointerAndSlidesBackWithItsColliderOff() {
		GameObject item = Item("Toy");
		item.AddComponent<Drag>();
		Engine.Frame();
		// Pressing at (0.3,0.2) and moving to (2.3,1.2) puts the item at (2,1), so the press
		// offset is kept.
		Press(V(0.3f, 0.2f));
		MoveTo(V(2.3f, 1.2f));
		Assert.Equal(V(2, 1), item.transform.position);
		Release();
		Assert.False(item.collider2D.enabled);
		Engine.Run(0.5f);
		Assert.Equal(Vector3.zero, item.transform.position);
		Assert.True(item.collider2D.enabled);
		Press(Vector3.zero);
		MoveTo(V(2, 0));
		// With onGoal set before the release the item stays where it was dropped.
		item.GetComponent<Drag>().onGoal = true;
		Release();
		Engine.Run(0.5f);
		Assert.Equal(V(2, 0), item.transform.position);
	}

	[Fact]
	public void BlanketMovesOnlyUpAndDownWithinItsRange() {
		GameObject chan = Item("Chan", V(1, -2.5f));
		chan.AddComponent<ChanDrag>();
		Engine.Frame();
		// From y -2.5 the blanket ignores x and stops at -1.83 going up and at -2.83 going down.
		DragTo(chan, V(3, 2));
		Assert.Equal(V(1, -1.83f), chan.transform.position);
		DragTo(chan, V(0, -5));
		Assert.Equal(V(1, -2.83f), chan.transform.position);
	}

	[Fact]
	public void DragSoundPlaysWhilePressed() {
		GameObject item = Item("Toy");
		AudioSource a = item.AddComponent<AudioSource>();
		item.AddComponent<DragSound>();
		Engine.Frame();
		Press(Vector3.zero);
		Assert.True(a.isPlaying);
		Release();
		Assert.False(a.isPlaying);
	}

	[Fact]
	public void SpriteChangesWhileTheItemIsOffItsStart() {
		GameObject item = Item("Toy");
		Sprite own = item.GetComponent<SpriteRenderer>().sprite;
		item.AddComponent<Drag>();
		item.AddComponent<ChangeSpriteOnDrag>().onDragSprite = new Sprite();
		Engine.Frame();
		Press(Vector3.zero);
		MoveTo(V(2, 0));
		// The drag sprite shows while the item is away from its start, and its own sprite is back
		// once it has slid home.
		Assert.Equal(item.GetComponent<ChangeSpriteOnDrag>().onDragSprite, item.GetComponent<SpriteRenderer>().sprite);
		Release();
		Engine.Run(0.5f);
		Assert.Equal(own, item.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void DisabledDragIgnoresTheMouse() {
		GameObject item = Item("Toy");
		item.AddComponent<Drag>().enabled = false;
		Engine.Frame();
		DragTo(item, V(2, 0));
		Assert.Equal(Vector3.zero, item.transform.position);
	}
}
