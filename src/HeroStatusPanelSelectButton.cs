/*
 * On click, makes this button the hero status panel's current selection.
 */
using UnityEngine;

public class HeroStatusPanelSelectButton : UISelectButton
{
    public CommonTooltipHeroStatus heroStatus;

    public void OnClick()
    {
        heroStatus.Select = this;
    }
}
