/*
 * Forwards every pointer click on this object to the assigned button's press action.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ManualEventSystem : MonoBehaviour, IPointerClickHandler
{

    public Button2 button;

    public void OnPointerClick(PointerEventData eventData)
    {
        button.OnPressAction();
    }
}
