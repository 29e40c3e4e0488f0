/*
 * A tutorial monster that can start magic-tagged and, when flagged, advances the tutorial step on
 * its first left click in the tutorial scene.
 */
using UnityEngine;

public class TutorialMonster : Monster {
	public bool addTutorialIndexWhenClose = false;
	public bool setMagicTag = false;

	// Use this for initialization
	protected override void Start () {
		if(setMagicTag) {
			isMagicTag = true;
		}

		base.Start();
	}

	public override void OnLeftClick ()
	{
		base.OnLeftClick ();
		if(GameData.curSceneType == SceneType.eTutorial && addTutorialIndexWhenClose) {
			// Cleared so later clicks do not advance the step again.
			addTutorialIndexWhenClose = false;
			TutorialTip.GetInstance().TutorialStepIndex++;
		}
	}

}
