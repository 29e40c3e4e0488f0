/*
 * Each permitted AutoWork lowers the resist rate by affectVal on every living monster in the
 * shared monster list. Repeated calls stack the reduction.
 */
using UnityEngine;

//魔 敌人全属性抗性-5
public class ResistDecMAffix : LevelLoadAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        for (int i = 0; i < GameData.monsterList.Count; i++)
        {
            // The target is reassigned for each monster and still holds the last monster after the
            // loop ends.
            target = (Monster)GameData.monsterList[i];
            if (target != null && target.state != ActorState.eDied)
            {
                SetEffect(-1 * affectVal);
            }
        }
        return true;
    }

    protected void SetEffect(float val)
    {
        BaseAttribute attribute = new BaseAttribute();
        attribute.extAttr.resistRate = val;
        target.AddAttribute(attribute,false);
        Debug.Log("ResistDecMAffix trigger!");
    }
}
