/*
 * Temple that, by rune tier, gives the hero an MpAffix of 3, 2 or 1 with IsMaxValScale set. The
 * affix is owned by and targeted at the hero and is not kept in any field.
 */
using UnityEngine;

/// <summary>
/// 法师之殿
/// </summary>
public class ManaTempleAuxiliary : TempleAuxiliaryBase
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
		SetEffect (3);
	}

	protected override void SilverEffect ()
	{
		base.SilverEffect ();
		SetEffect (2);
	}

	protected override void CopperEffect ()
	{
		base.CopperEffect ();
		SetEffect (1);
	}

	protected void SetEffect (float val)
	{
		AffixBaseAttribute attr = new AffixBaseAttribute ();
		attr.minVal = attr.maxVal = val;
		MpAffix skill = new MpAffix (true);
		skill.IsMaxValScale = true;
		skill.SetAffixAttr (attr);
		skill.SetOwner (Hero.GetInstance());
		skill.SetTarget (Hero.GetInstance());
	}
}
