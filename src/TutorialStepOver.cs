/*
 * A closing tutorial step that, with useCustomInvoke set, hides the detail text and the next
 * button.
 */
using UnityEngine;

public class TutorialStepOver : TutorialStep
{
	public override void CustomMethod()
	{
		tip.ShowDetail( false , null );
		tip.ShowNextBtn( false );
	}
}
