/// <summary>
/// A callback that takes the Dragable concerned; Box raises it through OnItemDroped.
/// </summary>
public delegate void ItemMoved(Dragable item);
