/*
 * Base for temple buffs. The constructor wraps the temple entry in a TempleSkillAttribute, and
 * Init applies SetEffect once. When the base step of AutoWork fails, DisableEffect undoes the
 * effect. The static factory picks the subclass by temple type.
 */
using UnityEngine;
public class TempleSkillBase : SkillBase
{
	public TempleType type;
	private TempleSkillBase() {
		
	}
	public TempleSkillBase(TempleAttribute attr):base() {
		isEffectFromAttr = true;
		IsNeedCalcHurt = false;
		this.type = attr.type;
		TempleSkillAttribute skillAttr = new TempleSkillAttribute(attr);
		SetSkillAttr(skillAttr);
	}
	protected override bool Init() 
	{
		if(!base.Init()) {
			return false;
		}
		// isEffectSetted keeps repeated Init calls from stacking the effect or counting it again.
		if(!isEffectSetted) {
			SetEffect();
			isEffectSetted = true;
			DataStatistics.data.usedAuxiliaries++;
		}
		return true;
	}
	public override bool AutoWork ()
	{
		if(!base.AutoWork()) {
			DisableEffect();
			return false;
		}
		return true;
	}
	public virtual void SetEffect() {
		
	}
	public virtual void DisableEffect() {
		
	}
	public static TempleSkillBase GenerateTempleSkillByAttrbute(TempleAttribute attr) {
		switch(attr.type) {
		case TempleType.eLife:		
			TempleSkillLife rootLife = new TempleSkillLife(attr);
			return rootLife;
		case TempleType.eMana:
			TempleSkillMagic rootMagic = new TempleSkillMagic(attr);
			return rootMagic;
		case TempleType.eRune:
			TempleSkillRune rootRune = new TempleSkillRune(attr);
			return rootRune;
		case TempleType.eMoney:
			TempleSkillMoney rootMoney = new TempleSkillMoney(attr);
			return rootMoney;
		case TempleType.eResist:
			TempleSkillResist rootResist = new TempleSkillResist(attr);
			return rootResist;
		}
		// Any other temple type, armor and combat included, yields null.
		return null;
	}
}
