/*
 * Checks the house scene: camera moves by swipes, buttons and tweens, and dragged items with their
 * drop places, boxes, seats and held-over effects. Most tests open the house through House, act
 * through Runner script lines, then check world positions with At. Touch feeds single touch frames
 * where a test needs finer control than a whole drag line. Floor views in these tests sit 6.8
 * apart in y: floor 1 at -13.6, floor 2 at -6.8, the top at 0.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HouseTests : Game
{
	/// <summary>
	/// Compares world x and y rounded to one decimal place, so 16.96 passes for 17.0.
	/// </summary>
	static void At(string name, float x, float y)
	{
		Vector3 position = Find(name).transform.position;
		Assert.Equal(x, position.x, 1);
		Assert.Equal(y, position.y, 1);
	}

	[Fact]
	public void CameraStartsOnTheChosenFloorPansInsideTheLimitsAndASwipeMovesOneFloor()
	{
		// Floor 1 at x 2.4 puts the camera at (17.0, -13.6).
		House(1, 2.4f);
		At("Main Camera", 17.0f, -13.6f);
		// Two rightward drags pan the view left until it stops at x 0, the pan limit; the upward
		// drag then moves it one floor, from y -13.6 to -6.8.
		Line("drag 500 540 1500 540");
		Line("drag 500 540 1900 540");
		Line("drag 700 800 700 300");
		Line("wait 3");
		At("Main Camera", 0.0f, -6.8f);
		At("elevator_box", 1.5f, -7.8f);
		// The two floor tracks must be logged in this order, one after the other.
		Assert.Contains("FLOOR TRACKED Floor_2_1\nFLOOR TRACKED Floor_2_0", Log.ToString().Replace("\r", ""));
	}

	[Fact]
	public void FloorAndElevatorButtonsChangeFloorMoveTheCabinAndHideAtTheEnds()
	{
		House(1);
		// Down from floor 1 reaches the lowest floor, so the down button is hidden there.
		Line("tap down_button");
		Line("wait 4");
		Assert.False(Find("down_button").activeSelf);
		At("elevator_box", 1.5f, -21.4f);
		Assert.True(Find("Liftas 1").GetComponent<ElevatorStop>().isOpen);
		Assert.False(Find("Liftas 4").GetComponent<ElevatorStop>().isOpen);
		// The open door of Liftas 1 stands at x -0.47; after the trip up it is back at 0.5.
		Assert.Equal(-0.47f, Find("Liftas 1").transform.Find("liftas_durys_L").position.x, 2);
		Line("tap lift_up 1");
		Line("wait 3");
		Line("tap up_button");
		Line("wait 3");
		Line("tap up_button");
		Line("wait 3");
		Assert.True(Find("down_button").activeSelf);
		Assert.False(Find("up_button").activeSelf);
		At("Main Camera", 8.5f, 0.0f);
		Assert.Equal(0.5f, Find("Liftas 1").transform.Find("liftas_durys_L").position.x, 2);
	}

	[Fact]
	public void GoToFloorTweenMovesTheViewToTheFloorAndTouchesStillPan()
	{
		House(1);
		// Called straight on the singleton, not through a button, then panned by a drag
		// afterwards.
		Moving.instance.GoToFloorTween(2);
		Line("wait 2");
		At("Main Camera", 8.5f, -6.8f);
		Line("drag 500 540 1500 540");
		Line("wait 1");
		Assert.True(Find("Main Camera").transform.position.x < 8f);
	}

	[Fact]
	public void GotoPointMovesTheViewToThePointsRowAndX()
	{
		House(0);
		Line("tap goto_button");
		Line("wait 2");
		At("Main Camera", 17.0f, -6.8f);
	}

	[Fact]
	public void ATapOnOverZoomsToTheRowTapped()
	{
		House(0);
		Line("tap Over");
		At("Main Camera", 8.5f, -13.6f);
		// The stored floor y is the positive 13.6 while the camera's y is -13.6.
		Assert.Equal(13.6f, Moving.instance.currentFloorY, 3);
	}

	/// <summary>
	/// Feeds one touch and runs exactly one frame, so each call is one step of a gesture.
	/// </summary>
	static void Touch(Vector2 at, TouchPhase phase)
	{
		Input.Feed(new Touch { fingerId = 0, position = at, phase = phase });
		Host.Step();
	}

	[Fact]
	public void APickedUpItemGrowsSoundsStaysOnItsFloorScrollsAtTheEdgeAndFallsToTheFloor()
	{
		House(0);
		Touch(Runner.ScreenPoint("ball"), TouchPhase.Began);
		// Fifteen frames held at the top-right corner: the ball grows to scale 1.2, is held at its
		// floor's top y of -19.42 and the camera scrolls right.
		for (int i = 0; i < 15; i++) Touch(new Vector2(1900, 1070), TouchPhase.Moved);
		Transform ball = Find("ball").transform;
		Assert.Equal(1.2f, ball.localScale.x, 2);
		Assert.Equal(-19.42f, ball.position.y, 2);
		Assert.True(Find("Main Camera").transform.position.x > 8.6f);
		Touch(new Vector2(1900, 1070), TouchPhase.Ended);
		Line("wait 1");
		// Let go, the ball falls to its floor at y -22.62, and its z is y / 100, so -0.2262.
		Assert.Equal(-22.62f, ball.position.y, 2);
		Assert.Equal(-0.2262f, ball.position.z, 4);
		// The pick-up sound, then the put-down sound, in that order and nothing else.
		Assert.Equal(new[] { "Paemimas_01", "Padejimas_03_w" }, Moving.globalAudio.played.Select(c => c.name));
	}

	[Fact]
	public void ATapOnAnItemLeavesItWhereItIs()
	{
		House(0);
		Line("tap ball");
		Line("wait 2");
		At("ball", 7f, -22.6f);
		// A press let go at once, with no move between.
		Touch(Runner.ScreenPoint("ball"), TouchPhase.Began);
		Touch(Runner.ScreenPoint("ball"), TouchPhase.Ended);
		Line("wait 2");
		At("ball", 7f, -22.6f);
	}

	[Fact]
	public void ADropAreaSnapsOnlyTheItemWithItsId()
	{
		House(0);
		Line("drag kid 852 605");
		Line("drag ball 798 605");
		Line("wait 1");
		// The kid is not the slot's item, so it stays where dropped; the ball snaps into the slot
		// and becomes its dragItem.
		At("kid", 7.5f, -22.5f);
		At("ball", 7f, -19.5f);
		Assert.Same(Find("ball").GetComponent<Dragable>(), Find("ball_slot").GetComponent<DropArea>().dragItem);
	}

	[Fact]
	public void AnItemDroppedInTheElevatorBoxIsListedAndRidesWithIt()
	{
		House(3);
		Line("drag block 204 378");
		Line("tap down_button");
		Line("wait 3");
		// Once in the box's list, the block rides down with the cabin to (1.5, -8.9).
		Assert.Contains(Find("block").transform, Find("elevator_box").GetComponent<Box>().list);
		At("block", 1.5f, -8.9f);
	}

	[Fact]
	public void ADestroyedItemComesBackToTheBoxThatGaveItOut()
	{
		House(3);
		Line("drag block 400 540");
		Line("tap trash_button");
		Line("wait 1");
		// Trashed, the block goes back to toy_box at (6, -2.1) and is listed there, so a new drag
		// takes it out again.
		At("block", 6f, -2.1f);
		Assert.Contains(Find("block").transform, Find("toy_box").GetComponent<Box>().list);
		Line("drag block 400 540");
		Line("wait 1");
		At("block", 3.3f, -2.3f);
	}

	[Fact]
	public void ACharacterSitsOnTheChairLiesOnTheBedAndStandsWhenPickedUp()
	{
		House(0);
		Line("drag kid 1392 367");
		Line("wait 1");
		At("kid", 12.5f, -21.9f);
		Assert.Equal("kid_sit", Find("kid").GetComponent<SpriteRenderer>().sprite.name);
		Line("drag kid 582 281");
		Line("wait 1");
		At("kid", 5f, -22.5f);
		Assert.Same(Find("kid").GetComponent<Dragable>(), Find("bed").GetComponent<Chair>().character);
		// Moving the kid to the bed frees the chair.
		Assert.Null(Find("chair").GetComponent<Chair>().character);
		Line("drag kid 1100 300");
		Assert.Equal("kid", Find("kid").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void HeldOverThingsTheGlassFillsTheFishFoodPoursAndTheSprayPaintsTheCar()
	{
		House(0, 2.4f);
		Glass glass = Find("glass").GetComponent<Glass>();
		Line("drag glass 1414 464");
		// The tap gives some fill and the jug must then add more.
		float fromTap = glass.fill;
		Line("drag jug 1414 292");
		Assert.True(fromTap > 0f && glass.fill > fromTap);
		Line("drag fish_food 1694 605");
		Assert.True(Find("fish_food").GetComponent<ParticleSystem>().isPlaying);
		Line("drag spray 906 292");
		Color car = Find("car").GetComponent<SpriteRenderer>().color;
		// The spray keeps red at full while green falls below 0.95.
		Assert.True(car.r == 1f && car.g < 0.95f);
	}

	[Fact]
	public void AnItemLetGoOverThePortalComesOutAtItsDestination()
	{
		House(0);
		Line("drag ball 1608 300");
		Line("wait 2");
		At("ball", 9f, -22.6f);
		// Dropped there: its depth follows its floor point.
		Assert.Equal(-0.226f, Find("ball").transform.position.z, 3);
	}
}
