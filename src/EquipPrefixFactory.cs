/// <summary>
/// Maps each equipment prefix type to a new affix; a type with no case gives null (no effect).
/// </summary>
public class EquipPrefixFactory
{
	public static AffixSkillBase GenerateByType(EquipPrefixType type)
	{
		AffixSkillBase result = null;
		switch (type)
		{
		case EquipPrefixType.eTurnOverDmg:
			result = new GridRoundThunderAtkAffix();
			break;
		case EquipPrefixType.ePoisonM:
			result = new ElementalPoisonAffix();
			break;
		case EquipPrefixType.eRestoreHpByKill:
			result = new HpRestoreByKillAffix();
			break;
		case EquipPrefixType.eBrambles:
			result = new BounceAffix();
			break;
		case EquipPrefixType.eRestoreHpByRound:
			result = new HpRestoreAffix();
			break;
		case EquipPrefixType.eRestoreHpByGrid:
			result = new GridRoundHRateAffix();
			break;
		}
		return result;
	}
}
