using UnityEngine;

public class TutorialBattleMonster : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Every spawn advances the tutorial step by one.
		TutorialTip.GetInstance().TutorialStepIndex++;
	}
}
