/*
 * Runtime hero skill that checks the hero's current total stats against its requirements and
 * builds its tooltip text. Both methods read the same stat snapshot from Hero.GetInstance() and
 * compare it with the reqStrength, reqIntelligence, reqDex and reqStamina values inherited from
 * SkillBaseAttribute.
 */
using System;

[Serializable]
public class HeroSkillAttribute : SkillBaseAttribute {

	public SkillType skillType;
	public int learnCost;
	
	public HeroSkillAttribute(){
	
	}

    /// <summary>
    /// All four stats must meet or exceed their requirement; falling short on any one returns
    /// false.
    /// </summary>
    public bool IsCanBeLearned()
    {
        EquipAttribute attr = Hero.GetInstance().GetAttrValueByAction(AttrOperateAction.eGetAll);
        if (attr.stamina >= reqStamina && attr.strength >= reqStrength && attr.dex >= reqDex && attr.intelligence >= reqIntelligence)
            return true;
        return false;
    }

    public string GetDisplayDetail()
    {
        EquipAttribute attr = Hero.GetInstance().GetAttrValueByAction(AttrOperateAction.eGetAll);
        // Each unmet requirement adds one line; with strength 10 against reqStrength 12, this
        // becomes the localized require word, the localized strength label, " : 12" and a newline.
        string requireStr = string.Empty;
        if (attr.strength < reqStrength)
        {
            requireStr = GameData.gameLocalization[LocalizationType.eRequireStr] + " " + GameData.gameLocalization[LocalizationType.eStrength] + " : " + reqStrength + "\n";
        }

        string requireInt = string.Empty;
        if (attr.intelligence < reqIntelligence)
        {
            requireInt = GameData.gameLocalization[LocalizationType.eRequireStr] + " " + GameData.gameLocalization[LocalizationType.eIntelligence] + " : " + reqIntelligence + "\n";
        }

        string requireDex = string.Empty;
        if (attr.dex < reqDex)
        {
            requireDex = GameData.gameLocalization[LocalizationType.eRequireStr] + " " + GameData.gameLocalization[LocalizationType.eDex] + " : " + reqDex + "\n";
        }

        string requireSta = string.Empty;
        if (attr.stamina < reqStamina)
        {
            requireSta = GameData.gameLocalization[LocalizationType.eRequireStr] + " " + GameData.gameLocalization[LocalizationType.eStamina] + " : " + reqStamina + "\n";
        }

        // The requirement lines sit inside red color tags, which are emitted even when all four
        // strings are empty, followed by the skill detail and then the cost from GetSkillCost
        // inside an orange tag.
        return string.Format("[FF0000]{0}{1}{2}{3}[-]", requireStr, requireInt, requireDex, requireSta)
            + this.skillDetail + "\n" + "[ffb30e]" + GetSkillCost() + "[-]";
    }
}
