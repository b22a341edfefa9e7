/// <summary>
/// Marks how an item turns: on pickup, to pour, or when it sits in a DropArea.
/// </summary>
public enum ItemTag
{
	rotateVerticalOnPickup,
	rotateCCForSpill,
	rotateVertical
}
