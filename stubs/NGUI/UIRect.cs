// Stand-in for NGUI's UIRect: the common base of widgets and panels.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	/// <summary>
	/// Opacity, 0 to 1.
	/// </summary>
	public abstract float alpha { get; set; }

	/// <summary>
	/// The nearest widget or panel above this one, or null.
	/// </summary>
	public UIRect parent
	{
		get { return transform.parent != null ? NGUITools.FindInParents<UIRect>(transform.parent.gameObject) : null; }
	}
}
