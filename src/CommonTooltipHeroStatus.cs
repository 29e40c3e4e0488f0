/*
 * Fills the hero status panel each time it begins. It shows learned god skills, active buff and
 * debuff states, and labels for health, mana, armor, experience, stats, attack types and hit
 * rates. Tattoo, buff and debuff icons are HeroStatusPanelSelectButton items, and the Select
 * property keeps at most one of them selected. Those buttons write their description into
 * detailLabel when selected and clear it when unselected. Begin resets the selection and the
 * detail text, so a reopened panel shows no stale description.
 */
using System;
using UnityEngine;

public class CommonTooltipHeroStatus : CommonTooltipPanelBase
{
    /// <summary>
    /// Reassigning the current button does nothing. Assigning null only unselects the current one.
    /// </summary>
    public HeroStatusPanelSelectButton Select
    {
        get
        {
            return mSelect;
        }
        set
        {
            if (this.mSelect != value)
            {
                if (this.mSelect != null)
                {
                    this.mSelect.UnSelect();
                }
                this.mSelect = value;
                if (value != null)
                {
                    value.Select();
                }
            }
        }
    }

    public UILabel hpLabel;
    public UILabel mpLabel;
    public UILabel expLabel;
    public UIProgressBar expBar;
    public UILabel godNameLabel;
    public UILabel criticalLabel;
    public UILabel strengthLabel;
    public UILabel blockLabel;
    public UILabel dexLabel;
    public UILabel dodgeLabel;
    public UILabel intelligenceLabel;
    public UILabel staminaLabel;
    public UILabel armorLabel;
    public UILabel resistLabel;
    public UILabel hitLabel;
    public UILabel mainHandTypeLabel;
    public UILabel mainHandNumberLabel;
    public UILabel helpHandTypeLabel;
    public UILabel helpHandNumberLabel;
    public UILabel detailLabel;
    public CommonTooltipHeroStatusTattoo[] tattooButtons;
    public CommonTooltipHeroStatusBuff[] buffIcons;
    public CommonTooltipHeroStatusDebuff[] debuffIcons;
    private HeroStatusPanelSelectButton mSelect;

