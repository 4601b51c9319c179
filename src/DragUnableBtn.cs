/*
 * Disables a graphic's raycast target during a drag and re-enables it when the drag ends, so the
 * graphic ignores pointer hits in the meantime.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragUnableBtn : MonoBehaviour,IDragHandler,IEndDragHandler {
    

    public MaskableGraphic RaycastTarget;

    public void OnDrag(PointerEventData data)
    {

        if (RaycastTarget != null)
        {
            RaycastTarget.raycastTarget = false;
        }
    }

    public void OnEndDrag(PointerEventData data)
    {

        if (RaycastTarget != null)
        {
            RaycastTarget.raycastTarget = true;
        }
    }
}
