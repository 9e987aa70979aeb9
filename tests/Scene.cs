// The tests' one helper: builds objects as a scene would hold them, and taps or drags with the mouse.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base class of every test class: the constructor clears the engine and adds a main camera at z
/// -10, and Dispose clears it again, so no objects carry over between tests. Test parallelization
/// is turned off for the assembly because Engine and many game fields are static. Obj and Item
/// build objects, and Press, MoveTo, Release, Tap and DragTo turn world points into screen points
/// through the camera and run one frame for each step.
/// </summary>
public abstract class Scene : IDisposable {
	protected Camera cam;

	protected Scene() {
		Engine.Clear();
		cam = Obj("Main Camera", new Vector3(0, 0, -10)).AddComponent<Camera>();
	}

	public void Dispose() { Engine.Clear(); }

	protected static GameObject Obj(string name, Vector3 pos = default, Transform parent = null, string tag = null) {
		var g = new GameObject(name);
		g.transform.position = pos;
		if (parent != null) g.transform.parent = parent;
		if (tag != null) g.tag = tag;
		return g;
	}

	protected static Vector3 V(float x, float y, float z = 0) { return new Vector3(x, y, z); }

	// An object with a sprite and a box collider.
	protected static GameObject Item(string name, Vector3 pos = default, Transform parent = null, string tag = null) {
		GameObject g = Obj(name, pos, parent, tag);
		// A new Sprite for each item makes every item's sprite a distinct reference.
		g.AddComponent<SpriteRenderer>().sprite = new Sprite();
		g.AddComponent<Collider2D>();
		return g;
	}

	/// <summary>
	/// The frame runs after the press so GetMouseButtonDown sees it in that frame.
	/// </summary>
	protected void Press(Vector3 world) { Engine.MouseAt(cam.WorldToScreenPoint(world)); Engine.MousePress(); Engine.Frame(); }
	protected void MoveTo(Vector3 world) { Engine.MouseAt(cam.WorldToScreenPoint(world)); Engine.Frame(); }
	protected void Release() { Engine.MouseRelease(); Engine.Frame(); }
	/// <summary>
	/// A tap takes two frames: one pressed and one released.
	/// </summary>
	protected void Tap(GameObject g) { Press(g.transform.position); Release(); }
	protected void DragTo(GameObject g, Vector3 world) { Press(g.transform.position); MoveTo(world); Release(); }
}
