/*
 * On a level-load trigger, shows helper markers at up to affectVal trap positions, taken in order
 * from the cached trap mask grids.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 1.8
/// </summary>
public class HeroTrapMarkSkill : LevelLoadAffixBase
{

    public HeroTrapMarkSkill()
	{
        this.isTargetSelf = true;
	}
	
	public override bool AutoWork()
	{
		if (base.AutoWork() == false)
		{
			return false;
		}

        HelpBehavior.GetInstance().ShowTraps(this.TrapGridPosList((int)this.affectVal));          
		
		Debug.Log("HeroTrapMarkSkill trigger!");
		return true;
	}

    protected List<Vector2> TrapGridPosList(int count)
    {
        List<MaskGrid> trapGridList = GridWork.GetCatcheMaskGrids(MaskGridBindType.eTrap);
        List<Vector2> posList = new List<Vector2>();
        if(CommonUtils.IsNotEmpty<MaskGrid>(trapGridList))
        {
            for (int i = 0; i < trapGridList.Count; i++)
            {
                // The limit counts list indices, not added positions, so a null entry still uses
                // up one slot.
                if (i >= count)
                {
                    break;
                }
                MaskGrid trapGrid = trapGridList[i];
                // Example: count 3 with [A, null, B, C] yields A and B. An empty cache or a count
                // of 0 yields an empty list.
                if (trapGrid != null)
                {
                    posList.Add(trapGrid.MatrixPos);
                }
            }
        }

        return posList;
    }
}
