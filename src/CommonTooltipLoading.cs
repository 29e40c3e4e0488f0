/*
 * Scene transition overlay. Show turns on the background, caches the wall tweeners on first use
 * and starts a coroutine. The coroutine plays the closing tween, loads the level asynchronously,
 * then plays the opening tween, and each wall tweener follows its flag. Clear keeps the object
 * active and hides only the background.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CommonTooltipLoading : MonoBehaviour
{
    public UIWidget widget;
    public UISprite bgSprite;
    public UIPlayTween openTween;
    public UIPlayTween closeTween;
    public GameObject leftWallTweenObj;
    public GameObject rightWallTweenObj;
    private UITweener[] leftWallTweenners;
    private UITweener[] rightWallTweenners;
    private bool mCloseWallAnimate = true;
    private bool mOpenWallAnimate = true;

    /// <summary>
    /// Leaves the GameObject active, which Show's StartCoroutine needs, since Unity does not start
    /// coroutines on inactive objects.
    /// </summary>
    public void Clear()
    {
        gameObject.SetActive(true);
        bgSprite.gameObject.SetActive(false);
    }

    public void Show(string levelName, bool closeWallAnimate, bool openWallAnimate)
    {
        this.bgSprite.gameObject.SetActive(true);
        this.mCloseWallAnimate = closeWallAnimate;
        this.mOpenWallAnimate = openWallAnimate;
        // Fetched only once, and later Show calls reuse the cached arrays.
        if (this.leftWallTweenners == null)
        {
            this.leftWallTweenners = this.leftWallTweenObj.GetComponents<UITweener>();
        }
        if (this.rightWallTweenners == null)
        {
            this.rightWallTweenners = this.rightWallTweenObj.GetComponents<UITweener>();
        }
        base.StartCoroutine(this.DelayMethod(levelName));
    }

    private IEnumerator DelayMethod(string levelName)
    {
        // The close flag is copied to every wall tweener before the close tween plays.
        for (int i = 0; i < this.leftWallTweenners.Length; i++)
        {
            this.leftWallTweenners[i].actPlayTween = this.mCloseWallAnimate;
        }
        for (int j = 0; j < this.rightWallTweenners.Length; j++)
        {
            this.rightWallTweenners[j].actPlayTween = this.mCloseWallAnimate;
        }
        this.closeTween.Play(true);
        // WaitForSeconds counts scaled time, so a time scale of zero stalls the transition here.
        yield return new WaitForSeconds(1f);
        // Yielding the AsyncOperation resumes after the level finishes loading, but only if this
        // object still exists in the new scene.
        yield return Application.LoadLevelAsync(levelName);
        for (int i = 0; i < this.leftWallTweenners.Length; i++)
        {
            // The open flag replaces the close flag before the open tween plays.
            this.leftWallTweenners[i].actPlayTween = this.mOpenWallAnimate;
        }
        for (int j = 0; j < this.rightWallTweenners.Length; j++)
        {
            this.rightWallTweenners[j].actPlayTween = this.mOpenWallAnimate;
        }
        this.openTween.Play(true);
        yield return new WaitForSeconds(1f);
        // The background is hidden one second after the open tween starts.
        this.bgSprite.gameObject.SetActive(false);
        yield break;
    }
}
