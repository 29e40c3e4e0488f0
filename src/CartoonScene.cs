/*
 * Plays image panels as a sequence of fades: each fades in, stays, and fades out unless it is the
 * last; the loading screen then appears.
 */
using UnityEngine;
using System.Collections;

public class CartoonScene : MonoBehaviour
{
	public TweenAlpha[] cartoons;
	public float stayDuration = 0.0f;
	
	
	void Awake()
	{
		// Hidden with tweens disabled, so nothing shows or plays before the coroutine drives it.
		for( int i=0; i<cartoons.Length; i++ )
		{
			UITexture texture = cartoons[i].GetComponent<UITexture>();
			texture.alpha = 0.0f;
			cartoons[i].enabled = false;
		}
	}
	
	void Start()
	{
        GameData.IsCartoonShowed = true;
        StartCoroutine(DelayMethod());
	}
	
	IEnumerator DelayMethod()
	{
		for( int i=0; i<cartoons.Length; i++ )
		{
            cartoons[i].PlayForward();

			yield return new WaitForSeconds(cartoons[i].duration);

            yield return new WaitForSeconds(stayDuration);

            // The last panel stays; e.g. three panels, duration 1, stay 2: 11 seconds before
            // loading.
            if (i != cartoons.Length - 1)
            {
                cartoons[i].PlayReverse();

                yield return new WaitForSeconds(cartoons[i].duration);
            }
		}

		CommonTooltip.Instance.ShowLoading("game_logo", true, true);
	}
}
