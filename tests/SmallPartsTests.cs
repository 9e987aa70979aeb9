/*
 * Builds one scene from several small components and runs a single frame. It then calls
 * AnimationSetValue's methods directly and checks each one's effect on the Animator and
 * AudioSource. Finally it taps two buttons and advances simulated time to check the delayed
 * effects. Console output is captured in a StringWriter so the printed text can be searched.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SmallPartsTests : Scene {
	[Fact]
	public void SmallPartsDoTheirOneThing() {
		var log = new StringWriter();
		Console.SetOut(log);
		GameObject g = Obj("Anim");
		Animator ani = g.AddComponent<Animator>();
		AudioSource au = g.AddComponent<AudioSource>();
		AnimationSetValue s = g.AddComponent<AnimationSetValue>();
		// The first frame is expected to copy speed onto the Animator, and nextStepID is the value
		// setManuelStageValue later writes to "stage".
		s.speed = 0.5f;
		s.nextStepID = 4;
		Animator ware = Obj("Ware").AddComponent<Animator>();
		ware.gameObject.AddComponent<AnimationWare>();
		cam.gameObject.AddComponent<CamareAutoFull>();
		GameObject fx = Obj("Fx");
		fx.AddComponent<AutoDestroy>().timeToDestroy = 0.5f;
		SpriteRenderer rs = Obj("Random").AddComponent<SpriteRenderer>();
		rs.gameObject.AddComponent<RandomSpawn>().s = new[] { new Sprite() };
		setLayer l = rs.gameObject.AddComponent<setLayer>();
		l.LayerName = "Top";
		l.LayerSort = 3;
		AudioSource intro = Obj("Intro").AddComponent<AudioSource>();
		intro.gameObject.AddComponent<intro>();
		GameObject button = Item("Button", V(3, 3)), dialog = Obj("Dialog");
		button.AddComponent<ButtonInterface>();
		Item("Close", V(-3, 3), dialog.transform).AddComponent<CoutineButton>();
		// The checks that follow this single frame expect start-up effects to have happened
		// already, such as the animator speed and the camera aspect.
		Engine.Frame();
		Assert.Equal(0.5f, ani.speed);
		s.setStageValue(2);
		Assert.Equal(2, ani.GetInteger("stage"));
		s.setManuelStageValue();
		Assert.Equal(4, ani.GetInteger("stage"));
		s.setIntValue("eat", 7);
		Assert.Equal(7, ani.GetInteger("eat"));
		s.PlaySound();
		Assert.True(au.isPlaying);
		s.StopSound();
		s.Disable();
		Assert.False(au.isPlaying || ani.enabled);
		s.DestroyItself();
		Assert.Equal(0, ware.speed);
		// 1.6666666f is the float nearest 5/3.
		Assert.Equal(1.6666666f, cam.aspect);
		Assert.Equal("Top", rs.sortingLayerName);
		Assert.Equal(3, rs.sortingOrder);
		Assert.NotNull(rs.sprite);
		Assert.False(intro.isPlaying);
		Tap(button);
		Tap(GameObject.Find("Close"));
		// After 1.2 s the tapped button should be scaled past 1.3 and "GO" printed. One more
		// second, 2.2 s in all, should leave the intro playing and g, fx (0.5 s lifetime) and
		// dialog destroyed.
		Engine.Run(1.2f);
		Assert.True(button.transform.localScale.x > 1.3f);
		Assert.Contains("GO", log.ToString());
		Engine.Run(1);
		Assert.True(intro.isPlaying && g == null && fx == null && dialog == null);
		// ware's speed was 0 after the first frame and should have risen into 0.5..1 by now.
		Assert.InRange(ware.speed, 0.5f, 1);
	}
}
