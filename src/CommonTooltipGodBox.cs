/*
 * Confirmation panel for a god box. Begin shows the icon from the given atlas and the detail text,
 * and enables the believe button only when the user's gold covers costCoin. The m-prefixed fields
 * and costCoin must be set before Begin runs. Confirming spends the cost and, on success, calls a
 * public parameterless OnGodBoxSelect by reflection before closing.
 */
using System;
using UnityEngine;

public class CommonTooltipGodBox : CommonTooltipPanelBase
{
    [HideInInspector]
    public UIAtlas mAtlas;
    [HideInInspector]
    public string mIconName;
    [HideInInspector]
    public string mDetail;
    [HideInInspector]
    public UnityEngine.Object mTarget;
    [HideInInspector]
    public int costCoin;

    public UISprite iconSprite;
    public UILabel detailLabel;
    public UIButton believeBtn;

    protected override void Begin()
    {
        base.Begin();
        iconSprite.atlas = mAtlas;
        iconSprite.spriteName = mIconName;
        detailLabel.text = mDetail;
        // Cost 50 with 40 coins disables the button, and an equal amount enables it.
        believeBtn.isEnabled = costCoin <= GameData.curUserProp.goldCoins;
    }

    /// <summary>
    /// Left empty, so a click on the background mask does nothing here.
    /// </summary>
    public override void OnBgMaskClick()
    {

    }

    public void OnBelieveBtnClick()
    {
        // When ChangeGoldCoins returns false, the panel stays open and the wrong-action sound
        // plays.
        if (Hero.GetInstance().ChangeGoldCoins(-costCoin))
        {
            // The target comes from CommonTooltip.Instance.selectBox rather than this object's own
            // mTarget field.
            InvokeMethod(CommonTooltip.Instance.selectBox.mTarget, "OnGodBoxSelect");
            UnShow();
        }
        else
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
        }
    }

    /// <summary>
    /// Does nothing for a null target or when the type has no public method of that name.
    /// Type.GetMethod(string) throws AmbiguousMatchException if the name is overloaded.
    /// </summary>
    private void InvokeMethod(UnityEngine.Object target, string methodName)
    {
        if (target != null)
        {
            System.Type type = target.GetType();
            System.Reflection.MethodInfo method = type.GetMethod(methodName);
            if (method != null)
            {
                method.Invoke(target, new object[0]);
            }
        }
    }

    public void OnCancelClick()
    {
        UnShow();
    }
}
