using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HouseTests : Game
{
	/// <summary>The house on the floor and x the start screen stores.</summary>
	void House(int floor, float x = 0f)
	{
		ApplicationModel.nextFloor = floor;
		ApplicationModel.floorX = x;
		Start();
		SceneManager.LoadScene(Runner.House);
		Host.Step();
	}

	static void At(string name, float x, float y)
	{
		Vector3 position = Find(name).transform.position;
		Assert.Equal(x, position.x, 1);
		Assert.Equal(y, position.y, 1);
	}

	[Fact]
	public void CameraStartsOnTheChosenFloorPansInsideTheLimitsAndASwipeMovesOneFloor()
	{
		House(1, 2.4f);
		At("Main Camera", 17.0f, -13.6f);
		Line("drag 500 540 1500 540");
		Line("drag 500 540 1900 540");
		Line("drag 700 800 700 300");
		Line("wait 3");
		At("Main Camera", 0.0f, -6.8f);
		At("elevator_box", 1.5f, -7.8f);
		Assert.Contains("FLOOR TRACKED Floor_2_1\nFLOOR TRACKED Floor_2_0", Log.ToString().Replace("\r", ""));
	}

	[Fact]
	public void FloorAndElevatorButtonsChangeFloorMoveTheCabinAndHideAtTheEnds()
	{
		House(1);
		Line("tap down_button");
		Line("wait 4");
		Assert.False(Find("down_button").activeSelf);
		At("elevator_box", 1.5f, -21.4f);
		Assert.True(Find("Liftas 1").GetComponent<ElevatorStop>().isOpen);
		Assert.False(Find("Liftas 4").GetComponent<ElevatorStop>().isOpen);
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
		Assert.Equal(13.6f, Moving.instance.currentFloorY, 3);
	}
}
