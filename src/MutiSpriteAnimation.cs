/*
 * Flip-book sprite animation whose frames come from up to three sprite-name lists set in the
 * inspector. Start picks a random non-empty list or the list at awakePlayIndex, then copies it
 * into mSpriteNames. Update steps through those names at mFPS. A non-looping play stops at the
 * wrap, leaving the last frame shown. PlayRandom and PlayAtSheetIndex can switch lists at any
 * time.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Flip-book type of animation.
/// </summary>
[RequireComponent(typeof(UISprite))]
public class MutiSpriteAnimation : MonoBehaviour 
{
    protected UISprite mSprite;

    /// Animation framerate.
    public int mFPS = 30;

    /// Whether the animation will loop.
    public bool mLoop = true;

    /// Whether the animation should play upon awake.
    public bool mPlayOnAwake = true;

    /// <summary>
    /// A negative value picks a random non-empty list. 0, 1 and 2 pick lists 1, 2 and 3.
    /// </summary>
    public int awakePlayIndex = -1;

    /// Sprite names used by the animation.
    public List<string> frameSpriteNames1 = new List<string>();
    public List<string> frameSpriteNames2 = new List<string>();
    public List<string> frameSpriteNames3 = new List<string>();

    protected bool mActive = true;

    protected float mDelta = 0f;

    protected int mIndex = 0;

    /// <summary>
    /// Working copy of the chosen list; editing the source lists later does not change the current
    /// play.
    /// </summary>
    protected List<string> mSpriteNames = new List<string>();
  
    /// <summary>
    /// Number of frames in the animation.
    /// </summary>
    public int frames { get { return mSpriteNames.Count; } }

    /// <summary>
    /// Animation framerate.
    /// </summary>
    public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }

    /// Whether the animation will loop.
    public bool loop { get { return mLoop; } set { mLoop = value; } }

    /// <summary>
    /// Returns if the animation is currently playing.
    /// </summary>
    public bool isPlaying { get { return mActive; } }



    /// Automatically play the animation on start, if it's not already playing.
    protected virtual void Start()
    {    

        if (mPlayOnAwake)
        {
            if (awakePlayIndex < 0)
            {
                PlayRandom(mLoop);
            }
            else
            {
                PlayAtSheetIndex(awakePlayIndex, mLoop);
            }
            
        }
    }

    /// Advance the sprite animation process.
    protected virtual void Update()
    {
        // A list with one frame or none never animates; it just keeps its first frame.
        if (mActive && mSpriteNames.Count > 1 && Application.isPlaying && (mFPS > 0))
        {
            mDelta += RealTime.deltaTime;

            float rate = 1f / mFPS;

            // At most one frame advances per Update, and the leftover time carries over. At 30
            // FPS, rate is about 0.0333.
            if (rate < mDelta)
            {
                mDelta = (rate > 0f) ? mDelta - rate : 0f;
                
                // On a wrap without loop, mActive turns false before the sprite is set. The last
                // frame therefore stays on screen instead of frame 0.
                if (++mIndex >= mSpriteNames.Count)
                {
                    mIndex = 0;
                    mActive = loop;
                }

                if (mActive)
                {
                    mSprite.spriteName = mSpriteNames[mIndex];
                    mSprite.MakePixelPerfect();
                }
            }
        }
    }

    /// Rebuild the sprite list first.
    public void RebuildSpriteList()
    {
        // Only caches the UISprite, which both play methods call before touching the sprite.
        if (mSprite == null) mSprite = GetComponent<UISprite>();
    }

    public void Reset()
    {

        // Unlike a restart, this stops play and shows frame 0.
        mActive = false;
        mIndex = 0;

        if (mSprite != null && mSpriteNames.Count > 0)
        {
            mSprite.spriteName = mSpriteNames[mIndex];
            mSprite.MakePixelPerfect();
        }
    }


    /// <summary>
    /// Randomly play one sprite animation
    /// </summary>
    public void PlayRandom(bool loop)
    {
        List<List<string>> allLists = new List<List<string>>();
        RebuildSpriteList();
       
        if (frameSpriteNames1.Count > 0)
        {
            allLists.Add(frameSpriteNames1);
        }

        if (frameSpriteNames2.Count > 0)
        {
            allLists.Add(frameSpriteNames2);
        }
        if (frameSpriteNames3.Count > 0)
        {
            allLists.Add(frameSpriteNames3);
        }
        // Uniform among the non-empty lists only. If all three are empty, allLists is empty and
        // the indexing below throws.
        int index = Random.Range(0, allLists.Count);
        
        mActive = true;
        mLoop = loop;
        mIndex = 0;

        this.mSpriteNames.Clear();
        this.mSpriteNames.AddRange(allLists[index]);

        if (this.mSpriteNames.Count > 0)
        {
            mSprite.spriteName = mSpriteNames[mIndex];
            mSprite.MakePixelPerfect();
        }
    }

    public void PlayAtSheetIndex(int index, bool loop = false)
    {
        // Out-of-range indexes are ignored, and whatever was playing continues.
        if (index > 2 || index < 0)
        {
            return;
        }
        RebuildSpriteList();
        this.mSpriteNames.Clear();
        mIndex = 0;

        if(index == 0){
            mSpriteNames.AddRange(frameSpriteNames1);
        }
        else if(index == 1){
            mSpriteNames.AddRange(frameSpriteNames2);
        }
        else if (index == 2)
        {
            mSpriteNames.AddRange(frameSpriteNames3);
        }
          
        // An empty sheet leaves mActive true, but Update does nothing because there are no frames.
        if (this.mSpriteNames.Count > 0)
        {
            mSprite.spriteName = mSpriteNames[mIndex];
            mSprite.MakePixelPerfect();
        }
        mActive = true;
        mLoop = loop;
        mIndex = 0;        
    }
}
