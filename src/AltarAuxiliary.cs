/*
 * Temple whose rune tier sets a revive rate (1, 0.6 or 0.3) and stores the current task as the
 * revive level, both in static fields shared by every altar. Relive acts only while that level is
 * above zero: it revives the hero at the stored rate, starts a random dungeon at the stored level,
 * shows a toast and clears both fields, so each applied stone gives one revive.
 */
using UnityEngine;

public class AltarAuxiliary : TempleAuxiliaryBase
{
	protected static int reliveLevel = 0;
	protected static float reliveRate = 0f;
	protected override void Start ()
	{
		base.Start ();
	}

	public override void OnLeftClick ()
	{
		base.OnLeftClick ();
	}

	protected override void GoldEffect ()
	{
		reliveRate = 1;
		reliveLevel = GameData.GetCurrentTask();
	}

	protected override void SilverEffect ()
	{
		reliveRate = 0.6f;
		reliveLevel = GameData.GetCurrentTask();
	}

	protected override void CopperEffect ()
	{
		reliveRate = 0.3f;
		reliveLevel = GameData.GetCurrentTask();
	}

	/// <summary>
	/// 根据等级还原状态
	/// </summary>
	public static void Relive ()
	{
		if (reliveLevel > 0) {
			Hero.GetInstance().Revive (reliveRate);
			DiabloScene.StartRandomDungeon(reliveLevel);
			CommonTooltip.Instance.ShowToast ("at_relive_from_aux", 3f);
			reliveLevel = 0;
			reliveRate = 0;
		}
	}
}
