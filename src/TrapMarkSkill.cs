/*
 * Reveals every cached trap and places a marker on the chosen grid: a sprite with the current
 * prop's shade image and a light effect, parented to battleLayer1.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrapMarkSkill : PropSkillBase
{
	public TrapMarkSkill():
		base()
	{
		isTargetGrid = true;
	}
	public override bool DoWork ()
	{
		base.DoWork ();
		if (gridTarget != null) {
			HelpBehavior.GetInstance().ShowTraps(GridWork.GetCatcheMaskGrids(MaskGridBindType.eTrap));
			GameObject markLayer = new GameObject("trap_mark");
			markLayer.transform.parent = GameData.GetSceneElement("battleLayer1").transform;
			GridBase grid = markLayer.AddComponent<GridBase>();
			grid.MatrixPos = gridTarget.MatrixPos;
			grid.FitPosition();
			// The marked grid leaves the usable list and is set as occupied, so the skills that
			// pick random grids from that list skip it.
			GameData.usableGridList.Remove(grid.MatrixPos);
			grid.SetOccupancyGrid();
			UISprite unblock = markLayer.AddComponent<UISprite>();
			unblock.atlas = PropUI.GetCurrentProp().sprite.atlas;
			unblock.spriteName = PropUI.GetCurrentProp().propAttr.spriteNameShade;
			unblock.depth = 10;
			unblock.MakePixelPerfect();
			GameObject prefabLight = Resources.Load(GameData.GetEffectStr("totem_light")) as GameObject;
			GameObject light = Object.Instantiate(prefabLight) as GameObject;
			light.transform.parent = markLayer.transform;
			light.transform.localPosition = Vector3.zero;
			light.transform.localScale = Vector3.one;
		}
		return true;
	}
}
