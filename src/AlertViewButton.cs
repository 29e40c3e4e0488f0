using UnityEngine;

/// <summary>
/// One alert button; the fields are set by whoever builds the alert view. A click closes the alert
/// view and hands the button to the target's OnAlertViewBtnClick.
/// </summary>
public class AlertViewButton : ObjectBase
{
	public int index;
	public Object target;
	public GameObject alertViewObj;
	public AudioClip clickAudio;
	public bool usingTweenEnd = false;

	protected override void OnClick()
	{
		NGUITools.Destroy(alertViewObj);
		target.GetType().GetMethod("OnAlertViewBtnClick").Invoke(target, new object[] { this });
	}
}
