/*
 * Blood stain grid item. A left click with a hero present frees its cell, hides the object and
 * puts the cell back on usableGridList. It also sends an HP-fly effect to the hero panel, or to a
 * monster if one has the HP-restore-lock affix. The static restoreBase and restoreRate are shared
 * by all stains: SetBaseVal and SetRateVal add to them, GetVal combines them, and Reset returns
 * them to 1 and 0.
 */
using UnityEngine;

/// <summary>
/// 血渍道具类
/// </summary>
public class BloodItem : GridBase
{
	/// <summary>
	/// 血渍对象的名字
	/// </summary>
	/// <returns>The blood object name.</returns>
	/// <param name="row">Row.</param>
	/// <param name="col">Col.</param>
	public static string GetBloodObjName (int row, int col)
	{
		return "blood_" + row + col;
	}
	
	public UISprite sprite;
	
	protected static int restoreBase = 1;
	protected static float restoreRate = 0.0f;
	
	protected override void Start ()
	{
		SkillFxManager.PlayBloodSmoke (transform.localPosition);
		UpdateGrids (false, false, false);
	}
	
	public override void OnLeftClick ()
	{
		Hero hero = Hero.GetInstance();
		if (hero != null) {
			ResetOccupancyGrid ();
			gameObject.SetActive (false);
			Monster mon = GameData.GetMonsterWithHpRestoreLockAffix ();
			if (null == mon) {
				SkillFxManager.PlayHpFly (transform.localPosition, new Vector3 (GameMacro.heroPanelX, GameMacro.heroPanelY, 0), true);
			} else {
				SkillFxManager.PlayHpFly (transform.localPosition, mon.transform.localPosition, false);
			}
			GameData.usableGridList.Add (matrixPos);
		}
	}
	
	public override void OnRightClick ()
	{
		CommonTooltip.Instance.ShowBattleItem (true, Localization.Get ("bt_blood"), Localization.Get ("bt_blood_detail"), sprite.atlas, sprite.spriteName, null, null, false);
	}

	public static BloodItem GetScriptComponent (GameObject actor)
	{
		return ObjectBase.GetScriptComponent (actor, "BloodItem") as BloodItem;
	}

	/// <summary>
	/// 与基础值相乘得到血液体力
	/// </summary>
	/// <value>The total val.</value>
	public static int GetVal (bool isPlus = true)
	{
		// The result is restoreBase times (1 + restoreRate), rounded up, or restoreBase alone when
		// isPlus is false. Example: base 3 and rate 0.5 give ceil(4.5) = 5.
		var rate = 1.0f;
		if (isPlus) {
			rate += restoreRate;
		} 
		return Mathf.CeilToInt (restoreBase * rate);
	}
	
	public static void SetBaseVal (int val)
	{
		// This adds to the base rather than replacing it, so repeated calls accumulate until
		// Reset.
		restoreBase += val;
	}
	
	public static void SetRateVal (float val)
	{
		restoreRate += val;
	}
	
	public static void Reset ()
	{
		restoreBase = 1;
		restoreRate = 0.0f;
	}
}
