/*
 * NPC grid item. A left click calls BetrayalByNoDebuff on the current god, if one is set. A right
 * click shows a localized tooltip with the NPC's sprite.
 */
using UnityEngine;

/// <summary>
/// 叛变功能
/// </summary>
public class CleanerNpc : GridBase
{
	public UISprite sprite;

	public override
	void OnLeftClick ()
	{
		if (GodAttribute.curGod != null) {
			GodAttribute.curGod.BetrayalByNoDebuff ();
		}
	}

	public override
	void OnRightClick ()
	{
		CommonTooltip.Instance.ShowBattleItem (true, Localization.Get ("bt_npc_cleanner"), Localization.Get ("bt_npc_cleanner_detail"), sprite.atlas, sprite.spriteName, null, null, false);
	}

	protected override
	void Start ()
	{
		base.Start ();
		UpdateGrids (false, false, false);
	}
}
