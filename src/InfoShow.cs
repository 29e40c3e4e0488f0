/*
 * Plays a floating text effect. StartPlay fades the object, raises it by yDistance from its
 * current local position and scales it, and OnTweenComplete hands it to
 * InfoShowFactory.PutBackInst.
 */
using UnityEngine;

public class InfoShow : MonoBehaviour
{
    public TweenAlpha alphaTween;
    public TweenPosition positionTween;
    public TweenScale scaleTween;
    public bool isCritical;
    public float yDistance = 20;

    public void StartPlay()
    {
        positionTween.from = transform.localPosition;
        positionTween.to = transform.localPosition + new Vector3(0, yDistance, 0);
        alphaTween.ResetToBeginning();
        positionTween.ResetToBeginning();
        scaleTween.ResetToBeginning();
        scaleTween.to = Vector3.one;
        if (isCritical)
        {
            // Critical hits end at scale 3 on x and y, while z stays 1.
            scaleTween.to.x *= 3;
            scaleTween.to.y *= 3;
        }

        alphaTween.Play();
        positionTween.Play();
        scaleTween.Play();
    }

    public void OnTweenComplete()
    {
        InfoShowFactory.PutBackInst(gameObject);
    }
}
