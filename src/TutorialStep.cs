/*
 * One tutorial step driven by a TutorialTip. Show activates it, then runs CustomMethod for
 * subclasses when useCustomInvoke is set, or otherwise calls the public method named ShowStep plus
 * index by reflection. It then places the detail box and the next button. Each ShowStepN sets the
 * detail text and whether the next button shows, and steps 9, 10 and 15 also turn it into a close
 * button.
 */
using UnityEngine;
using System.Reflection;

public class TutorialStep : MonoBehaviour
{
	public TutorialTip tip;
	public int index = 0;
	public bool useCustomInvoke = false;
	public Vector3 detailBgPos = Vector3.zero;

	public void Show()
	{
		gameObject.SetActive( true );

		if ( useCustomInvoke ) {
			CustomMethod();
		}
		else {
			InvokeStep();
		}
		
		if(tip.detailLabelBg.gameObject.activeSelf) {
			// The position comes from the step at tip.TutorialStepIndex in tip.GetSteps(), not
			// from this object's own field.
			tip.detailObj.transform.localPosition = tip.GetSteps()[tip.TutorialStepIndex].detailBgPos;
		}

		if(tip.nextBtn.gameObject.activeSelf) {
			// Anchors are refreshed first so the height is current: at height 160 the button sits
			// 119 below the box, and a taller box of 200 moves it to 159 below.
			tip.detailLabelBg.UpdateAnchors();
			tip.nextBtn.transform.localPosition = tip.detailLabelBg.transform.localPosition + new Vector3(97, -119 + (160 - tip.detailLabelBg.height), 0);
		}
	}

	public void UnShow()
	{
		gameObject.SetActive( false );
	}

	/// <summary>
	/// 自定义第index个step的调用方法
	/// </summary>
	public virtual void CustomMethod()
	{
	}

	private void InvokeStep()
	{
		System.Type type = this.GetType();

		// Only public methods are found, so subclass overrides of the public virtual ShowStep
		// methods are used; when no name matches, nothing runs.
		MethodInfo info = type.GetMethod( "ShowStep" + index.ToString() );

		if(info != null) {
			info.Invoke(this, new object[]{});
		}
	}

	public virtual void ShowStep0()
	{

		tip.ShowDetail( true , Localization.Get("tt_step_0") );
		tip.ShowNextBtn( true );
	}
	public virtual void ShowStep1()
	{
		
		tip.ShowDetail( true , Localization.Get("tt_step_1") );
		tip.ShowNextBtn( true );
	}
	public virtual void ShowStep2()
	{
		
		tip.ShowDetail( true , Localization.Get("tt_step_2") );
		tip.ShowNextBtn( true );
	}
	public virtual void ShowStep3()
	{
		
		tip.ShowDetail( true , Localization.Get("tt_step_3") );
		tip.ShowNextBtn( true );
	}

	public virtual void ShowStep4()
	{
		
		// Step 4 uses key tt_step_35, and from step 5 on each step uses the key numbered one
		// lower.
		tip.ShowDetail( true , Localization.Get("tt_step_35") );
		tip.ShowNextBtn( true );
	}
	public virtual void ShowStep5()
	{
		
		tip.ShowDetail( true , Localization.Get("tt_step_4") );
		tip.ShowNextBtn( true );
	}
	public virtual void ShowStep6()
	{
		
		tip.ShowDetail( true , Localization.Get("tt_step_5") );
		tip.ShowNextBtn( false );
	}
	public virtual void ShowStep7()
	{
		
		tip.ShowDetail( true , Localization.Get("tt_step_6") );
		tip.ShowNextBtn( false );
	}
	public virtual void ShowStep8()
	{
		
		tip.ShowDetail( true , Localization.Get("tt_step_7") );
		tip.ShowNextBtn( false );
	}
	public virtual void ShowStep9()
	{
		
		tip.ShowDetail( true , Localization.Get("tt_step_8") );
		tip.ShowNextBtn( true );
		tip.SetNextBtnClose();
	}
	public virtual void ShowStep10()
	{
		
		tip.ShowDetail( true , Localization.Get("tt_step_9") );
		tip.ShowNextBtn( true );
		tip.SetNextBtnClose();
	}
	public virtual void ShowStep11()
	{
		
		tip.ShowDetail( true , Localization.Get("tt_step_10") );
		tip.ShowNextBtn( false );
	}
	public virtual void ShowStep12()
	{
		
		tip.ShowDetail( true , Localization.Get("tt_step_11") );
		tip.ShowNextBtn( false );
	}
	public virtual void ShowStep13()
	{
		
		tip.ShowDetail( true , Localization.Get("tt_step_12") );
		tip.ShowNextBtn( false );
	}
	public virtual void ShowStep14()
	{
		
		tip.ShowDetail( true , Localization.Get("tt_step_13") );
		tip.ShowNextBtn( false );
	}
	public virtual void ShowStep15()
	{
		
		tip.ShowDetail( true , Localization.Get("tt_step_14") );
		tip.ShowNextBtn( true );
		tip.SetNextBtnClose();
	}
}
