/*
 * Blocks every grid cell that is currently unblocked while the affix is active, and restores those
 * same cells when it is suspended or uninitialized. SetOwner marks the affix for clearing by level
 * and then calls Resume, so blocking starts as soon as an owner is set. The static isEnable flag
 * tracks whether the cells are currently blocked.
 */
using System.Collections.Generic;
using UnityEngine;

//行 全区域中， 怪物物理攻击会穿过英雄，英雄会一直持续受到2点真实伤害，残血状态依然有效
public class AllGridBlockAffix : EventAffixBase
{
    public static bool isEnable = false;
    public AllGridBlockAffix()
    {
    }

    protected List<MaskGrid> blockList;
    public override void SetOwner(Actor actor)
    {
        isClearByLevel = true;
        base.SetOwner(actor);
        Resume();
    }

    protected void BlockGrids()
    {
        isEnable = true;
        blockList = GridWork.GetAllUnblockMaskGrids();
        for(int i=0;i< blockList.Count;i++)
        {
            MaskGrid grid = blockList[i];
            if (grid != null)
            {
                grid.SwitchState(GridState.eBlock);
            }
        }
    }

    protected void UnblockGrids()
    {
        isEnable = false;
        // Walks the list that BlockGrids captured, so BlockGrids must have run before this.
        for (int i = 0; i < blockList.Count; i++)
        {
            MaskGrid grid = blockList[i];
            if (grid != null)
            {
                grid.RestoreState();
            }
        }
    }

    public override void Resume()
    {
        base.Resume();
        BlockGrids();
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();
        UnblockGrids();
        isUsed = false;
    }

    protected override void UnInit()
    {
        Suspend();
        base.UnInit();
    }
}
