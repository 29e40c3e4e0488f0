using UnityEngine;

/// <summary>
/// Data holder for one alert button; the fields are set by whoever builds the alert view.
/// </summary>
public class AlertViewButton : ObjectBase
{
	public int index;
	public Object target;
	public GameObject alertViewObj;
	public AudioClip clickAudio;
	public bool usingTweenEnd = false;
}
