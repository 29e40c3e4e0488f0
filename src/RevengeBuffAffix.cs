/*
 * Init runs AutoWork directly. When the level-load base allows it, AutoWork starts a new kill task
 * and adds affectVal to the owner's attack rate. UnInit removes one affectVal from the attack
 * rate.
 */
using UnityEngine;

//godtype = 8 名录 类型：复仇   类型值：8 说明：开局会有两个不同族群的击杀任务，完成时各奖励复活币。反噬：击杀任务不会刷出，击杀计数增加概率减半
public class RevengeBuffAffix : LevelLoadAffixBase
{
    /// <summary>
    /// Holds only the latest task, because each permitted AutoWork replaces it with a fresh one.
    /// </summary>
    protected RandomTaskKillAll2 task;

    public RevengeBuffAffix()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        return AutoWork();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        //开启击杀任务
        task = new RandomTaskKillAll2();
        task.Begin();

        SetEffect(affectVal);
        Debug.Log("RevengeBuffAffix trigger!");
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        SetEffect(-1 * affectVal);
    }

    protected void SetEffect(float val)
    {
        BaseAttribute attribute = new BaseAttribute();
        // val carries its own sign, so removing the effect takes atkRate away.
        attribute.extAttr.atkRate = val;
        target.AddAttribute(attribute, true);
    }
}
