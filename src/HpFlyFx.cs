/*
 * When the fly effect ends with restore set, a hero below full HP gets a percentage restore of
 * BloodItem.GetVal(true). A hero at full HP instead gets a flat hp attribute of
 * BloodItem.GetVal(false).
 */
using UnityEngine;

public class HpFlyFx : PositionFxBase
{
    [HideInInspector]
    public bool restore = true;//是否回血

    protected override void EndWork()
    {
        base.EndWork();
        if (restore)
        {
            Hero hero = Hero.GetInstance();
            if (hero)
            {
                // At an attrHpPercent of 1 or more, a percentage heal would do nothing, so raw hp
                // is added instead.
                if (hero.attrHpPercent < 1f)
                {
                    hero.RestoreHp(BloodItem.GetVal(true));//百分比回血
                }
                else
                {
                    BaseAttribute attri = new BaseAttribute();
                    attri.hp = BloodItem.GetVal(false);//直接增加血量
                    hero.AddAttribute(attri, true);
                }
            }
        }
    }
}
