// Stand-in for NGUI's UIToggle: a check box. A click (OnClick) flips it; a change calls onChange
// with UIToggle.current set to the toggle.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	/// <summary>
	/// The toggle whose onChange is running.
	/// </summary>
	public static UIToggle current;

	public System.Action onChange;

	bool mValue;

	public bool value
	{
		get { return mValue; }
		set { SetValue(value, true); }
	}

	/// <summary>
	/// The older name of value.
	/// </summary>
	public bool isChecked
	{
		get { return value; }
		set { this.value = value; }
	}

	/// <summary>
	/// Sets the state; onChange runs only when notify is set and the state changes.
	/// </summary>
	public void SetValue(bool state, bool notify)
	{
		if (mValue == state)
		{
			return;
		}
		mValue = state;
		if (notify && onChange != null)
		{
			UIToggle previous = current;
			current = this;
			onChange();
			current = previous;
		}
	}

	void OnClick()
	{
		if (enabled)
		{
			value = !value;
		}
	}
}
