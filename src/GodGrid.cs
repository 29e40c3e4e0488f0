/*
 * God token on the grid. A left click, while unused and holding a god, opens the god box with the
 * god's detail. OnGodBoxSelect then gives the god to the hero, shows a toast that depends on
 * whether a god was already held, and marks the token used with a lit sprite.
 */
using UnityEngine;


/// <summary>
/// 任命信物组成和神象静面图一样
/// </summary>
public class GodGrid : GridBase
{
	public UIAtlas godAtlas;
	public GodAttribute god;
	private bool used = false;

	public UISprite sprite;

	protected override void Start ()
	{
		base.Start ();
		UpdateGrids (false, false, false);
	}

	public override void OnLeftClick ()
	{
		if (!used && god != null) {
			var nameStr = god.name;
			// This reads buffList[0], so the god needs at least one buff. The text is wrapped in
			// an NGUI color tag.
			var detailStr = "[58371D]" + god.detail + "\n\n" + god.buffList [0].detail + "[-]";
			//与神象一样，可以预览背地里buff，但不会告知发生叛变
			CommonTooltip.Instance.ShowGodBox (true, godAtlas, god.spriteName, detailStr, 0, this);
		}
	}

	/// <summary>
	/// 选择是否接收物品后，物品即可被使用
	/// </summary>
	public void OnGodBoxSelect ()
	{
		Hero hero = Hero.GetInstance();
		// The check runs before AddGodAttr, so curGod is still the previous god. With no previous
		// god the believe toast is shown. Otherwise the give-up toast names the old god and a
		// thunder sound plays.
		if (GodAttribute.curGod == null) {
			CommonTooltip.Instance.ShowToast (string.Format (Localization.Get ("at_have_believe_god"), god.name, god.ringName), 3f);
		} else {
			CommonTooltip.Instance.ShowToast (string.Format (Localization.Get ("at_have_give_up_god"), GodAttribute.curGod.name), 3f);
			Singleton2Mono<AudioManager>.instance.PlayThunder ();
		}
		hero.AddGodAttr (god, true);
		used = true;

		sprite.spriteName = "god_mini_light";
	}

	public override
	void OnRightClick ()
	{
		CommonTooltip.Instance.ShowBattleItem (true, Localization.Get ("bt_god_stone"), Localization.Get ("bt_god_stone_detail"), sprite.atlas, sprite.spriteName, null, null, false);
	}

}
