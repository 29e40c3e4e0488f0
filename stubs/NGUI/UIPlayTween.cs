// Stand-in for NGUI's UIPlayTween: plays the tweens of group tweenGroup on tweenTarget (by
// default this object), and on its children with includeChildren, in playDirection.
using AnimationOrTween;
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public int tweenGroup;
	public Direction playDirection = Direction.Forward;
	public bool includeChildren;

	/// <summary>
	/// Plays forward (with forward set) or in reverse, turned round by a Reverse playDirection;
	/// a Toggle playDirection turns each tween round.
	/// </summary>
	public void Play(bool forward)
	{
		GameObject go = tweenTarget == null ? gameObject : tweenTarget;
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
		foreach (UITweener tw in tweens)
		{
			if (tw.tweenGroup != tweenGroup)
			{
				continue;
			}
			if (playDirection == Direction.Toggle)
			{
				tw.Play(tw.amountPerDelta < 0f);
			}
			else
			{
				tw.Play(playDirection == Direction.Reverse ? !forward : forward);
			}
		}
	}
}
