/*
 * Temple that, by rune tier, gives the hero a CoinBonusAffix of 0.15, 0.1 or 0.05 with
 * IsMaxValScale set. The affix is owned by and targeted at the hero and is not kept in any field.
 */
using UnityEngine;

/// <summary>
/// 富豪之殿
/// </summary>
public class WealthTempleAuxiliary : TempleAuxiliaryBase
{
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
		base.GoldEffect ();
		SetEffect (0.15f);
	}

	protected override void SilverEffect ()
	{
		base.SilverEffect ();
		SetEffect (0.1f);
	}

	protected override void CopperEffect ()
	{
		base.CopperEffect ();
		SetEffect (0.05f);
	}

	protected void SetEffect (float val)
	{
		AffixBaseAttribute attr = new AffixBaseAttribute ();
		attr.minVal = attr.maxVal = val;
		CoinBonusAffix skill = new CoinBonusAffix ();
		skill.IsMaxValScale = true;
		skill.SetAffixAttr (attr);
		skill.SetOwner (Hero.GetInstance());
		skill.SetTarget (Hero.GetInstance());
	}
}
