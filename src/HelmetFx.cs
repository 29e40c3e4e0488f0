using UnityEngine;

public class HelmetFx : FxWorkBase
{   
    protected override void EndWork()
    {
        base.EndWork();
        // Damage is still applied this frame, because NGUITools.Destroy is deferred. Only a
        // Monster target is hit, for half its attrHpMax.
        NGUITools.Destroy(gameObject);
        Monster monster = Target as Monster;
        if (monster != null)
        {
            monster.SetBehaviorState(ActorDebuffState.eForceBeHurted, true);
            monster.TakeMagicDamage((int)(monster.attrHpMax * 0.5f), MagicType.eThunder, false, false);
        }
    }
}
