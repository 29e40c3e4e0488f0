// Stand-in for NGUI's TweenAlpha: tweens the alpha of the widget on its object, or else of the
// panel there.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		float value = Mathf.Lerp(from, to, factor);
		UIWidget[] widgets = GetComponents<UIWidget>();
		if (widgets.Length > 0)
		{
			widgets[0].alpha = value;
			return;
		}
		UIPanel[] panels = GetComponents<UIPanel>();
		if (panels.Length > 0)
		{
			panels[0].alpha = value;
		}
	}
}
