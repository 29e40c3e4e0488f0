/*
 * A grid-targeted prop that shows monsters on the cached monster mask grids and places a mark on
 * the chosen grid. The mark is a new GameObject under battleLayer1 with a GridBase at the target's
 * matrix position, which is removed from the usable grid list and marked as occupied. The object
 * is given a sprite from the current prop's shade image and a totem light effect as a child.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonsterMarkSkill : PropSkillBase
{
    public MonsterMarkSkill() : base()
    {
        isTargetGrid = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (gridTarget != null)
        {
            HelpBehavior.GetInstance().ShowMonsters(GridWork.GetCatcheMaskGrids(MaskGridBindType.eMonster));

            GameObject sprite = new GameObject("monster_mark");
            sprite.transform.parent = GameData.GetSceneElement("battleLayer1").transform;
            GridBase grid = sprite.AddComponent<GridBase>();
            grid.MatrixPos = gridTarget.MatrixPos;
            grid.FitPosition();
            // Removing the position from usableGridList and occupying the grid keep this cell out
            // of the free positions.
            GameData.usableGridList.Remove(grid.MatrixPos);
            grid.SetOccupancyGrid();

            UISprite mark = sprite.AddComponent<UISprite>();
            mark.atlas = PropUI.GetCurrentProp().sprite.atlas;
            mark.spriteName = PropUI.GetCurrentProp().propAttr.spriteNameShade;
            // A depth of 10 draws the mark above widgets of lower depth in the same panel.
            mark.depth = 10;
            mark.MakePixelPerfect();

            Object obj = Resources.Load(GameData.GetEffectStr("totem_light"));
            GameObject tmp = Object.Instantiate(obj) as GameObject;
            tmp.transform.parent = sprite.transform;
            // Setting the parent keeps the world transform, so the local position and scale are
            // set afterwards to place the light 7 units up at unit scale.
            tmp.transform.localPosition = new Vector3(0, 7, 0);
            tmp.transform.localScale = Vector3.one;
        }
        return true;
    }
}
