/*
 * Holds drag state for a paged scroll view item linked to previous and next items; ScrollTo
 * springs the scroll view to a position.
 */
using UnityEngine;

public class UIPagingDragableContents : MonoBehaviour {

    public UIScrollView draggablePanel;

    public UIPagingDragableContents preItem;

    public UIPagingDragableContents nextItem;

    public bool touchEnable = true;

    private bool isTouching = false;

    private bool isScrolling = false;

    private Vector2 dragTotal = Vector2.zero;

    private void ScrollTo(Vector3 position)
    {
        isScrolling = true;
        Debug.Log("scroll begin");
        // The panel moves to the negated target position with spring strength 8.
        SpringPanel.Begin(draggablePanel.gameObject, -position, 8f);
    }

    private void OnDrag(Vector2 delta)
    {
        
    }

    private void OnPress(bool pressed)
    {
        if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null && touchEnable)
        {
            Debug.Log("on press");
            // The pressed flag is not read. Qualifying press events alternate between starting a
            // touch, which clears dragTotal, and ending it, which also clears isScrolling.
            if (!isTouching)
            {
                isTouching = true;

                dragTotal = Vector2.zero;
            }
            else
            {
                isScrolling = false;
                isTouching = false;
            }
        }
    }
}
