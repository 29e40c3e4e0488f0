// Stand-in for NGUI's UIButtonColor: gives the target widget (tweenTarget, by default this
// object) the button's normal colour, defaultColor; ResetDefaultColor brings back the colour the
// widget had at first.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public GameObject tweenTarget;

	Color mStartingColor = Color.white;
	Color mDefaultColor = Color.white;
	bool mInitDone;

	public Color defaultColor
	{
		get
		{
			Init();
			return mDefaultColor;
		}
		set
		{
			Init();
			mDefaultColor = value;
			UIWidget[] widgets = tweenTarget.GetComponents<UIWidget>();
			if (widgets.Length > 0)
			{
				widgets[0].color = value;
			}
		}
	}

	public void ResetDefaultColor()
	{
		Init();
		defaultColor = mStartingColor;
	}

	protected void Init()
	{
		if (mInitDone)
		{
			return;
		}
		mInitDone = true;
		if (tweenTarget == null)
		{
			tweenTarget = gameObject;
		}
		UIWidget[] widgets = tweenTarget.GetComponents<UIWidget>();
		if (widgets.Length > 0)
		{
			mStartingColor = widgets[0].color;
		}
		mDefaultColor = mStartingColor;
	}
}
