using UnityEngine;

/// <summary>
/// An item that carries others: Move keeps them with it, SetFloor gives them its floor area.
/// </summary>
public interface IMoveable
{
	void Move();
	void SetFloor(Rect moveArea);
}
