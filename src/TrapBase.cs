/*
 * Common base for traps: Start loads the trap's attributes from GameData.trapMap when type is not
 * zero, updates the grid and records the trap sprite for the hero's death. While the hero is alive
 * it also counts the trigger in the statistics. Subclasses call base.Start first and then apply
 * their own effect.
 */
using UnityEngine;

public class TrapBase : GridBase
{
    //陷阱类型
    public TrapType type;
    //陷阱图片
    public UISprite trapSprite;

    public static string GetTrapObjName(int row,int col)
    {
        // E.g. row 2, column 3 gives "trap_23".
        return "trap_" + row.ToString() + col.ToString();
    }

    //陷阱属性
    protected TrapAttribute trapAttr;

    protected override void Start()
    {
        base.Start();

        if (type != 0)
        {
            trapAttr = GameData.trapMap[type];
        }

        UpdateGrids(false, false, false);

        GameData.SetHeroDieOfTrap(trapSprite.atlas, trapSprite.spriteName);

        //玩家触发陷阱
        if (Hero.GetInstance().state != ActorState.eDied)
        {
            //统计
            DataStatistics.data.trapCounts++;
            // Each trap triggered lowers the trap score by twice the value from
            // GameData.GetCurrentTask().
            DataStatistics.data.trapScores += -2 * GameData.GetCurrentTask();
        }
    }

    public override void OnLeftClick()
    {
        
    }

    public override void OnRightClick()
    {
        // Shows the stored name and detail together with the trap's own sprite.
        CommonTooltip.Instance.ShowBattleItem(true, trapAttr.name, trapAttr.detail, trapSprite.atlas, trapSprite.spriteName, null, null, false);
    }
}
