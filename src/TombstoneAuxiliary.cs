/*
 * Tombstone that picks a random sprite at Start and keeps its index, so tombSpriteBreakNames needs
 * an entry at every index of tombSpriteNames. On its single use, CommonUtils.IsHit(0.5) decides
 * between raising MagicBltUI's max level by 2 and calling CurseAffix.SetEffect(-2).
 */
using UnityEngine;

public class TombstoneAuxiliary : AuxiliaryBase
{
	
	public GameObject fxObj;
	public UISprite tombSprite;
	public string[] tombSpriteNames;
	public string[] tombSpriteBreakNames;
	private int index;
	protected override void Start ()
	{
		base.Start ();
		index = Random.Range (0, tombSpriteNames.Length);
		tombSprite.spriteName = tombSpriteNames [index];
	}

	public override void OnLeftClick ()
	{
		base.OnLeftClick ();
		if (!isUsed) {
			isUsed = true;
			if (CommonUtils.IsHit (0.5f)) {
				MagicBltUI.IncMaxLvl (2);
			} else {
				CurseAffix.SetEffect (-2);
			} 
			tombSprite.spriteName = tombSpriteBreakNames [index];
			tombSprite.color = Color.gray;
			DataStatistics.data.usedAuxiliaries++;
			fxObj.SetActive (true);
		}
	}
}