    protected override void Begin()
    {
        base.Begin();
        // Buttons past the learned skill count are hidden. For example, five buttons and three
        // skills show indexes 0–2 and hide 3–4.
        for (int i = 0; i < tattooButtons.Length; i++)
        {
            if (i < Hero.GetInstance().godLearnedSkillList.Count)
            {
                tattooButtons[i].gameObject.SetActive(true);
                tattooButtons[i].iconSprite.spriteName = Hero.GetInstance().godLearnedSkillList[i].godBuff.iconName;
                tattooButtons[i].Attr = Hero.GetInstance().godLearnedSkillList[i].godBuff;
            }
            else
            {
                tattooButtons[i].gameObject.SetActive(false);
            }
        }
        int num = 0;
        // Icons are filled in the map's key order, and the loop stops once every icon is used, so
        // states beyond buffIcons.Length are not shown.
        foreach (ActorBuffState actorBuffState in BuffManagerBase.GetInstance().buffCountMap.Keys)
        {
            buffIcons[num].gameObject.SetActive(true);
            buffIcons[num].state = actorBuffState;
            buffIcons[num].iconSprite.spriteName = BuffIcon.GetBuffSpriteNameByType(actorBuffState);
            num++;
            if (num >= buffIcons.Length)
            {
                break;
            }
        }
        // Hides every icon from the first unused index onward. With two states and six icons,
        // indexes 2–5 are hidden.
        for (int j = num; j < buffIcons.Length; j++)
        {
            buffIcons[j].gameObject.SetActive(false);
        }
        int num2 = 0;
        // Same fill-then-stop pattern as the buffs, using the debuff map and icons.
        foreach (ActorDebuffState actorDebuffState in BuffManagerBase.GetInstance().deBuffCountMap.Keys)
        {
            debuffIcons[num2].gameObject.SetActive(true);
            debuffIcons[num2].state = actorDebuffState;
            debuffIcons[num2].iconSprite.spriteName = DebuffIcon.GetDebuffSpriteNameByType(actorDebuffState);
            num2++;
            if (num2 >= debuffIcons.Length)
            {
                break;
            }
        }
        for (int k = num2; k < debuffIcons.Length; k++)
        {
            debuffIcons[k].gameObject.SetActive(false);
        }
        // The setter calls UnSelect on any previous button, which also clears detailLabel before
        // it is set to null explicitly.
        this.Select = null;
        Hero hero = Hero.GetInstance();
        detailLabel.text = null;
        // Base and enhance values build the "base(+bonus)" pairs, and the all value supplies the
        // hit rates.
        EquipAttribute equipAttribute = hero.GetAttrValueByAction(AttrOperateAction.eGetBase);
        EquipAttribute equipAttribute2 = hero.GetAttrValueByAction(AttrOperateAction.eGetEnhance);
        EquipAttribute equipAttribute3 = hero.GetAttrValueByAction(AttrOperateAction.eGetAll);
        hpLabel.text = ((Actor)hero).curState.hp + "/" + ((Actor)hero).baseAttr.GetFullHp();
        mpLabel.text = ((Actor)hero).curState.magic + "/" + ((Actor)hero).baseAttr.GetFullMp();
        armorLabel.text = hero.curArmor + "/" + hero.maxArmor;
        // Experience is shown within the current level. For example, exp 150, level start 100 and
        // level-up 300 give "50/200".
        expLabel.text = hero.exp - hero.levelStartExp + "/" + (hero.levelUpExp - hero.levelStartExp);
        expBar.value = hero.GetExpProgress();
        godNameLabel.text = GodAttribute.curGod != null ? GodAttribute.curGod.name : string.Empty;
        // The 0% format multiplies by 100, so 0.25 and 0.05 show "25%(+5%)".
        criticalLabel.text = string.Format("{0:0%}(+{1:0%})", equipAttribute.extAttr.criticalAtkRate, equipAttribute2.extAttr.criticalAtkRate);
        strengthLabel.text = string.Format("{0}(+{1})", equipAttribute.strength, equipAttribute2.strength);
        blockLabel.text = string.Format("{0:0%}(+{1:0%})", equipAttribute.extAttr.blkRate, equipAttribute2.extAttr.blkRate);
        dexLabel.text = string.Format("{0}(+{1})", equipAttribute.dex, equipAttribute2.dex);
        dodgeLabel.text = string.Format("{0:0%}(+{1:0%})", equipAttribute.extAttr.dodgeRate, equipAttribute2.extAttr.dodgeRate);
        intelligenceLabel.text = string.Format("{0}(+{1})", equipAttribute.intelligence, equipAttribute2.intelligence);
        staminaLabel.text = string.Format("{0}(+{1})", equipAttribute.stamina, equipAttribute2.stamina);
        resistLabel.text = string.Format("{0:0%}(+{1:0%})", equipAttribute.extAttr.resistRate, equipAttribute2.extAttr.resistRate);
        // The entry at index 6 drives the main-hand labels. When it is empty they fall back to
        // physical close attack and "1(+0)".
        EquipAttribute equipAttribute4 = hero.equipList[6] as EquipAttribute;
        if (equipAttribute4 == null)
        {
            mainHandTypeLabel.text = Localization.Get("cm_attack_physic") + Localization.Get("cm_attack_close");
            mainHandNumberLabel.text = "1(+0)";
        }
        else
        {
            // The type text joins two localized parts: physical or magic, then close or remote.
            mainHandTypeLabel.text = ((equipAttribute4.attackMode != AttackMode.ePhysicalAttack) ? Localization.Get("cm_attack_magic") : Localization.Get("cm_attack_physic"));
            mainHandTypeLabel.text += ((equipAttribute4.attackRange != AttackRange.eClose) ? Localization.Get("cm_attack_remote") : Localization.Get("cm_attack_close"));
            mainHandNumberLabel.text = string.Format("{0}(+{1})", hero.CalcAtkRangeByEquipSlot(EquipSlot.eMainHand, true, AttrOperateAction.eGetBase), hero.CalcAtkRangeByEquipSlot(EquipSlot.eMainHand, true, AttrOperateAction.eGetEnhance));
        }
        EquipAttribute equipAttribute5 = hero.equipList[8] as EquipAttribute;
        // The second hand counts only when it holds an offensive item, and then the hit label
        // shows both rates, such as "90%/75%". Otherwise it shows defaults, "0(+0)" and only the
        // main hit rate.
        if (equipAttribute5 != null && equipAttribute5.type == EquipType.eOffensive)
        {
            helpHandTypeLabel.text = ((equipAttribute5.attackMode != AttackMode.ePhysicalAttack) ? Localization.Get("cm_attack_magic") : Localization.Get("cm_attack_physic"));
            helpHandTypeLabel.text += ((equipAttribute5.attackRange != AttackRange.eClose) ? Localization.Get("cm_attack_remote") : Localization.Get("cm_attack_close"));
            helpHandNumberLabel.text = string.Format("{0}(+{1})", hero.CalcAtkRangeByEquipSlot(EquipSlot.eHelpHand, true, AttrOperateAction.eGetBase), hero.CalcAtkRangeByEquipSlot(EquipSlot.eHelpHand, true, AttrOperateAction.eGetEnhance));
            hitLabel.text = string.Format("{0:0%}/{1:0%}", equipAttribute3.extAttr.hitRate, equipAttribute3.extAttr.helpHandHitRate);
        }
        else
        {
            helpHandTypeLabel.text = Localization.Get("cm_attack_physic") + Localization.Get("cm_attack_close");
            helpHandNumberLabel.text = "0(+0)";
            hitLabel.text = string.Format("{0:0%}", equipAttribute3.extAttr.hitRate);
        }
    }

    /// <summary>
    /// Left empty, so a click on the background mask does nothing here.
    /// </summary>
    public override void OnBgMaskClick()
    {

    }

    public void OnCloseBtnClick()
    {
        UnShow();
    }
}
