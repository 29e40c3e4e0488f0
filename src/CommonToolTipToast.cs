/*
 * Shows a text toast and hides it after delay seconds; the label first sizes freely, and if wider
 * than maxWidth it wraps at maxWidth, growing in height instead.
 */
using UnityEngine;
using System.Collections;

public class CommonToolTipToast : MonoBehaviour
{
    public UILabel label;

    public int maxWidth = 316;

    public void Show(string toast, float delay)
    {
        this.gameObject.SetActive(true);
        label.overflowMethod = UILabel.Overflow.ResizeFreely;
        label.text = toast;
        if (label.width > maxWidth)
        {
            label.overflowMethod = UILabel.Overflow.ResizeHeight;
            label.width = maxWidth;
            label.MakePixelPerfect();
        }

        StartCoroutine(DelayMethod(delay));
    }

    IEnumerator DelayMethod(float delay)
    {
        yield return new WaitForSeconds(delay);
        this.gameObject.SetActive(false);
    }
}
