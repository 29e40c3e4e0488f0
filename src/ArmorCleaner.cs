/*
 * One-shot auxiliary. The first left click removes the shields from up to three monsters, plays
 * its used animation and adds to the usage counter.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArmorCleaner : AuxiliaryBase
{
    public MutiSpriteAnimation spriteAni;
    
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
            int count = 0;
            
            List<Monster> list = GameData.GetMonsterListWithoutPetrochemical();
            
            for (int i = 0; i < list.Count; i++)
            {
                // The loop stops after three clears and skips monsters with no shield. With
                // shields [0, 5, 2, 0, 7, 3], the 5, 2 and 7 are set to zero and the last monster
                // keeps its 3.
                if (count >= 3)
                {
                    break;
                }
                
                Monster monster = list[i];
                
                if (monster.shield > 0)
                {
                    monster.shield = 0;
                    count ++;
                }
            }
            
            spriteAni.PlayAtSheetIndex(1, false);
            DataStatistics.data.usedAuxiliaries ++;
        }
    }
}
