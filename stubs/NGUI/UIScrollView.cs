// Stand-in for NGUI's UIScrollView: content under a clipping panel that scrolls. The content's
// bounds come from the widgets under it; the view is the panel's view size around its clip
// offset. Scrolling moves this object and shifts the clip offset back by as much. A scroll bar's
// value set by the game scrolls the view on the next LateUpdate, as a dragged bar does.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;

	Vector2 mBarValues;

	public UIPanel panel
	{
		get { return GetComponent<UIPanel>(); }
	}

	/// <summary>
	/// The box of the active widgets under this object, in its own space.
	/// </summary>
	public Bounds bounds
	{
		get
		{
			bool any = false;
			Vector3 min = Vector3.zero;
			Vector3 max = Vector3.zero;
			foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
			{
				Vector3 pos = Vector3.zero;
				for (Transform t = w.transform; t != null && t != transform; t = t.parent)
				{
					pos += t.localPosition;
				}
				int p = (int)w.pivot;
				Vector3 lo = pos + new Vector3(-(p % 3) * 0.5f * w.width, ((p / 3) * 0.5f - 1f) * w.height, 0f);
				Vector3 hi = lo + new Vector3(w.width, w.height, 0f);
				min = any ? Vector3.Min(min, lo) : lo;
				max = any ? Vector3.Max(max, hi) : hi;
				any = true;
			}
			return new Bounds((min + max) * 0.5f, max - min);
		}
	}

	public bool shouldMoveHorizontally
	{
		get { return bounds.size.x > panel.GetViewSize().x + 0.001f; }
	}

	public bool shouldMoveVertically
	{
		get { return bounds.size.y > panel.GetViewSize().y + 0.001f; }
	}

	/// <summary>
	/// Scrolls to the top left.
	/// </summary>
	public void ResetPosition()
	{
		SetDragAmount(0f, 0f, true);
	}

	/// <summary>
	/// Scrolls so that 0 shows the left (top) end of the content and 1 the right (bottom) end.
	/// An axis whose content fits the view stays.
	/// </summary>
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		UIPanel p = panel;
		Bounds b = bounds;
		Vector2 half = p.GetViewSize() * 0.5f;
		Vector2 clip = p.clipOffset;
		if (shouldMoveHorizontally)
		{
			clip.x = Mathf.Lerp(b.min.x + half.x, b.max.x - half.x, x);
		}
		if (shouldMoveVertically)
		{
			clip.y = Mathf.Lerp(b.max.y - half.y, b.min.y + half.y, y);
		}
		Vector2 delta = clip - p.clipOffset;
		p.clipOffset = clip;
		transform.localPosition -= new Vector3(delta.x, delta.y, 0f);
		if (updateScrollbars)
		{
			UpdateScrollbars(false);
		}
	}

	/// <summary>
	/// Sets the scroll bars' values to where the view is.
	/// </summary>
	public void UpdateScrollbars(bool recalculateBounds)
	{
		UIPanel p = panel;
		Bounds b = bounds;
		Vector2 view = p.GetViewSize();
		Vector2 clip = p.clipOffset;
		float x = b.size.x > view.x ? (clip.x - (b.min.x + view.x * 0.5f)) / (b.size.x - view.x) : 0f;
		float y = b.size.y > view.y ? ((b.max.y - view.y * 0.5f) - clip.y) / (b.size.y - view.y) : 0f;
		if (horizontalScrollBar != null)
		{
			horizontalScrollBar.value = x;
		}
		if (verticalScrollBar != null)
		{
			verticalScrollBar.value = y;
		}
		mBarValues = BarValues();
	}

	Vector2 BarValues()
	{
		return new Vector2(horizontalScrollBar != null ? horizontalScrollBar.value : 0f, verticalScrollBar != null ? verticalScrollBar.value : 0f);
	}

	void Start()
	{
		mBarValues = BarValues();
	}

	void LateUpdate()
	{
		Vector2 values = BarValues();
		if (values != mBarValues)
		{
			mBarValues = values;
			SetDragAmount(values.x, values.y, false);
		}
	}
}
