using UnityEngine;

#region BackpackCursor
/// <summary>
/// A single cursor that follows the mouse and can show a dragged item's sprite; the static instance
/// lets the static Set and Clear work without a reference.
/// </summary>
public class BackpackCursor : MonoBehaviour
{
	static public BackpackCursor instance;
	public Camera uiCamera;

	Transform mTrans;
	UISprite mSprite;
	UIAtlas mAtlas;
	string mSpriteName;
	public UISprite mSubSprite;

	void Awake () { instance = this; }
	void OnDestroy () { instance = null; }

	/// <summary>
	/// Cache the values.
	/// </summary>

	void Start ()
	{
		mTrans = transform;
		mSprite = GetComponentInChildren<UISprite>();

		if (uiCamera == null)
		{
			uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		}

		if (mSprite != null)
		{
			mAtlas = mSprite.atlas;
			mSpriteName = mSprite.spriteName;
			// The depth is kept at 100 or above so the cursor draws over the backpack widgets, and
			// the sub sprite sits one layer higher.
			if (mSprite.depth < 100) mSprite.depth = 100;

			if (mSubSprite != null)
			{
				mSubSprite.depth = mSprite.depth + 1;
			}
		}

		Clear();
	}

	/// <summary>
	/// Update the position of the cursor.
	/// </summary>

	void Update ()
	{
		Vector3 pos = Input.mousePosition;

		if (uiCamera != null)
		{
			// Since the screen can be of different than expected size, we want to convert
			// mouse coordinates to view space, then convert that to world position.
			pos.x = Mathf.Clamp01(pos.x / Screen.width);
			pos.y = Mathf.Clamp01(pos.y / Screen.height);
			// Clamping to the 0..1 viewport keeps the cursor on screen when the mouse leaves the
			// window.
			mTrans.position = uiCamera.ViewportToWorldPoint(pos);

			// For pixel-perfect results, we want the cursor's scale to match that of the parent
			if (uiCamera.isOrthoGraphic)
			{
				Vector3 localPos = mTrans.localPosition;
				// Rounding the local position is needed for pixel-perfect drawing with an
				// orthographic camera.
				localPos.x = Mathf.Round(localPos.x);
				localPos.y = Mathf.Round(localPos.y);
				mTrans.localPosition = localPos;
			}
		}
		else
		{
			// Simple calculation that assumes that the camera is of fixed size
			pos.x -= Screen.width * 0.5f;
			pos.y -= Screen.height * 0.5f;

			// Round the values for pixel-perfect alignment
			pos.x = Mathf.Round(pos.x);
			pos.y = Mathf.Round(pos.y);
			mTrans.localPosition = pos;
		}
	}

	/// <summary>
	/// Clear the cursor back to its original value.
	/// </summary>

	static public void Clear ()
	{
        if (instance != null && instance.mSprite != null)
		    Set(instance.mAtlas, instance.mSpriteName);
	}

	/// <summary>
	/// Set the cursor to the specified sprite.
	/// </summary>

	static public void Set (UIAtlas atlas, string sprite)
	{
		Set(atlas, sprite, null, null);
	}
	static public void Set (UIAtlas atlas, string sprite, UIAtlas subCursorAtlas, string subCursorSprite)
	{
		if (instance != null && instance.mSprite)
		{
			instance.mSprite.atlas = atlas;
			instance.mSprite.spriteName = sprite;
			instance.mSprite.MakePixelPerfect();

			if (instance.mSubSprite)
			{
				instance.mSubSprite.atlas = subCursorAtlas;
				instance.mSubSprite.spriteName = subCursorSprite;
				instance.mSubSprite.MakePixelPerfect();
			}
			// Update is called straight away so the new sprite appears at the mouse this frame
			// instead of the next.
			instance.Update();
		}
	}
}
#endregion
