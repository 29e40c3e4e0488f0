/*
 * Plays the start-up logo sequence, then goes to the loading screen, or to the cartoon scene when
 * the cartoon has not been shown.
 */
using UnityEngine;
using System.Collections;

public class StartScene : MonoBehaviour {
	public TweenAlpha[] logos;
	public float stayDuration = 2f;
	void Awake() {
		// The program's start: the database is put in place and the template tables are loaded.
		PlatformWork.CheckPlatform();
		GameData.InitDataOne();
		// Logos start invisible with their tweens disabled, so none shows before DelayMethod plays
		// it.
		for(int i = 0; i < logos.Length; i++) {
			UITexture texture = logos[i].GetComponent<UITexture>();
			texture.alpha = 0.0f;
			logos[i].enabled = false;
		}
		CommonTooltip.Instance.ClearAll();
	}
    void Start() {
		StartCoroutine (DelayMethod ());
	}
	IEnumerator DelayMethod() {
		for(int i = 0; i < logos.Length; i++) {
			logos[i].PlayForward();
			yield return new WaitForSeconds(logos[i].duration);
			yield return new WaitForSeconds(stayDuration);
			
			// The last logo stays on screen when the loading screen follows, and fades out only
			// before the cartoon loads.
			if(i == logos.Length - 1) {
				if(!GameData.IsCartoonShowed) {
					logos[i].PlayReverse();
					yield return new WaitForSeconds(logos[i].duration);
				}
				break;
			}
			logos[i].PlayReverse();
			yield return new WaitForSeconds(logos[i].duration);
		}
		if (GameData.IsCartoonShowed) {
            CommonTooltip.Instance.ShowLoading("game_logo", true, false);
		} else {
			yield return Application.LoadLevelAsync("cartoon");
		}
	}
}
