/*
 * Generic message panel with a title, a text, and one or two buttons. Begin copies the m-prefixed
 * fields into the labels, so those fields must be set before it runs. The cancel text decides the
 * layout.
 */
using System;
using UnityEngine;

public class CommonTooltipHint : CommonTooltipPanelBase
{
    [HideInInspector]
    public string mName;
    [HideInInspector]
    public string mDetail;
    [HideInInspector]
    public string mConfirmText;
    [HideInInspector]
    public string mCancelText;
    [HideInInspector]
    public UnityEngine.Object target;

    public UILabel nameLabel;
    public UILabel detailLabel;
    public UILabel singleBtnLabel;
    public UILabel twoBtnFirstLabel;
    public UILabel twoBtnSecondLabel;

    protected override void Begin()
    {
        base.Begin();
        nameLabel.text = mName;
        detailLabel.text = mDetail;
        // Null or empty cancel text gives a single button labeled with the confirm text. Otherwise
        // two buttons are shown, labeled confirm and cancel. Each button is toggled through its
        // label's parent object.
        if (string.IsNullOrEmpty(mCancelText))
        {
            singleBtnLabel.gameObject.transform.parent.gameObject.SetActive(true);
            twoBtnFirstLabel.gameObject.transform.parent.gameObject.SetActive(false);
            twoBtnSecondLabel.gameObject.transform.parent.gameObject.SetActive(false);
            singleBtnLabel.text = mConfirmText;
        }
        else
        {
            singleBtnLabel.gameObject.transform.parent.gameObject.SetActive(false);
            twoBtnFirstLabel.gameObject.transform.parent.gameObject.SetActive(true);
            twoBtnSecondLabel.gameObject.transform.parent.gameObject.SetActive(true);
            twoBtnFirstLabel.text = mConfirmText;
            twoBtnSecondLabel.text = mCancelText;
        }
    }

    /// <summary>
    /// Left empty, so a click on the background mask does nothing here.
    /// </summary>
    public override void OnBgMaskClick()
    {

    }
}
