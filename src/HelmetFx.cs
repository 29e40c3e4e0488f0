using UnityEngine;

public class HelmetFx : FxWorkBase
{   
    protected override void EndWork()
    {
        base.EndWork();
        // Damage is still applied this frame, because NGUITools.Destroy is deferred. Only a
        // Monster target is hit, for half its MaxHP.
        NGUITools.Destroy(gameObject);
        Monster monster = Target as Monster;
        if (monster != null)
        {
            monster.SetDebuffState(ActorDebuffState.eForceBeHurted, true);
            monster.UnderAttack((int)(monster.MaxHp * 0.5f), MagicType.eThunder, false, false);
        }
    }
}
