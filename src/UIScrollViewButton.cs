/*
 * Moves an NGUI scroll view one deltaAmount step per click, in the button's direction, clamping
 * the drag amount to 0–1.
 */
using UnityEngine;

public class UIScrollViewButton : MonoBehaviour
{
	public UIScrollView scrollView;

	public UIScrollViewButtonType type = UIScrollViewButtonType.eDown;

	public float deltaAmount = 0.1f;

	private float mHorizontalValue;

	private float mVerticalValue;

	public UIScrollViewButton()
	{
	}

	private void Start()
	{
		// Falls back to the nearest UIScrollView in the parents.
		if (this.scrollView == null)
		{
			this.scrollView = NGUITools.FindInParents<UIScrollView>(base.gameObject);
		}
	}

	public void OnClick()
	{
		if (this.scrollView != null && (this.scrollView.shouldMoveHorizontally || this.scrollView.shouldMoveVertically))
		{
			// A missing scrollbar reads as 0 for that axis.
			float num = (!(this.scrollView.horizontalScrollBar != null)) ? 0f : this.scrollView.horizontalScrollBar.value;
			float num2 = (!(this.scrollView.verticalScrollBar != null)) ? 0f : this.scrollView.verticalScrollBar.value;
			switch (this.type)
			{
			case UIScrollViewButtonType.eDown:
				num2 += this.deltaAmount;
				break;
			case UIScrollViewButtonType.eUp:
				num2 -= this.deltaAmount;
				break;
			case UIScrollViewButtonType.eLeft:
				num -= this.deltaAmount;
				break;
			case UIScrollViewButtonType.eRight:
				num += this.deltaAmount;
				break;
			}
			// For example, a vertical value of 0.95 plus 0.1 clamps to 1, so repeated clicks stop
			// at the end.
			this.scrollView.SetDragAmount(Mathf.Clamp01(num), Mathf.Clamp01(num2), false);
			// Refreshes the scrollbars so they match the new drag amount.
			this.scrollView.UpdateScrollbars(true);
		}
	}
}
