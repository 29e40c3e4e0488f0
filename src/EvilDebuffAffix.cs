/*
 * Init calls RestoreMp on the hero with 1f and passes the current god's name to
 * GameData.SetHeroDieOfGod. Nothing is undone later.
 */
using UnityEngine;

//godtype = 15 邪魔 debufftype = 1   类型：伤人技亡术   类型值：1  说明：击杀敌人额外恢复25%已损失生命。没有秘箱（反噬：无法获得秘箱）
public class EvilDebuffAffix : AffixSkillBase
{
    public EvilDebuffAffix()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        Hero.GetInstance().RestoreMp(1f);
        GameData.SetHeroDieOfGod(GodAttribute.curGod.name);

        return true;
    }
}
