/*
 * Debuff icon in the hero status panel, mirroring the buff icon. Selecting it highlights its
 * background and writes the debuff count and detail into the panel's detail label. Unselecting
 * reverts both.
 */
using UnityEngine;

public class CommonTooltipHeroStatusDebuff : HeroStatusPanelSelectButton
{
    public UISprite bgSprite;
    public UISprite iconSprite;
    public ActorDebuffState state;

    public override void Select()
    {
        bgSprite.spriteName = "button_page_02";
        // Uses the same localization key as buffs, with debuff count and detail as arguments.
        heroStatus.detailLabel.text = string.Format(Localization.Get("at_hero_status_buff"), DebuffIcon.GetDebuffCount(state), DebuffIcon.GetDeBuffDetail(state));
    }

    public override void UnSelect()
    {
        bgSprite.spriteName = "button_page_01";
        heroStatus.detailLabel.text = null;
    }
}
