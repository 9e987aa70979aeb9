/*
 * Covers the bathing steps: the tap that turns once and opens the next step, soap bubbles that the
 * shower washes off, dirt that fades under a wet sponge, and checkers that bring the next object
 * once their parts are gone. Objects sit at chosen points so each press and drag hits only the
 * intended collider, and the seconds passed to Engine.Run sit just past each step's delay, so both
 * the before and the after state can be asserted.
 */
using UnityEngine;
using Xunit;

public class BathroomTests : Scene {
	[Fact]
	public void TapTurnsOnceThenTheNextStepOpens() {
		// All links are set before the first frame, which must hide the next hint and turn off the
		// next object's collider.
		VoiNuoc v = Item("Tap").AddComponent<VoiNuoc>();
		v.thing2active = Obj("Water");
		v.thing2active.SetActive(false);
		v.endThingActive = Obj("End");
		v.endThingActive.SetActive(false);
		v.thing2Ani = Obj("Tub").AddComponent<Animator>();
		v.nextAniStage = 3;
		v.nextHint = Obj("NextHint");
		v.nextObject = Item("Shower", V(3, 0));
		v.changePosThing = Obj("Towel");
		v.posVision = Obj("In", V(1, 1)).transform;
		v.posInvision = Obj("Out", V(9, 9)).transform;
		Engine.Frame();
		Assert.False(v.nextHint.activeSelf || v.nextObject.collider2D.enabled);
		// The tap shows the water at once; two seconds later the tap has turned to -90 about z,
		// the tub animator is at stage 3 and the end object shows; 1.1 seconds more hide the water
		// and open the next step.
		Tap(v.gameObject);
		Assert.True(v.thing2active.activeSelf);
		Engine.Run(2);
		Assert.Equal(V(0, 0, -90), v.transform.rotation.eulerAngles);
		Assert.Equal(3, v.thing2Ani.GetInteger("stage"));
		Assert.True(v.endThingActive.activeSelf);
		Engine.Run(1.1f);
		Assert.False(v.thing2active.activeSelf);
		Assert.True(v.nextHint.activeSelf && v.nextObject.collider2D.enabled);
		// Two seconds after that the towel has moved to the in point (1,1).
		Engine.Run(2);
		Assert.Equal(V(1, 1), v.changePosThing.transform.position);
		// A second tap must not bring the water back, so the tap works once only.
		Tap(v.gameObject);
		Assert.False(v.thing2active.activeSelf);
	}

	[Fact]
	public void SoapLeavesBubblesAndTheShowerWashesThemAway() {
		// The body is tagged BabyBody and scaled by four so that the soap's whole path lies on it;
		// bubbles become its children.
		GameObject body = Item("Body", default, null, "BabyBody");
		body.transform.localScale = V(4, 4, 1);
		// The inactive bubble serves as the prefab that Player2 copies.
		GameObject bubble = Item("Bubble");
		bubble.AddComponent<ParticleSystem>();
		bubble.AddComponent<XaPhongCheckIn>();
		bubble.SetActive(false);
		GameObject soap = Item("Soap", V(-4, 3));
		soap.AddComponent<Drag>();
		soap.AddComponent<Player2>().xaphongPrefab = bubble;
		// The shower hangs under an arm, and it is the arm that is later moved out of view.
		GameObject arm = Obj("Arm", V(4, 3)), shower = Item("Shower", V(4, 3), arm.transform);
		AudioSource sound = shower.AddComponent<AudioSource>();
		VoiTam v = shower.AddComponent<VoiTam>();
		v.WaterEffect = Obj("Spray");
		v.WaterCol = Item("WaterCol", default, null, "Water");
		v.WaterCol.transform.localScale = V(4, 4, 1);
		v.waterTrans = new[] { body.transform };
		v.waterDrops = new[] { Item("Drops", V(0, 1)) };
		WaterDrop drop = v.waterDrops[0].AddComponent<WaterDrop>();
		drop._thing = Obj("Drip");
		drop.MaybeHave = 1;
		v.invisionPos = Obj("Out", V(9, 3)).transform;
		v.visionPos = Obj("In", V(0, 3)).transform;
		v.nextObject = Obj("Towel", V(-9, 3));
		// A particle object already under the shower must be destroyed on the first frame; Unity's
		// == makes a destroyed object equal null.
		GameObject stray = Item("Stray", V(9, 0), shower.transform);
		stray.AddComponent<ParticleSystem>();
		stray.AddComponent<XaPhongCheckIn>();
		Engine.Frame();
		Assert.True(stray == null);
		// Dragging the soap across the body in three moves must leave at least two bubbles on it.
		Press(soap.transform.position);
		MoveTo(V(-1, 0));
		MoveTo(V(0, 0.5f));
		MoveTo(V(1, 0));
		Release();
		Engine.Run(1);
		Assert.True(body.transform.childCount >= 2);
		// Holding the press on the shower turns on its water collider and sound; 6.5 seconds wash
		// every bubble away and the release stops both.
		Press(shower.transform.position);
		Assert.True(v.WaterCol.activeSelf && sound.isPlaying);
		Engine.Run(6.5f);
		Assert.Equal(0, body.transform.childCount);
		Release();
		Assert.False(v.WaterCol.activeSelf || sound.isPlaying);
		// 2.5 seconds later the arm is at the out point (9,3), the towel at the in point (0,3),
		// and the drop, with MaybeHave 1, has left drips under itself.
		Engine.Run(2.5f);
		Assert.Equal(V(9, 3), arm.transform.position);
		Assert.Equal(V(0, 3), v.nextObject.transform.position);
		Assert.True(v.waterDrops[0].transform.childCount > 0);
	}

