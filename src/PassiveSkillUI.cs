/*
 * Builds the hero's passive skill as an affix skill and shows its tooltip. CheckPassiveSkill
 * copies the hero's passive-skill attribute into an AffixBaseAttribute, gives the skill the hero
 * as owner and, when it targets self, as target, then keeps it in shared static state. Uninit
 * clears that state. A right click on the UI element shows the skill's name and detail in the
 * chosen language.
 */
using UnityEngine;

public class PassiveSkillUI : SkillUIBase {
    protected static PassiveSkillType currentType;
    protected static AffixSkillBase currentSkill = null;
    protected static int slotNums;

    public static void Uninit() 
    {
        currentSkill = null;
        currentType = PassiveSkillType.eUnknow;
    }

    /// <summary>
    /// minVal and maxVal are both set to effect_val, so the affix always has one fixed value.
    /// currentType is updated even when the factory returns no skill, which leaves currentSkill as
    /// it was.
    /// </summary>
    public static void CheckPassiveSkill() 
    {
        Hero hero = Hero.GetInstance();
        if (hero == null) return;

        HeroPassiveSkillAttribute skillAttr = hero.passiveSkill;
        if(skillAttr != null) {
            AffixSkillBase skill = HeroPassiveSkillFactory.GenerateByType(skillAttr.type);
            if (skill != null)
            {
                AffixBaseAttribute attr = new AffixBaseAttribute();
                attr.id = skillAttr.id;
                attr.affixDetail = skillAttr.detail;
                attr.affixDetailEn = skillAttr.detailEn;
                attr.affixName = skillAttr.name;
                attr.affixNameEn = skillAttr.nameEn;
                attr.minVal = attr.maxVal = skillAttr.effect_val;
                skill.SetAffixAttr(attr);
                skill.SetOwner(hero);
                if (skill.isTargetSelf)
                {
                    skill.SetTarget(hero);
                }
                currentSkill = skill;
            }
            currentType = skillAttr.type;
        }
    }

    private void OnClick()
    {
        // Only a right mouse button release shows the tooltip; GameData.forceChinese picks the
        // Chinese fields over the English ones.
        if (Input.GetMouseButtonUp(1))
        {
            Hero hero = Hero.GetInstance();
            if (hero == null) return;

            if (GameData.forceChinese)
            {
                CommonTooltip.Instance.ShowSkillTip(true, hero.passiveSkill.name, hero.passiveSkill.detail, hero.passiveSkill.normalSprite);
            }
            else
            {
                CommonTooltip.Instance.ShowSkillTip(true, hero.passiveSkill.nameEn, hero.passiveSkill.detailEn, hero.passiveSkill.normalSprite);
            }
        }
    }
}
