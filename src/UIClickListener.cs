/*
 * Forwards the pointer down, up and click events the EventSystem delivers to this element on to
 * whichever delegates have been assigned.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hands the pointer events of a UI element to the callbacks Lua sets.
/// </summary>
public class UIClickListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
    public delegate void EventTriggerCB1(PointerEventData eventData);

    public EventTriggerCB1 onPointerDown;
    public EventTriggerCB1 onPointerUp;
    public EventTriggerCB1 onPointerClick;

    public void OnPointerDown(PointerEventData eventData)
    {
        // A callback left unset is skipped, so that kind of event is simply dropped.
        if (onPointerDown != null)
        {
            onPointerDown(eventData);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onPointerUp != null)
        {
            onPointerUp(eventData);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onPointerClick != null)
        {
            onPointerClick(eventData);
        }
    }
}