	[Fact]
	public void DirtFadesUnderRubbingAndGoes() {
		DestroyWhenTouchTag dirt = Item("Dirt").AddComponent<DestroyWhenTouchTag>();
		dirt.wineffect = Obj("Star");
		// Mud is set to oneKill, so a single touch of the sponge destroys it.
		Item("Mud", V(0, 2)).AddComponent<DestroyWhenTouchTag>().oneKill = true;
		// The WaterKill tag is what makes the sponge able to rub dirt away.
		GameObject sponge = Item("Sponge", V(-3, 0), null, "WaterKill");
		sponge.AddComponent<Drag>();
		Engine.Frame();
		Press(sponge.transform.position);
		// One small move and a second of rest leave the dirt almost fully opaque, above 0.9 alpha.
		MoveTo(V(0.3f, 0));
		Engine.Run(1);
		Assert.True(dirt.GetComponent<SpriteRenderer>().color.a > 0.9f);
		// Ten short strokes between x 0.3 and -0.3 fade the alpha to between 0.2 and 1; thirty
		// more destroy the dirt and leave a copy of the star effect.
		for (int i = 0; i < 10; i++) MoveTo(V(i % 2 == 0 ? 0.3f : -0.3f, 0));
		float a = dirt.GetComponent<SpriteRenderer>().color.a;
		Assert.True(a < 1 && a > 0.2f);
		for (int i = 0; i < 30; i++) MoveTo(V(i % 2 == 0 ? 0.3f : -0.3f, 0));
		Assert.True(dirt == null);
		Assert.NotNull(GameObject.Find("Star(Clone)"));
		// Two moves over the mud at (0,2) are enough for it to go at once.
		MoveTo(V(0, 2.3f));
		MoveTo(V(0, 1.7f));
		Assert.Null(GameObject.Find("Mud"));
	}

	[Fact]
	public void StepCheckersBringTheNextObjectWhenTheirPartsAreDone() {
		// The cloth checker sits under a cloth part; once both wet checkers are destroyed it
		// brings its next object in and sends the part away.
		GameObject part = Obj("Cloth");
		LauNguoiChecker lau = Item("Checker", default, part.transform).AddComponent<LauNguoiChecker>();
		lau.checkers = new[] { Obj("Wet1"), Obj("Wet2") };
		lau.nextObject = Obj("Next");
		lau.posVision = Obj("In").transform;
		lau.posInvision = Obj("Out", V(9, 0)).transform;
		SamboChecker sambo = Obj("Sambo").AddComponent<SamboChecker>();
		sambo.srs = new[] { Obj("Foam").AddComponent<SpriteRenderer>() };
		sambo.nextObject = Obj("Next2");
		sambo.posVision = lau.posVision;
		sambo.posInvision = lau.posInvision;
		Engine.Frame();
		// The first frame puts the checker's next object at the out point (9,0).
		Assert.Equal(V(9, 0), lau.nextObject.transform.position);
		foreach (GameObject c in lau.checkers) Object.Destroy(c);
		sambo.srs[0].enabled = false;
		// After 1.9 seconds nothing has come in yet; after 2.2 more the next object is at the in
		// point and the cloth part at the out point.
		Engine.Run(1.9f);
		Assert.Equal(V(9, 0), lau.nextObject.transform.position);
		Engine.Run(2.2f);
		Assert.Equal(Vector3.zero, lau.nextObject.transform.position);
		Assert.Equal(V(9, 0), part.transform.position);
		// The Sambo checker, whose foam renderer is now off, has sent its next object out and
		// brings it in only within five more seconds.
		Assert.Equal(V(9, 0), sambo.nextObject.transform.position);
		Engine.Run(5);
		Assert.Equal(Vector3.zero, sambo.nextObject.transform.position);
	}
}
