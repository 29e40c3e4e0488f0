/*
 * Plays a sprite flip-book from atlas frames whose names start with mPrefix, changing its frame
 * rate each whole second from frameRates. Once that schedule runs out, play continues until the
 * next wrap to frame 0. It then stops at frame 10 or frame 0, depending on a coin flip made in
 * Start. On reaching that frame it clears the coin draw through SkillFxManager and starts
 * StopEndMethod. That coroutine destroys the object, runs the matching cleanup and reports isDead
 * to stopGameObj.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

//  转动掉落
[RequireComponent(typeof(UISprite))]
public class CoinRotateFx : MonoBehaviour 
{
    private UISprite mSprite;
    protected float mDelta = 0f;
    public int mFPS = 30;
    protected int mIndex = 0;
    public string mPrefix = string.Empty;

    /// <summary>
    /// Indexed by whole seconds of elapsed time: entry k is the FPS used while time is in [k, k+1).
    /// </summary>
    public int[] frameRates;//每秒播放时间

    public int frames
    {
        get
        {
            return mSpriteNames.Count;
        }
    }

    public int framesPerSecond
    {
        get
        {
            return mFPS;
        }
        set
        {
            mFPS = value;
        }
    }

    public string namePrefix
    {
        get
        {
            return mPrefix;
        }
        set
        {
            // The atlas is rescanned only when the prefix actually changes.
            if (mPrefix != value)
            {
                mPrefix = value;
                RebuildSpriteList();
            }
        }
    }

    public bool loop
    {
        get
        {
            return mLoop;
        }
        set
        {
            mLoop = value;
        }
    }

    public bool isPlaying
    {
        get
        {
            return mActive;
        }
    }

    public bool mLoop = true;
    protected bool mActive = true;

    protected List<String> mSpriteNames = new List<String>();

    public GameObject stopGameObj;
    public float stopMethodDelay = 3f;
    public string stopMethodName = "OnCoinRotateEnd";

    /// <summary>
    /// Stays -1 until the stop frame is chosen; after that, Update stops stepping frames once
    /// mIndex reaches it.
    /// </summary>
    private int stopAtIndex = -1;

    void Start()
    {
        // Roughly half of the instances take the isDead path, which stops at frame 10 and calls
        // the dead-hero cleanup.
        isDead = UnityEngine.Random.Range(0f, 1f) <= 0.5f;
        RebuildSpriteList();
    }

    private float time;
    private bool stopped;
    public bool isDead = true;

    void Update()
    {
        // This schedule runs on scaled Time.deltaTime, while frame stepping below uses NGUI's
        // RealTime.deltaTime. For example, with 3 entries, time 2.4 selects frameRates[2], and
        // from 3.0 on Stop is called every frame.
        time += Time.deltaTime;
        int frame = (int) time;
        if (frame >= frameRates.Length)
        {
            Stop();
        }
        else
        {
            framesPerSecond = frameRates[frame];
        }

        if (mActive && mSpriteNames.Count > 1 && Application.isPlaying && (mFPS > 0))
        {
            // After the stop frame has been shown, no further frame is stepped, so the end
            // coroutine starts only once.
            if (stopAtIndex >= 0 && mIndex >= stopAtIndex)
            {
                return;
            }

            mDelta += RealTime.deltaTime;

            float rate = 1f / mFPS;           
            
            // At most one frame advances per Update; the leftover time is carried over. At 30 FPS,
            // a delta of 0.05 advances one frame and keeps about 0.0167.
            if (rate < mDelta)
            {
                mDelta = (rate > 0f) ? mDelta - rate : 0f;
                if (++mIndex >= mSpriteNames.Count)
                {
                    mIndex = 0;
                    mActive = loop;

                    // The stop frame is fixed only at a wrap, so a stop always lets the current
                    // cycle finish.
                    if (stopped)
                    {
                        if (isDead)
                        {
                            stopAtIndex = 10;
                        }
                        else
                        {
                            stopAtIndex = 0;
                        }
                    }
                }
                if (mActive)
                {
                    // With stopAtIndex 0, this fires right at the wrap; with 10, it fires ten
                    // frames later.
                    if (stopped && mIndex == stopAtIndex)
                    {
                        SkillFxManager.DestroyCoinDraw();
                        StartCoroutine(StopEndMethod());
                    }
                    mSprite.spriteName = mSpriteNames[mIndex];
                    mSprite.MakePixelPerfect();
                }
            }
        }
    }

    /// <summary>
    /// Collects the matching atlas sprite names, or all of them when the prefix is empty, in sorted
    /// string order.
    /// </summary>
    void RebuildSpriteList()
    {
        if (mSprite == null)
        {
            mSprite = GetComponent<UISprite>();
        }
        mSpriteNames.Clear();
        
        if (mSprite != null && mSprite.atlas != null)
        {
            List<UISpriteData> sprites = mSprite.atlas.spriteList;
            for (int i = 0, imax = sprites.Count; i < imax; ++i)
            {
                UISpriteData sprite = sprites[i];
                if (string.IsNullOrEmpty(mPrefix) || sprite.name.StartsWith(mPrefix))
                {
                    mSpriteNames.Add(sprite.name);
                }
            }
            mSpriteNames.Sort();
        }
    }
 
    /// <summary>
    /// Restarts from frame 0 but leaves the elapsed time and the stop state unchanged.
    /// </summary>
    public void Reset()
    {
        mActive = true;
        mIndex = 0;

        if (mSprite != null && mSpriteNames.Count > 0)
        {
            mSprite.spriteName = mSpriteNames[mIndex];
            mSprite.MakePixelPerfect();
        }
    }

    private void Stop()
    {
        stopped = true;
    }

    //  天降金币结束
    private IEnumerator StopEndMethod()
    {
        // The rest of this step still runs after the destroy call, because destruction takes
        // effect at the end of the frame.
        yield return new WaitForSeconds(stopMethodDelay);
        NGUITools.Destroy(gameObject);
        Hero hero = Hero.GetInstance();
        if (!isDead)
        {
            SkillFxManager.DestroyCoinWithNoVitality();
        }            
        else
        {
            SkillFxManager.DestroyDeadHeroEffect();
        }

        if (stopGameObj != null)
        {
            // isDead is passed as the message argument, and a missing receiver is not an error.
            stopGameObj.SendMessage(stopMethodName, isDead, SendMessageOptions.DontRequireReceiver);
        }
    }
}
