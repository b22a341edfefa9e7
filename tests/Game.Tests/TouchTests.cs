/*
 * Tests for how touches are routed to HUD objects, buttons, the kid lock and dragged items.
 * Single-finger scripts go through Line. Multi-finger cases use Fingers, which places each finger
 * at a named object's screen point, feeds the frame's touches to Input and steps the host once.
 * Bound reads which finger id each of three Touch2 objects holds, with -1 where none is held, so
 * the admission rules can be checked as arrays of finger ids.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TouchTests : Game
{
	[Fact]
	public void HudTouchGoesToTheTouchablePressed()
	{
		Start();
		// Dragging the Touchable object must log both a move message and an end message.
		Line("drag Touchable 200 900");
		Assert.Contains("move****", Log.ToString());
		Assert.Contains("end****", Log.ToString());
	}

	[Fact]
	public void ButtonActsOnlyOnAReleaseOnIt()
	{
		Start();
		Button button = Find("Lite Banner").GetComponent<Button>();
		// A drag released off the button, a tap while isActive is false and a tap while the button
		// is switched off must all fail to reach the kid lock; only a plain tap on the active
		// button does.
		Line("drag Lite Banner 900 500");
		button.isActive = false;
		Line("tap Lite Banner");
		button.isActive = true;
		button.SetActive(false);
		Line("tap Lite Banner");
		Assert.DoesNotContain("NeedKidlock", Log.ToString());
		button.SetActive(true);
		Line("tap Lite Banner");
		Assert.Contains("NeedKidlock", Log.ToString());
	}

	[Fact]
	public void LiteBannerOpensTheFullVersionOnlyOnTheRightAnswer()
	{
		Start();
		Line("tap Lite Banner");
		// A wrong answer, and a close of the lock, both leave the full version unopened; only the
		// right answer opens it, and it also hides KidLock.
		Line("tap " + Answer(false));
		Line("tap Lite Banner");
		Line("tap KidLock Close");
		Assert.DoesNotContain("OpenURL", Log.ToString());
		Line("tap Lite Banner");
		Line("tap " + Answer(true));
		Assert.Contains("OpenURL: https://apps.example/house-full", Log.ToString());
		Assert.False(Find("KidLock").activeSelf);
	}

	[Fact]
	public void UiClickRunsTheButtonsPressAction()
	{
		Start();
		// A UI click on the banner's click element runs the same action as a press and shows the
		// kid lock.
		Line("click Lite Banner Click");
		Assert.True(Find("KidLock").activeSelf);
	}

	[Fact]
	public void MultiTouchAdmitsFingersByItsRules()
	{
		Start();
		Fingers((0, "Block", TouchPhase.Began));
		Fingers((0, "Block", TouchPhase.Stationary), (1, "Toy", TouchPhase.Began));
		Fingers((0, "Block", TouchPhase.Stationary), (1, "Toy", TouchPhase.Stationary), (2, "Touch Button", TouchPhase.Began));
		// A third finger starting on Touch Button while two are held is refused and stays -1; once
		// both lift, Touch Button takes finger 0, and a later finger on Toy is refused.
		Assert.Equal(new[] { 0, 1, -1 }, Bound());
		Fingers((0, "Block", TouchPhase.Ended), (1, "Toy", TouchPhase.Ended));
		Fingers((0, "Touch Button", TouchPhase.Began));
		Fingers((0, "Touch Button", TouchPhase.Stationary), (1, "Toy", TouchPhase.Began));
		Assert.Equal(new[] { -1, -1, 0 }, Bound());
	}

	[Fact]
	public void AHudFingerWhoseColliderIsDestroyedIsFreedWhenLifted()
	{
		House(1);
		// Finger 0 begins on goto_button, which is then destroyed; lifting the finger must still
		// free it, so a later tap on down_button reaches floor 0.
		Fingers((0, "goto_button", TouchPhase.Began));
		Object.Destroy(Find("goto_button"));
		Fingers((0, "down_button", TouchPhase.Stationary));
		Fingers((0, "down_button", TouchPhase.Ended));
		Line("tap down_button");
		Line("wait 3");
		Assert.Equal(0, Moving.instance.currentFloor);
	}

	[Fact]
	public void AnItemLetGoWhileTheHudIsHeldIsStillDropped()
	{
		House(0);
		Fingers((1, "ball", TouchPhase.Began));
		Fingers((1, "ball_slot", TouchPhase.Moved));
		// Finger 1 carries the ball over ball_slot and is lifted while finger 0 holds goto_button;
		// the slot must still receive the ball.
		Fingers((0, "goto_button", TouchPhase.Began), (1, "ball_slot", TouchPhase.Stationary));
		Fingers((0, "goto_button", TouchPhase.Stationary), (1, "ball_slot", TouchPhase.Ended));
		Fingers((0, "goto_button", TouchPhase.Ended));
		Line("wait 1");
		Assert.Same(Find("ball").GetComponent<Dragable>(), Find("ball_slot").GetComponent<DropArea>().dragItem);
	}

	static void Fingers(params (int id, string name, TouchPhase phase)[] fingers)
	{
		// All the given fingers make up a single frame, and one Host.Step lets the game read them
		// before the next call.
		Input.Feed(fingers.Select(f => new Touch { fingerId = f.id, position = Runner.ScreenPoint(f.name), phase = f.phase }).ToArray());
		Host.Step();
	}

	static int[] Bound()
	{
		// Returns CurrentTouch for Block, Toy and Touch Button, in that order.
		return new[] { "Block", "Toy", "Touch Button" }.Select(n => Find(n).GetComponent<Touch2>().CurrentTouch).ToArray();
	}
}
