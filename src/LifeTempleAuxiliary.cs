/*
 * Temple that, by rune tier, gives the hero an HpAffix of 30, 20 or 10 with IsMaxValScale set. The
 * affix is owned by and targeted at the hero and is not kept in any field.
 */
using UnityEngine;

/// <summary>
/// 生命之殿
/// </summary>
public class LifeTempleAuxiliary : TempleAuxiliaryBase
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
		SetEffect (30);
	}

	protected override void SilverEffect ()
	{
		base.SilverEffect ();
		SetEffect (20);
	}

	protected override void CopperEffect ()
	{
		base.CopperEffect ();
		SetEffect (10);
	}

	protected void SetEffect (float val)
	{
		AffixBaseAttribute attr = new AffixBaseAttribute ();
		attr.minVal = attr.maxVal = val;
		HpAffix skill = new HpAffix (true);
		skill.IsMaxValScale = true;
		skill.SetAffixAttr (attr);
		skill.SetOwner (Hero.GetInstance());
		skill.SetTarget (Hero.GetInstance());
	}
}
