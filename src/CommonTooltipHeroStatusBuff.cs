/*
 * Buff icon in the hero status panel. Selecting it highlights its background and writes the
 * localized count and detail for its state into the panel's detail label. Unselecting restores the
 * background and clears the label.
 */
using UnityEngine;

public class CommonTooltipHeroStatusBuff : HeroStatusPanelSelectButton
{
    public UISprite bgSprite;
    public UISprite iconSprite;
    public ActorBuffState state;

    public override void Select()
    {
        bgSprite.spriteName = "button_page_02";
        heroStatus.detailLabel.text = string.Format(Localization.Get("at_hero_status_buff"), BuffIcon.GetBuffCount(state),BuffIcon.GetBuffDetail(state));
    }

    public override void UnSelect()
    {
        bgSprite.spriteName = "button_page_01";
        heroStatus.detailLabel.text = null;
    }
}
