// Stand-in for NGUI's UIButton: a button whose target sprite (on tweenTarget) shows normalSprite,
// or disabledSprite while the button is not enabled. The hover and pressed sprites are held; no
// pointer hovers or presses here. A click reaches the button's object as OnClick.
using UnityEngine;

public class UIButton : UIButtonColor
{
	public string hoverSprite;
	public string pressedSprite;

	string mNormalSprite;
	string mDisabledSprite;
	bool mIsEnabled = true;

	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UpdateSprite();
		}
	}

	public string disabledSprite
	{
		get { return mDisabledSprite; }
		set
		{
			mDisabledSprite = value;
			UpdateSprite();
		}
	}

	/// <summary>
	/// Whether the button takes clicks (NGUI turns its collider off otherwise).
	/// </summary>
	public bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set
		{
			mIsEnabled = value;
			UpdateSprite();
		}
	}

	void UpdateSprite()
	{
		Init();
		string name = !mIsEnabled && !string.IsNullOrEmpty(mDisabledSprite) ? mDisabledSprite : mNormalSprite;
		UISprite sprite = tweenTarget.GetComponent<UISprite>();
		if (sprite != null && !string.IsNullOrEmpty(name))
		{
			sprite.spriteName = name;
		}
	}
}
