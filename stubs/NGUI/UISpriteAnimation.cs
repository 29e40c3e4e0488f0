// Stand-in for NGUI's UISpriteAnimation: while enabled, shows in turn the sprites of the sprite's
// atlas whose names start with namePrefix (in name order), framesPerSecond a second. Unless it
// loops, it stops at the last frame; then isPlaying is false (at once when it has no frames).
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public bool loop = true;

	string mPrefix = "";
	List<string> mSpriteNames = new List<string>();
	int mIndex;
	float mDelta;
	bool mActive = true;
	bool mBuilt;

	public string namePrefix
	{
		get { return mPrefix; }
		set
		{
			mPrefix = value;
			mBuilt = false;
			mIndex = 0;
			mActive = true;
		}
	}

	public bool isPlaying
	{
		get { return mActive; }
	}

	void Update()
	{
		UISprite sprite = GetComponent<UISprite>();
		if (!mBuilt)
		{
			mBuilt = true;
			mSpriteNames.Clear();
			if (sprite != null && sprite.atlas != null)
			{
				foreach (UISpriteData data in sprite.atlas.spriteList)
				{
					if (data.name.StartsWith(mPrefix))
					{
						mSpriteNames.Add(data.name);
					}
				}
				mSpriteNames.Sort();
			}
		}
		if (!mActive || framesPerSecond <= 0)
		{
			return;
		}
		if (mSpriteNames.Count == 0)
		{
			mActive = loop;
			return;
		}
		mDelta += RealTime.deltaTime;
		float rate = 1f / framesPerSecond;
		while (mDelta >= rate)
		{
			mDelta -= rate;
			if (mIndex + 1 < mSpriteNames.Count)
			{
				mIndex++;
			}
			else if (loop)
			{
				mIndex = 0;
			}
			else
			{
				mActive = false;
				break;
			}
		}
		sprite.spriteName = mSpriteNames[mIndex];
	}
}
