/// <summary>
/// An object in the house that Moving passes a tap to: Press when the touch begins on it, then
/// Release when it ends on it or ReleaseOutside when it ends elsewhere.
/// </summary>
public interface IClickable
{
	void Press(TouchInfo ti);
	void Release(TouchInfo ti);
	void ReleaseOutside(TouchInfo ti);
}
