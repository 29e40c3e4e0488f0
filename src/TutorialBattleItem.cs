/*
 * Only the first instance started after isFirstShow is set advances the tutorial step once;
 * TutorialScene sets the flag again.
 */
#pragma warning disable 0414 
using UnityEngine; 
 
public class TutorialBattleItem : MonoBehaviour { 
	public static bool isFirstShow = true;
	// Use this for initialization 
	void Start () { 
		if(isFirstShow) {
			isFirstShow = false;
			TutorialTip.GetInstance().TutorialStepIndex++;
		}
	} 
} 
