// Stand-in for NGUI's UISprite: a widget showing a sprite of an atlas by name. It draws nothing.
using UnityEngine;

public class UISprite : UIWidget
{
	public string spriteName;
	public UIAtlas atlas;

	/// <summary>
	/// The filled part, 0 to 1.
	/// </summary>
	public float fillAmount = 1f;
}
