/// <summary>
/// Maps each equipment suffix type to a new affix; a type with no case gives null (no effect).
/// </summary>
public class EquipSuffixFactory
{
	public static AffixSkillBase GenerateByType(EquipSuffixType type)
	{
		// Each call builds a new affix, so no two items share one affix's state; any suffix type
		// not listed returns this null.
		AffixSkillBase result = null;
		switch (type)
		{
		case EquipSuffixType.eResistAll:
			result = new ResistAllAffix();
			break;
		case EquipSuffixType.eDodge:
			result = new DodgeIncExAffix();
			break;
		case EquipSuffixType.eHpMax:
			// HpAffix, CriticalAffix, AttackRateAffix and ExpAffix are built here with their
			// default autoRefresh of false.
			result = new HpAffix();
			break;
		case EquipSuffixType.eMpMax:
			result = new MpAffix();
			break;
		case EquipSuffixType.eExp:
			result = new ExpAffix();
			break;
		case EquipSuffixType.eMF:
			result = new MFAffix();
			break;
		case EquipSuffixType.eCoin:
			result = new GoldIncAffix();
			break;
		case EquipSuffixType.eCritical:
			result = new CriticalAffix();
			break;
		case EquipSuffixType.eAtkRate:
			result = new AttackRateAffix();
			break;
		case EquipSuffixType.eFireDmg:
			result = new ElementalFireAffix();
			break;
		case EquipSuffixType.eThunderDmg:
			result = new ElementalThunderAffix();
			break;
		case EquipSuffixType.eFrostDmg:
			result = new ElementalFrostAffix();
			break;
		// ArmorSunderRateAffix acts when the wearer is attacked, not through an attribute change.
		case EquipSuffixType.eArmorSunderRate:
			result = new ArmorSunderRateAffix();
			break;
		}
		return result;
	}
}
