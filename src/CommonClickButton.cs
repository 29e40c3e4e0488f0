/*
 * On an enabled click, records itself in curBtn, calls the parameterless public method named by
 * clickMethodName on its runtime type, then plays clickAudio through AudioManager.
 */
using UnityEngine;
using System.Reflection;
using System;

public class CommonClickButton : ObjectBase
{
    public string clickMethodName;
    public AudioClip clickAudio;

	public  static CommonClickButton curBtn = null;
    protected override void OnClick()
    {
        if (enabled)
        {
	
			curBtn = this;
            if (clickMethodName != null && clickMethodName.Length > 0)
            {
                Type type = GetType();
                // GetMethod(string) finds public methods only; an unmatched name is silently
                // skipped.
                MethodInfo methodInfo = type.GetMethod(clickMethodName);
                if (methodInfo != null)
                {
                    methodInfo.Invoke(this, null);
                }
            }
            if (clickAudio != null)
            {
                Singleton2Mono<AudioManager>.GetInstance().PlaySoundFx(clickAudio, 1f, false);
            }
        }
    }           
}
