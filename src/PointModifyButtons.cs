/*
 * Spends one attribute point on the attribute selected in the linked point panel, then refreshes
 * the hero's UI and saves the hero. The hint panel closes once no points remain.
 */
using UnityEngine;

public class PointModifyButtons : CommonClickButton{
    public PointModifyInit pointPanel;

    public void OnAddClick() {
        // With no attribute selected, plays the error sound and spends nothing.
        if(pointPanel.select == null)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            return;
        }

        Hero hero = Hero.GetInstance();

        if (hero.attrPoints > 0)
        {
            hero.InitCurrentAttr();
            hero.EnableUIEffect();
            switch (pointPanel.select.attrType)
            {
                case AttrType.eStamina:
                    hero.baseAttr.stamina += 1;
                    hero.attrPoints -= 1;
                    // Stamina is the only attribute that also pushes the hero's attrHpMax into the
                    // blood item's base value.
                    BloodItem.SetBaseVal(hero.attrHpMax);
                    break;
                case AttrType.eDex:
                    hero.baseAttr.dex += 1;
                    hero.attrPoints -= 1;
                    break;
                case AttrType.eIntelligence:
                    hero.baseAttr.intelligence += 1;
                    hero.attrPoints -= 1;
                    break;
                case AttrType.eStrength:
                    hero.baseAttr.strength += 1;
                    hero.attrPoints -= 1;
                    break;
                // eUnknow spends no point, yet the hero is still refreshed and saved below.
                case AttrType.eUnknow:
                    break;
            }

            hero.UpdateAttrAndUI(false, false, true);
            HeroDatabase.UpdateHero(hero);
        }

        // Checked even when no point was spent, so a click at zero points also closes the panel.
        if (hero.attrPoints <= 0) {
            CommonTooltip.Instance.ShowPointModify(false);
        }
    }
}
