/*
 * Shows one learned god skill in the hero status panel. Selecting it makes the button's default
 * color white and shows Attr.detail, and unselecting resets the color and clears the label. Select
 * reads Attr, so Attr must be assigned first, as CommonTooltipHeroStatus.Begin does.
 */
using UnityEngine;

public class CommonTooltipHeroStatusTattoo : HeroStatusPanelSelectButton
{
    public UIButtonColor buttonColor;
    public UISprite iconSprite;

    private GodBuffAttribute mAttr;

    public GodBuffAttribute Attr
    {
        get
        {
            return mAttr;
        }
        set
        {
            mAttr = value;
        }
    }

    public override void Select()
    {
        buttonColor.defaultColor = Color.white;
        heroStatus.detailLabel.text = Attr.detail;
    }

    public override void UnSelect()
    {
        buttonColor.ResetDefaultColor();
        heroStatus.detailLabel.text = null;
    }
}
