// Stand-in for NGUI's UITweener: the base of the tweens. While enabled (as a tween is when its
// scene starts) it carries its factor from 0 to 1 over `duration` seconds after `delay` (or back
// from 1 to 0 when played in reverse) on the engine's frames, unscaled by the time scale, and
// hands it to the subclass. At the end it turns itself off, calls onFinished and sends
// callWhenFinished to eventReceiver. With actPlayTween off, playing jumps straight to the end.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public delegate void OnFinished(UITweener tween);

	public float delay;
	public float duration = 1f;
	public bool actPlayTween = true;
	/// <summary>
	/// UIPlayTween plays the tweens of its group only.
	/// </summary>
	public int tweenGroup;
	public OnFinished onFinished;
	public GameObject eventReceiver;
	public string callWhenFinished;

	float mFactor;
	float mDirection = 1f;
	float mDelayLeft = -1f;

	/// <summary>
	/// The factor's change a second: 1 / duration, negative while playing in reverse.
	/// </summary>
	public float amountPerDelta
	{
		get { return mDirection * (duration > 0f ? 1f / duration : 1000f); }
	}

	public void Play(bool forward = true)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
		if (!actPlayTween)
		{
			mFactor = forward ? 1f : 0f;
			Finish();
			return;
		}
		Update();
	}

	public void PlayForward()
	{
		Play(true);
	}

	public void PlayReverse()
	{
		Play(false);
	}

	/// <summary>
	/// Back to the start of the current direction (the from value, or the to value in reverse),
	/// with the delay to wait again.
	/// </summary>
	public void ResetToBeginning()
	{
		mDelayLeft = -1f;
		mFactor = mDirection < 0f ? 1f : 0f;
		OnUpdate(mFactor, false);
	}

	void Update()
	{
		float delta = RealTime.deltaTime;
		if (mDelayLeft < 0f)
		{
			mDelayLeft = delay;
		}
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= delta;
			return;
		}
		mFactor += amountPerDelta * delta;
		if (mFactor >= 1f || mFactor <= 0f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			Finish();
		}
		else
		{
			OnUpdate(mFactor, false);
		}
	}

	void Finish()
	{
		OnUpdate(mFactor, true);
		enabled = false;
		if (onFinished != null)
		{
			onFinished(this);
		}
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
		{
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Sets the tweened value for the factor (0: from, 1: to).
	/// </summary>
	protected abstract void OnUpdate(float factor, bool isFinished);
}
