/*
 * Temple that, by rune tier, gives the hero an MFAffix of 60, 40 or 20 with IsMaxValScale set. The
 * affix is owned by and targeted at the hero and is not kept in any field.
 */
using UnityEngine;

/// <summary>
/// 皇者之殿
/// </summary>
public class LuckyTempleAuxiliary : TempleAuxiliaryBase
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
		SetEffect (60);
	}

	protected override void SilverEffect ()
	{
		base.SilverEffect ();
		SetEffect (40);
	}

	protected override void CopperEffect ()
	{
		base.CopperEffect ();
		SetEffect (20);
	}

	protected void SetEffect (float val)
	{
		AffixBaseAttribute attr = new AffixBaseAttribute ();
		attr.minVal = attr.maxVal = val;
		MFAffix skill = new MFAffix (true);
		skill.IsMaxValScale = true;
		skill.SetAffixAttr (attr);
		skill.SetOwner (Hero.GetInstance());
		skill.SetTarget (Hero.GetInstance());
	}
}
