/// <summary>
/// A callback with no arguments, which BoxDoors raises as OnDoorsOpen when its doors open.
/// </summary>
public delegate void DoorsMoved();
