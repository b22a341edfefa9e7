/*
 * Tests for the interactive objects in the house rooms, all run through the Game base class. House
 * sets up a house scene from a number and an optional second value. Line feeds scripted commands
 * such as tap, drag and wait, given either by object name or by screen coordinates, so the
 * coordinate steps depend on where House places the camera. Results are read back from components
 * found by name, and a few tests step the host frame by frame to sample motion over time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RoomsTests : Game
{
	/// <summary>
	/// Finds a scene object by name and returns its component of type T, used to read game state
	/// after scripted input.
	/// </summary>
	static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

	/// <summary>
	/// Maps the clips recorded on the source to their names, in order, so clip sequences can be
	/// compared as strings.
	/// </summary>
	static string[] Played(AudioSource source) { return source.played.Select(c => c.name).ToArray(); }

	[Fact]
	public void TheDrawerOpensAndClosesOnATapAndItsBoxIsTouchableOnlyWhileOpen()
	{
		House(2);
		Line("tap drawer");
		Line("wait 1");
		// After a tap and one second the drawer box is at its open height of -8.8, with the sock
		// inside switched on; the tap at 744 297 brings it back to -8.2 and switches the sock off.
		Assert.Equal(-8.8f, Find("drawer_box").transform.position.y, 2);
		Assert.True(Get<Dragable>("sock").active);
		Line("tap 744 297");
		Line("wait 1");
		Assert.Equal(-8.2f, Find("drawer_box").transform.position.y, 2);
		Assert.False(Get<Dragable>("sock").active);
		// The drawer still reports open and the sock stays in the box's list after the drag.
		Line("drag sock 900 300");
		Assert.True(Get<Drawer>("drawer").open);
		Assert.Contains(Find("sock").transform, Get<Box>("drawer_box").list);
	}

	[Fact]
	public void AShutBoxSwitchesOffItsItemsAndThoseThatComeIn()
	{
		House(2);
		Assert.False(Get<Dragable>("sock").active);
		// The rattle dropped into the shut drawer box is switched off as it enters, like the sock
		// already inside.
		Line("drag rattle 744 410");
		Line("wait 1");
		Assert.False(Get<Dragable>("rattle").active);

		// A second House call sets up another scene within the same test.
		House(1);
		Line("tap fridge");
		// The fridge is opened, the milk is dragged out, the fridge is shut, and the milk is
		// dropped at the shelf's position, where the closed shelf takes it and switches it off.
		Line("drag milk 960 389");
		Line("tap fridge");
		Line("drag milk 647 464");
		Line("wait 1");
		Assert.Same(Get<Box>("fridge_shelf 1"), Get<Dragable>("milk").holder);
		Assert.False(Get<Dragable>("milk").active);
	}

	[Fact]
	public void TheDrumBouncesWithASoundOnlyWhileItsBoxIsEmpty()
	{
		House(2);
		Line("tap drum");
		// A tap on the empty drum scales it above 1 at once; once the rattle sits in drum_top, the
		// next tap leaves the scale at exactly 1, and only the first tap's drum clip is in the
		// global audio.
		Assert.True(Find("drum").transform.localScale.x > 1f);
		Line("wait 1");
		Line("drag rattle 1100 432");
		Line("wait 1");
		Line("tap drum");
		Assert.Equal(1f, Find("drum").transform.localScale.x);
		Assert.Single(Played(Moving.globalAudio), "drum");
		Assert.Contains(Find("rattle").transform, Get<Box>("drum_top").list);
	}

	[Fact]
	public void TheRattlePlaysItsPickUpClipAndDragLoopAndStopsOnDrop()
	{
		House(2);
		Line("drag rattle 1100 300");
		AudioSource source = Get<AudioSource>("rattle");
		// Picking up plays the shake clip and queues the loop, yet the source is not playing yet,
		// because the loop waits for a delay.
		Assert.Equal(new[] { "rattle_shake", "rattle_loop" }, Played(source));
		Assert.False(source.isPlaying);
		// Let go before the loop's delay: the loop does not start after the drop.
		Line("tap rattle");
		Line("wait 1");
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void ATapOnTheAquariumEmitsBubblesAtItsX()
	{
		House(0, 2.4f);
		Line("tap 1640 637");
		ParticleSystem bubbles = Get<ParticleSystem>("bubbles");
		// One tap on the aquarium emits a burst of 30 particles and moves the emitter to local x
		// -0.35, under the tap.
		Assert.Equal(30, bubbles.emitted);
		Assert.Equal(-0.35f, bubbles.transform.localPosition.x, 2);
		Assert.Contains("bubbles", Played(Moving.globalAudio));
	}

	[Fact]
	public void ADragOnThePaperDrawsAtMostLinesCountSegmentsInTheChosenColour()
	{
		House(2);
		Line("tap pencil red");
		Line("drag 1403 497 1597 421");
		Transform paper = Find("paper").transform;
		// A drag across the paper with red chosen leaves exactly 10 line children, all tinted red;
		// the chosen pencil is scaled to 1.3 and the other stays at 1.
		Assert.Equal(10, paper.childCount);
		foreach (Transform line in paper) Assert.Equal(Color.red, line.GetComponent<SpriteRenderer>().color);
		Assert.Equal(1.3f, Find("pencil red").transform.localScale.x);
		Assert.Equal(1f, Find("pencil black").transform.localScale.x);
	}

	[Fact]
	public void AnItemDroppedInTheFireMakesItGrowAndIsSwitchedOffThenItShrinks()
	{
		House(2, 2.4f);
		Line("drag log 1392 356");
		Line("wait 1");
		Fire fire = Get<Fire>("fire");
		// Dropping the log grows the fire into the range 1.4 to 1.5 and switches the log off; 10
		// seconds later the fire has shrunk back to between 0.9 and 1.
		Assert.InRange(fire.size, 1.4f, 1.5f);
		Assert.False(Get<Dragable>("log").active);
		Line("wait 10");
		Assert.InRange(fire.size, 0.9f, 1f);
	}

	[Fact]
	public void TheFridgeDoorsOpeningOnEmptyShelvesBringTheFirstContentsBack()
	{
		House(1);
		Line("wait 1");
		// Shelf contents start switched off while the doors are shut.
		Assert.False(Get<Dragable>("milk").active);
		Line("tap fridge");
		Line("drag milk 798 335");
		Line("drag cheese 850 335");
		Line("tap fridge");
		Line("tap fridge");
		// The milk and cheese are dragged off, then the fridge is shut and reopened; each emptied
		// shelf gets one replacement. The doubled Clone suffix shows the milk was copied twice
		// from the first contents, and sparkles mark the refill.
		Transform milk = Get<Box>("fridge_shelf 1").list.Single();
		Assert.Equal("milk(Clone)(Clone)", milk.name);
		Assert.True(milk.GetComponent<Dragable>().active);
		Assert.Single(Get<Box>("fridge_shelf 2").list);
		Assert.True(Get<ParticleSystem>("fridge_sparkles").emission.enabled);
	}

	[Fact]
	public void TheWasherWashesTheTowelsWithItsDoorsShutAndShowsTheStarsWhenOpened()
	{
		House(1, 2.4f);
		Towel towel = Get<Towel>("towel 1");
		// A towel shows its picture sprite until it is placed in the washer, then its drop sprite.
		Assert.True(towel.sprPic.enabled && !towel.sprDrop.enabled);
		Line("tap washer_door");
		Line("drag towel 1 636 356");
		Assert.True(towel.sprDrop.enabled && !towel.sprPic.enabled);
		Line("tap washer_door");
		// With the door shut, the button starts a wash; a door tap during the wash leaves the door
		// closed, and the towel's dirt overlay is already fully transparent.
		Line("tap washer_button");
		Line("tap washer_door");
		BoxDoors doors = Get<BoxDoors>("washer_door");
		Assert.False(doors.isOpen);
		Assert.Equal(0f, towel.dirt.color.a);
		// After 5.2 seconds the wash is over, so the door opens, the clean stars emit and the
		// clean clip plays.
		Line("wait 5.2");
		Line("tap washer_door");
		Assert.True(doors.isOpen);
		Assert.True(Get<ParticleSystem>("clean_stars").emission.enabled);
		Assert.Contains("clean", Played(Moving.globalAudio));
	}

	[Fact]
	public void FishSwimBetweenTheirLimits()
	{
		House(0, 2.4f);
		Transform fish = Find("fish 2").transform;
		// min and max start at 0, so over 100 frames they only record how far the fish travels
		// each way; the fish must reach between 0.7 and 0.73 on both sides.
		float min = 0f, max = 0f;
		for (int i = 0; i < 100; i++)
		{
			Host.Step();
			min = Mathf.Min(min, fish.localPosition.x);
			max = Mathf.Max(max, fish.localPosition.x);
		}
		Assert.InRange(min, -0.73f, -0.7f);
		Assert.InRange(max, 0.7f, 0.73f);
	}

	[Fact]
	public void TheCatBlinksAndSleepKeepsItsEyesShut()
	{
		House(2, 2.4f);
		GameObject cover = Find("eye_cover_l");
		bool blinked = false;
		// Over 150 frames the left eye cover must show at least once and be hidden at the end, so
		// a blink both started and finished.
		for (int i = 0; i < 150; i++)
		{
			Host.Step();
			blinked |= cover.activeSelf;
		}
		Assert.True(blinked && !cover.activeSelf);
		// Sleep keeps the cover shown after 8 seconds, longer than a blink lasts; wake hides it at
		// once.
		Line("tap sleep_button");
		Line("wait 8");
		Assert.True(cover.activeSelf);
		Line("tap wake_button");
		Assert.False(cover.activeSelf);
	}
}
