/// <summary>
/// A Button whose press action can also be run from outside, as by a UI click.
/// </summary>
public class Button2 : Button
{
	public void OnPressAction()
	{
		Release(new TouchInfo());
	}
}
