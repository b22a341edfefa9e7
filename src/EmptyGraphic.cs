using UnityEngine;
using UnityEngine.UI;

// Does not show in Unity
public class EmptyGraphic : Graphic
{
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();
    }
}
