// Stand-in for NGUI's UIButton: a button whose target sprite (on tweenTarget) shows normalSprite,
// or disabledSprite while the button is not enabled. The hover and pressed sprites are held; no
// pointer hovers or presses here. A click reaches the button's object as OnClick while its collider
// is on; a disabled button's collider is off.
using UnityEngine;

public class UIButton : UIButtonColor
{
	public string hoverSprite;
	public string pressedSprite;

	string mNormalSprite;
	string mDisabledSprite;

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
		get { return enabled && Input.Reaches(gameObject); }
		set
		{
			SetCollider(gameObject, value);
			UpdateSprite();
		}
	}

	// Turns the object's collider (a button in a scene has one) on or off.
	internal static void SetCollider(GameObject go, bool on)
	{
		Collider col = (Collider)go.FindComponent(typeof(Collider)) ?? go.AddComponent<BoxCollider>();
		col.enabled = on;
	}

	void UpdateSprite()
	{
		Init();
		string name = !Input.Reaches(gameObject) && !string.IsNullOrEmpty(mDisabledSprite) ? mDisabledSprite : mNormalSprite;
		UISprite sprite = tweenTarget.GetComponent<UISprite>();
		if (sprite != null && !string.IsNullOrEmpty(name))
		{
			sprite.spriteName = name;
		}
	}
}
