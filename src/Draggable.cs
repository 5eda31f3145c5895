/*
 * Lets a UI element be dragged between layout containers while a placeholder of the same size
 * shows where it will land. On begin drag the element moves up to its grandparent and stops
 * blocking raycasts, so a DropZone under the pointer gets the events and updates placeholderParent
 * and parentToReturnTo. During the drag the placeholder is reordered by x position. On end drag
 * the element takes the placeholder's slot in parentToReturnTo.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Draggable : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public Transform parentToReturnTo = null;
    public Transform placeholderParent = null;

    GameObject placeholder = null;
    public void OnBeginDrag(PointerEventData eventData)
    {
        Debug.Log("OnBeginDrag");
        // The placeholder copies the preferred size so the layout keeps the gap, which needs a
        // LayoutElement on this object.
        placeholder = new GameObject();
        placeholder.transform.SetParent(this.transform.parent);
        LayoutElement le = placeholder.AddComponent<LayoutElement>();
        le.preferredWidth = this.GetComponent<LayoutElement>().preferredWidth;
        le.preferredHeight = this.GetComponent<LayoutElement>().preferredHeight;
        le.flexibleWidth = 0;
        le.flexibleHeight = 0;
        placeholder.transform.SetSiblingIndex(this.transform.GetSiblingIndex());
        parentToReturnTo = this.transform.parent;
        placeholderParent = parentToReturnTo;
        // Lifting the element out of its layout group lets it follow the pointer freely; the
        // parent must itself have a parent.
        this.transform.SetParent(this.transform.parent.parent);
        // With raycasts off, the pointer hits whatever lies beneath the dragged element, so drop
        // zones can receive enter and drop events; this needs a CanvasGroup.
        GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        this.transform.position = eventData.position;
        if(placeholder.transform.parent != placeholderParent)
        {
            placeholder.transform.SetParent(placeholderParent);
        }
        // The default is the end. Otherwise the placeholder goes before the first child that lies
        // right of the pointer, minus one if the placeholder already sits earlier, since its
        // removal shifts later children left. For example, with the placeholder at index 0 and the
        // first child to the right at index 3, the new index is 2.
        int newSiblingIndex = placeholderParent.childCount;
        for(int i=0; i< placeholderParent.childCount; i++)
        {
            if(this.transform.position.x < placeholderParent.GetChild(i).position.x)
            {
                newSiblingIndex = i;
                if(placeholder.transform.GetSiblingIndex() < newSiblingIndex)
                {
                    newSiblingIndex--;
                }
                break;
            }
        }
        placeholder.transform.SetSiblingIndex(newSiblingIndex);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        Debug.Log("OnEndDrag");
        this.transform.SetParent(parentToReturnTo);
        this.transform.SetSiblingIndex(placeholder.transform.GetSiblingIndex());
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        Destroy(placeholder);
    }
}
