/*
 * One-shot auxiliary. The first left click repairs the hero, greys the icon, shows a three-second
 * toast and counts the use; later clicks do nothing.
 */
using UnityEngine;

public class ArmorMender : AuxiliaryBase
{
    protected override void Start()
    {
        base.Start();
    }
    
    public override void OnLeftClick()
    {
        base.OnLeftClick();
        
        if (!isUsed)
        {
            isUsed = true;
            Hero.GetInstance().Repair();
            sprite.color = Color.gray;
            CommonTooltip.Instance.ShowToast(Localization.Get("at_armor_repaired"), 3f);
            DataStatistics.data.usedAuxiliaries ++;
        }
    }
}
