/// <summary>
/// What a collider is to a dragged item (read from its ObjectType).
/// </summary>
public enum ColliderType
{
	Undefined,
	Holder,
	SittingPlace,
	CharactersTable,
	Water,
	Glass,
	TriggerArea,
	Car,
	Bed
}
