using UnityEngine;


//godtype = 8 名录   类型：复仇   类型值：8 说明：开局会有两个不同族群的击杀任务，完成时各奖励复活币。反噬：击杀任务不会刷出，击杀计数增加概率减半
//debufftype = 9 不存在    类型：战斗   类型值：3  说明：每回合容灾回复+1，技能消耗-1.反噬：伤害-3，关底额外的金币减半，不触发时降低0.1倍
public class RevengeDebuffAffix : CureDebuffAffix
{
    public RevengeDebuffAffix()
    {
        isTargetSelf = true;
    }
}
