/*
 * Temple whose rune tier picks a multiplier (1.5, 1 or 0.5) for a new thunder affix owned by the
 * hero, kept in rootSkill so that Stop can suspend it.
 */
using UnityEngine;

public class AtkRobot : TempleAuxiliaryBase
{
	protected GridRoundThunderAtkAffix rootSkill;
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
		SetEffect (1.5f);
	}

	protected override void SilverEffect ()
	{
		base.SilverEffect ();
		SetEffect (1);
	}

	protected override void CopperEffect ()
	{
		base.CopperEffect ();
		SetEffect (0.5f);
	}

	protected void SetEffect (float rate)
	{
		AffixBaseAttribute attr = new AffixBaseAttribute ();
		attr.minVal = attr.maxVal = rate;
		rootSkill = new GridRoundThunderAtkAffix ();
		rootSkill.SetAffixAttr (attr);
		rootSkill.SetOwner (Hero.GetInstance());
		rootSkill.SetTarget (null);
		// Each call replaces rootSkill with a fresh affix, and the base class's fxObj is switched
		// on as the visible sign.
		fxObj.SetActive (true);
	}

	public void Stop ()
	{
		rootSkill.Suspend ();
	}
}
