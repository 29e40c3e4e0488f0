/*
 * Scans the owner's skill release states and rolls separately for each release. At the first
 * release whose roll hits, it restores the truncated affectVal of mp and stops scanning.
 */
using UnityEngine;

//行 每当使用技能有X%概率恢复彩球值Y点
public class MpRestoreBySkillUsedAffix : EventAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        for (int i = 0; i < owner.skillReleaseStateList.Count; i++)
        {
            if (owner.skillReleaseStateList[i] == SkillReleaseState.eRelease && CommonUtils.IsHit(attr.triggerRate))
            {
                owner.RestoreMp((int)affectVal);
                break;
            }
        }
        return true;
    }
}
