/// <summary>
/// Filled from another IFillable, or from running water when that is null.
/// </summary>
public interface IFillable
{
	void FillObject(IFillable source);
}
