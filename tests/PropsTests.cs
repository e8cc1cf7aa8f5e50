/*
 * Builds scene props and scenery in isolation with Build and Scenes, then steps them with Host,
 * where each frame is 1/60 s. Trigger props receive OnTriggerEnter2D by SendMessage with colliders
 * named like the bike's wheels, because the second test shows that other names are ignored. Angle
 * and Near compare tweened values within a tolerance, since they stop near their targets rather
 * than exactly on them. Input tests use Host.Press, Move and Release, and the screen test sets its
 * size with SetScreen before building.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PropsTests : GameTest
{
	/// <summary>
	/// Passes when the two values differ by at most the tolerance, 0.5 by default. The message
	/// shows both values.
	/// </summary>
	static void Near(float expected, float actual, float tolerance = 0.5f) =>
		Assert.True(Math.Abs(expected - actual) <= tolerance, $"expected {expected}, got {actual}");

	/// <summary>
	/// Maps the z Euler angle into [-180, 180). For example, 270 becomes (270 + 540) % 360 − 180 =
	/// −90, and −30 stays −30 because C# % keeps the sign.
	/// </summary>
	static float Angle(GameObject go) => ((go.transform.localEulerAngles.z % 360) + 540) % 360 - 180;

	/// <summary>
	/// Creates a new object with a BoxCollider2D. Only its name matters to the props that receive
	/// it.
	/// </summary>
	static Collider2D Wheel(string name) => Scenes.Add<BoxCollider2D>(name);

	[Fact]
	public void WheelsMoveLiftsRotateThePathAndReleaseTheRoller()
	{
		Color_Lift lift = null, driver = null, driven = null;
		ColorPath_Rotate path = null;
		Color_Obj_Trigger roller = null;
		Build(() =>
		{
			lift = Scenes.Add<Color_Lift>("Lift");
			driven = Scenes.Add<Color_Lift>("Driven");
			driver = Scenes.Add<Color_Lift>("Driver");
			// All three lifts tween localPosition.y to 10 over 1 second.
			foreach (var l in new[] { lift, driven, driver }) { l.Posi = "y"; l.EndVal = 10; l.time = 1; }
			// With ReffObj set, a contact on the driver moves the driven lift and leaves the
			// driver at 0.
			driver.ReffObj = driven.gameObject;
			path = Scenes.Add<ColorPath_Rotate>("Path");
			path.Posi = "z";
			path.Toval = 90;
			path.time = 1;
			Scenes.Add<Color_Obj_Trigger>("PathTrigger").Refobj = path.gameObject;
			roller = Scenes.Add<Color_Obj_Trigger>("RollerTrigger");
			roller.gameObject.AddComponent<BoxCollider2D>();
			// Once the first frame has run, the roller's body is kinematic. A contact releases it
			// and disables the trigger's own collider.
			roller.isRoller = true;
			roller.Refobj = Scenes.Add<Rigidbody2D>("Roller").gameObject;
		});
		Host.Frame();
		var body = roller.Refobj.GetComponent<Rigidbody2D>();
		Assert.True(body.isKinematic);

		// The front wheel is used for the lift and the path trigger, and the rear wheel for the
		// driver and the roller. Later calls reuse the colliders already created by name.
		lift.SendMessage("OnTriggerEnter2D", Wheel("coll_front_wheel"));
		driver.SendMessage("OnTriggerEnter2D", Wheel("coll_rear_wheel"));
		Obj("PathTrigger").SendMessage("OnTriggerEnter2D", Obj("coll_front_wheel").GetComponent<Collider2D>());
		roller.SendMessage("OnTriggerEnter2D", Obj("coll_rear_wheel").GetComponent<Collider2D>());
		// 1.1 s covers the 1-second tweens so that the final values can be checked.
		Host.Run(1.1f);
		Near(10, lift.transform.localPosition.y, 0.01f);
		Near(10, driven.transform.localPosition.y, 0.01f);
		Assert.Equal(0, driver.transform.localPosition.y);
		Near(90, Angle(path.gameObject), 0.01f);
		Assert.False(body.isKinematic);
		Assert.False(roller.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void PropsIgnoreOtherContactsAndThePathTurnsOnce()
	{
		Color_Lift lift = null;
		ColorPath_Rotate path = null;
		Build(() =>
		{
			lift = Scenes.Add<Color_Lift>("Lift");
			lift.Posi = "y";
			lift.EndVal = 10;
			Scenes.Add<Color_Lift>("Driver").ReffObj = lift.gameObject;
			path = Scenes.Add<ColorPath_Rotate>("Path");
			path.Posi = "z";
			path.Toval = 90;
			Scenes.Add<Color_Obj_Trigger>("PathTrigger").Refobj = path.gameObject;
		});
		Host.Frame();
		var trigger = Obj("PathTrigger");
		// A collider named BikeCollisionBody is ignored by both lifts. A rear wheel on the path
		// trigger is ignored too.
		var body = Wheel("BikeCollisionBody");
		lift.SendMessage("OnTriggerEnter2D", body);
		Obj("Driver").SendMessage("OnTriggerEnter2D", body);
		trigger.SendMessage("OnTriggerEnter2D", Wheel("coll_rear_wheel"));
		Host.Run(1.1f);
		Assert.Equal(0, lift.transform.localPosition.y);
		Assert.Equal(0, Angle(path.gameObject));

		var front = Wheel("coll_front_wheel");
		trigger.SendMessage("OnTriggerEnter2D", front);
		Host.Run(1.1f);
		// The angle is reset by hand so that any second rotation would show. The path turns only
		// on the first front-wheel contact.
		path.transform.localEulerAngles = Vector3.zero;
		trigger.SendMessage("OnTriggerEnter2D", front);
		Host.Run(1.1f);
		Assert.Equal(0, Angle(path.gameObject));
	}

	[Fact]
	public void PropsSpinSwingBobAndMoveWhenTold()
	{
		Rotateobj spinner = null, swing = null;
		movingObjects bob = null;
		Simplemove mover = null;
		Rotatobjectto turner = null;
		Build(() =>
		{
			spinner = Scenes.Add<Rotateobj>("Spinner");
			// With Isrotate, the spinner turns continuously. Without it, the swing goes back and
			// forth between +30 and −30 degrees.
			spinner.Isrotate = true;
			spinner.Value = 0.25f;
			spinner.Timetofinish = 1;
			swing = Scenes.Add<Rotateobj>("Swing");
			swing.Value = 30;
			swing.Timetofinish = 1;
			bob = Scenes.Add<movingObjects>("Bob");
			// The bob moves between y = 5 and y = −2. It is still at 0 at frame 50 and has reached
			// 5 by frame 150.
			bob.yValue1 = 5;
			bob.yValue2 = -2;
			bob.startDelay = 0.5f;
			bob.stopDelay = 1;
			bob.speed = 1;
			mover = Scenes.Add<Simplemove>("Mover");
			mover.Valuetomove = 10;
			turner = Scenes.Add<Rotatobjectto>("Turner");
			turner.Anglevalue = 90;
			turner.Timetofinish = 1;
			turner.MoveX = true;
			turner.Xamout = 7;
			Scenes.Add<Rotatobjectto>("Still").Xamout = 7;
		});
		float min = 0, max = 0, again = 0, spin = 0;
		for (int i = 0; i < 240; i++)
		{
			Host.Frame();
			min = Math.Min(min, Angle(swing.gameObject));
			max = Math.Max(max, Angle(swing.gameObject));
			// After frame 150, the swing is seen to reach +30 again, so it keeps swinging.
			if (i > 150) again = Math.Max(again, Angle(swing.gameObject));
			if (i == 50) Near(0, bob.transform.localPosition.y, 0.01f);
			if (i == 90) spin = spinner.transform.localEulerAngles.z;
			if (i == 150) Near(5, bob.transform.localPosition.y, 0.01f);
		}
		Near(30, max);
		Near(-30, min);
		Near(30, again);
		// A quarter turn a second, each cycle from the first angle: half way through the second cycle.
		Near(45, spin, 3);
		Host.Run(1);
		// The bob reaches −2 one second later and is back at 5 after 2.5 more seconds.
		Near(-2, bob.transform.localPosition.y, 0.01f);
		Host.Run(2.5f);
		Near(5, bob.transform.localPosition.y, 0.01f);

		// The mover and the turner stay still until Startnow. Still has an Xamout but no MoveX, so
		// it does not shift.
		Assert.Equal(0, mover.transform.localPosition.x);
		Assert.Equal(0, Angle(turner.gameObject));
		mover.Startnow();
		turner.SendMessage("Startnow");
		Obj("Still").SendMessage("Startnow");
		Host.Run(1.1f);
		Near(10, mover.transform.localPosition.x, 0.01f);
		Near(90, Angle(turner.gameObject), 0.01f);
		Near(7, turner.transform.localPosition.x, 0.01f);
		Assert.Equal(0, Obj("Still").transform.localPosition.x);
	}

	[Fact]
	public void SceneryLoopsScrollsTurnsAndOpens()
	{
		GameObject road = null, water = null, wheel = null, window = null;
		Renderer arrows = null;
		Build(() =>
		{
			// The road starts at x = −90.5 and moves −60 × 1/60 = −1 per frame, so it reads −91.5
			// after one frame and −95.5 after four more.
			road = Scenes.Make("Road", null, -90.5f);
			var mover = Scenes.Add<MenuRoad>("RoadMover");
			mover.road = road;
			mover.speed = -60;
			water = Scenes.Add<MeshRenderer>("Water").gameObject;
			water.AddComponent<WaterMove>().speed = 0.5f;
			arrows = Scenes.Add<MeshRenderer>("Arrows");
			// The arrows start with a y offset of 0.3. ToLeft scrolls only x, at −time ×
			// AnimationSpeed.
			arrows.material.mainTextureOffset = new Vector2(0, 0.3f);
			var a = arrows.gameObject.AddComponent<ArrowPanelAnimation>();
			a.ToLeft = true;
			a.AnimationSpeed = 2;
			var spin = Scenes.Add<RotateWheelScript>("Wheel");
			// The wheel turns 5 degrees each frame. After 66 frames (1 + 4 + 1 + 60), that is 330
			// degrees.
			spin.rot = new Vector3(0, 0, 5);
			wheel = spin.gameObject;
			var open = Scenes.Add<WindowOpen>("Window");
			// The window moves toward the target at x = 10. It is at 67/60 after 66 frames and
			// sits exactly on the target after ten more seconds.
			open.FollowWindowPos = Scenes.Make("Target", null, 10);
			window = open.gameObject;
		});
		Host.Frame();
		Near(-91.5f, road.transform.localPosition.x, 0.01f);
		Near(2 / 60f, window.transform.position.x, 1e-4f);
		Host.Run(4 / 60f);
		Near(-95.5f, road.transform.localPosition.x, 0.01f);
		Host.Frame();
		// On the next frame the road is put back at a fixed position instead of moving on.
		Assert.Equal(new Vector3(-76.6f, 2.6f, -19.1f), road.transform.localPosition);

		Host.Run(1);
		// The water's y texture offset tracks Time.time × speed.
		Near(Time.time * 0.5f, water.GetComponent<Renderer>().material.mainTextureOffset.y, 1e-5f);
		Near(-Time.time * 2, arrows.material.mainTextureOffset.x, 1e-5f);
		Near(0.3f, arrows.material.mainTextureOffset.y, 1e-5f);
		Near(5 * 66, wheel.transform.localEulerAngles.z, 0.01f);
		Near(67 / 60f, window.transform.position.x, 1e-3f);
		Host.Run(10);
		Assert.Equal(10, window.transform.position.x);
	}

	[Fact]
	public void ArrowsScrollAlongYWhenFrontAndBackward()
	{
		Renderer arrows = null;
		Build(() =>
		{
			arrows = Scenes.Add<MeshRenderer>("Arrows");
			arrows.material.mainTextureOffset = new Vector2(0.3f, 0);
			var a = arrows.gameObject.AddComponent<ArrowPanelAnimation>();
			// With front and backward set, y scrolls at −Time.time and the starting x of 0.3 is
			// kept.
			a.front = a.backward = true;
		});
		Host.Run(1);
		Near(-Time.time, arrows.material.mainTextureOffset.y, 1e-5f);
		Near(0.3f, arrows.material.mainTextureOffset.x, 1e-5f);
	}

	[Fact]
	public void ArabicTextIsShownInDisplayOrder()
	{
		// Each of the three components rewrites its own text on the first frame into the
		// display-order form expected below. The example component replaces its text with a sample
		// paragraph.
		Build(() =>
		{
			var mesh = Scenes.Add<TextMesh>("Mesh").gameObject.AddComponent<Fix3dTextCS>();
			mesh.text = "لَديكَ 350 نقطة\nسلام";
			mesh.tashkeel = false;
			var gui = Scenes.Add<GUIText>("Gui").gameObject.AddComponent<FixGUITextCS>();
			gui.text = "سلام Bike 500";
			gui.hinduNumbers = false;
			Scenes.Add<Text>("Ui").gameObject.AddComponent<SetArabicTextExample>().text = "سلام 12";
		});
		Host.Frame();
		Assert.Equal("ةطقن ٣٥٠ كيدل\nمالس", Obj("Mesh").GetComponent<TextMesh>().text);
		Assert.Equal("Bike 500 مالس", Obj("Gui").GetComponent<GUIText>().text);
		Assert.Equal("This sentence (wrong display):\nسلام 12\n\nWill appear correctly as:\n12 مالس", TextOf("Ui"));
	}

	[Fact]
	public void CapturedPhotoIsShownAsASpriteAndCleared()
	{
		capture cam = null;
		Image photo = null;
		Build(() =>
		{
			cam = Scenes.Add<capture>("Capture");
			photo = Scenes.Add<Image>("Photo");
			cam.gameObject.AddComponent<showphotos>().Image = new[] { photo };
		});
		Host.Frame();
		// The photo is stored only after the next frame, so slot 0 is still null right after the
		// call.
		cam.CapaturePic();
		Assert.Null(capture.Photosarray[0]);
		Host.Frame();
		byte[] png = capture.Photosarray[0];
		// Checks the first four bytes of the encoded photo against the expected image header.
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png[..4]);
		cam.CapaturePic();
		Host.Frame();
		// A second capture fills slot 1 and leaves slot 0 as it was.
		Assert.Same(png, capture.Photosarray[0]);
		Assert.NotNull(capture.Photosarray[1]);

		// ShowImage puts the first photo into the Image as a 1098 × 1080 sprite and clears slot 0.
		cam.GetComponent<showphotos>().ShowImage();
		Assert.Equal(1098, photo.overrideSprite.texture.width);
		Assert.Equal(1080, photo.overrideSprite.texture.height);
		Assert.Null(capture.Photosarray[0]);
	}

	[Fact]
	public void PressingAndMovingDragsTheObjectInItsPlane()
	{
		GameObject box = null;
		Build(() =>
		{
			// Screen points map one-to-one onto world x and y here. The drag follows the pointer
			// while keeping the box's z of 5, and it stops after release.
			Scenes.Add<Camera>("Main Camera").transform.position = new Vector3(0, 0, -10);
			box = Scenes.BoxButton("Box", null, 500, 300);
			box.transform.position = new Vector3(500, 300, 5);
			box.AddComponent<myDrag>();
		});
		Host.Frame();
		Host.Press(520, 310);
		Host.Frame();
		Assert.Equal(new Vector3(520, 310, 5), box.transform.position);
		Host.Move(700, 400);
		Host.Frame();
		Assert.Equal(new Vector3(700, 400, 5), box.transform.position);
		Host.Release();
		Host.Frame();
		Host.Move(900, 900);
		Host.Frame();
		Assert.Equal(new Vector3(700, 400, 5), box.transform.position);
	}

	[Fact]
	public void SwipeMovesTheCarouselAndEnlargesTheCentredItem()
	{
		Transform[] items = null;
		Build(() =>
		{
			// Five items are placed at (i − 4) × 28.75, so the last item sits at 0 with scale 0.6
			// and its neighbour has 0.45.
			items = Scenes.Many(5, i => Scenes.Make("Item" + i).transform);
			Scenes.Add<Example3DObjectCharacter>("Carousel").obj = items;
		});
		Host.Frame();
		for (int i = 0; i < 5; i++) Near((i - 4) * 28.75f, items[i].position.x, 0.01f);
		Near(0.6f, items[4].localScale.x, 0.01f);
		Near(0.45f, items[3].localScale.x, 0.01f);

		// A 500-pixel swipe to the right moves the row by one slot, so item 3 is centred and
		// enlarged.
		Host.Press(1000, 500);
		Host.Frame();
		Host.Move(1500, 500);
		Host.Frame();
		Host.Release();
		Host.Run(2);
		for (int i = 0; i < 5; i++) Near((i - 3) * 28.75f, items[i].position.x, 0.01f);
		Near(0.6f, items[3].localScale.x, 0.01f);
		Near(0.45f, items[4].localScale.x, 0.01f);
	}

	[Fact]
	public void WiderScreenMovesAndScalesByTheAspect()
	{
		// On a 2400 × 1080 screen the factor is 1.25. Wide's x goes from 100 to 125 and its scale
		// x from 2 to 2.5. Xy, which has ShouldScale off, scales both x and y.
		Host.SetScreen(2400, 1080);
		Build(() =>
		{
			foreach (var name in new[] { "Wide", "Both", "Xy" })
			{
				var go = Scenes.Make(name, null, 100);
				go.transform.localScale = new Vector3(2, 2, 2);
				var fit = go.AddComponent<adjustToScreen>();
				fit.ShouldScale = name != "Xy";
				fit.scalexy = name != "Wide";
			}
		});
		Host.Frame();
		Near(125, Obj("Wide").transform.position.x, 0.01f);
		Assert.Equal(new Vector3(2.5f, 2, 2), Obj("Wide").transform.localScale);
		Assert.Equal(new Vector3(2.5f, 2, 2), Obj("Both").transform.localScale);
		Assert.Equal(new Vector3(2.5f, 2.5f, 2), Obj("Xy").transform.localScale);
	}

	[Fact]
	public void EditorSoundPlaysOnceOrLoops()
	{
		AudioSource source = null;
		var clips = Scenes.Many(2, i => new AudioClip());
		Build(() =>
		{
			var sound = Scenes.Add<Leveleditorsound>("EditorSound");
			sound.Sounds = clips;
			source = sound.gameObject.AddComponent<AudioSource>();
		});
		Host.Frame();
		// Checksound plays the chosen clip once. It is still playing at 0.45 s and has stopped by
		// 0.55 s.
		source.SendMessage("Checksound", 1);
		Assert.Same(clips[1], source.clip);
		Assert.True(source.isPlaying);
		Host.Run(0.45f);
		Assert.True(source.isPlaying);
		Host.Run(0.1f);
		Assert.False(source.isPlaying);

		// Checksoundloop sets the chosen clip to loop.
		source.SendMessage("Checksoundloop", 0);
		Host.Run(1);
		Assert.Same(clips[0], source.clip);
		Assert.True(source.isPlaying);
		Assert.True(source.loop);
	}

	[Fact]
	public void KeptObjectSurvivesASceneLoad()
	{
		Build(() =>
		{
			Scenes.Add<DontDestroy>("Keeper");
			Scenes.Make("Other");
		});
		// A second Build acts as a scene load. Only the object holding DontDestroy survives it.
		Build(() => Scenes.Make("Next"));
		Assert.NotNull(Obj("Keeper"));
		Assert.Null(Obj("Other"));
		Assert.NotNull(Obj("Next"));
	}
}
