using UnityEngine;

//行 彩球技能每触发升级一级，恢复X点彩球值
public class MpRestoreByMbAffix : CombatAttackAffixBase
{
    /// <summary>
    /// Remembers the last level that was rewarded.
    /// </summary>
    protected int curLvl = 0;

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        int iVal = MagicBltUI.GetMbLevel();
        // Only a jump of exactly one level pays out; curLvl follows the level either way.
        if (iVal  - curLvl == 1)
        {
            owner.RestoreMp((int)affectVal);
        }
        curLvl = iVal;
        return true;
    }
}
