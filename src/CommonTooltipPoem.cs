/*
 * Shows a poem that scrolls by itself. Begin rewinds the scrollbar and the timer, Update scrolls
 * after a delay, and LateUpdate keeps the background texture following the scroll offset.
 */
using UnityEngine;

public class CommonTooltipPoem : CommonTooltipPanelBase
{
    public UIScrollView scroll;
    public UILabel label;
    public UITexture bgTexture;
    /// <summary>
    /// Scrollbar units per second; with 0.05, a full run from 0 to 1 takes 20 s after the 2 s
    /// delay.
    /// </summary>
    public float speed = 0.05f;
    public float delay = 2f;

    private Bounds scrollBounds;
    private Vector2 scrollPanelSize;
    private float mTotalTime = 0f;

    protected override void Begin()
    {
        base.Begin();
        scroll.verticalScrollBar.value = 0f;
        mTotalTime = 0f;
    }

    void Start()
    {
        // Cached once, so later changes to the content or the panel size are not picked up.
        scrollBounds = scroll.bounds;
        scrollPanelSize = scroll.panel.GetViewSize();
    }

    void Update()
    {
        mTotalTime += Time.deltaTime;
        if (mTotalTime > delay)
        {
            float delta = speed * Time.deltaTime;
            scroll.verticalScrollBar.value += delta;
        }
    }

    void LateUpdate()
    {
        // Example: a clipOffset.y of -100, a view height of 400 and a texture height of 300 give
        // -200, so the texture sits 200 below bounds.max.y. Any value at or above zero pins it at
        // bounds.max.y.
        var deltaY = scroll.panel.clipOffset.y - scrollPanelSize.y + bgTexture.height;
        var t = (deltaY >= 0) ? 0 : deltaY;

        bgTexture.gameObject.transform.localPosition = new Vector3(0, Mathf.RoundToInt(t + scrollBounds.max.y), 0);
    }

    public void OnCloseClick()
    {
        CommonTooltip.Instance.ShowGameOver(true, true);
        CommonTooltip.Instance.ShowPoem(false);
    }

    /// <summary>
    /// Left empty so that the mask does not close the poem; OnCloseClick is the way out.
    /// </summary>
    public override void OnBgMaskClick()
    {

    }
}
