using Xunit;

public class StartTests : Game
{
	[Fact]
	public void StartLoadsTheStartScreenAndAnswersEachLine()
	{
		Start();
		Line("show Main Camera");
		Line("show Nowhere");
		Assert.Contains("> Main Camera: position (0.0, 0.0, -10.0) active in Root", Log.ToString());
		Assert.Contains("> show Nowhere: no object named Nowhere", Log.ToString());
	}
}
