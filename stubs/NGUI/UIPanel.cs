// Stand-in for NGUI's UIPanel: the holder of the widgets under it, with its alpha, depth, clip
// offset and render queue. It draws nothing; each frame (LateUpdate) it counts its draw calls,
// one a distinct atlas, texture or font among its active widgets, and calls OnDrawCallUpdate.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	public int depth;
	public int startingRenderQueue = 3000;
	public Vector2 clipOffset;
	public BetterList<UIDrawCall> drawCalls = new BetterList<UIDrawCall>();
	public System.Action OnDrawCallUpdate;

	float mAlpha = 1f;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	/// <summary>
	/// The size of the view: the screen, as no panel here clips.
	/// </summary>
	public Vector2 GetViewSize()
	{
		return new Vector2(Screen.width, Screen.height);
	}

	void LateUpdate()
	{
		List<Object> materials = new List<Object>();
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
		{
			Object material = w is UISprite ? ((UISprite)w).atlas : w is UITexture ? ((UITexture)w).mainTexture : w is UILabel ? ((UILabel)w).ambigiousFont : null;
			if (w.enabled && NGUITools.FindInParents<UIPanel>(w.gameObject) == this && !materials.Contains(material))
			{
				materials.Add(material);
			}
		}
		drawCalls.Clear();
		foreach (Object material in materials)
		{
			drawCalls.Add(new UIDrawCall());
		}
		if (OnDrawCallUpdate != null)
		{
			OnDrawCallUpdate();
		}
	}
}
