/*
 * Adds the truncated val to the shared static poison debuff value.
 */
using UnityEngine;

//行 每回合减少毒素X层
class PoisonDecAffix : AttributeAffixBase
{
    public PoisonDecAffix()
    {
    }
    protected override void SetEffect(float val)
    {
        MPosionSkill.debuffVal += (int)val;
    }
}
