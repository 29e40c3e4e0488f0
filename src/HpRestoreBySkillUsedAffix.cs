/*
 * Restores affectVal hp at most once per call, when any entry in the owner's skill release list is
 * a release. No hp is restored while the affix is suspended.
 */
using UnityEngine;

//行 每当使用技能后恢复X点生命
public class HpRestoreBySkillUsedAffix : RoundAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        for (int i = 0; i < owner.skillReleaseStateList.Count; i++)
        {
            if (owner.skillReleaseStateList[i] == SkillReleaseState.eRelease && !isSuspend)
            {
                owner.RestoreHp(affectVal);
                break;
            }
        }
        return true;
    }
}
