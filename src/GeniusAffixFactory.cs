/// <summary>
/// Turns a GeniusAffixType into a newly constructed affix, so each call returns a separate
/// AffixSkillBase object and the class holds no state of its own. The switch covers twenty-one
/// values; any value not listed falls through and yields null, which callers must check before use.
/// Six affixes (CriticalAffix, AttackRateAffix, HpRateAffix, ResistAllAffix, MpAffix and MFAffix)
/// are built with a false constructor argument, the rest with none. eBloodVialRateInc yields
/// BloodVialRateIncAffix, whose SetEffect adds into a static total, the same total fed by that
/// affix when the god buff factory builds it.
/// </summary>
public class GeniusAffixFactory
{
	public static AffixSkillBase GenerateByType(GeniusAffixType type)
	{
		AffixSkillBase result = null;
		switch (type)
		{
		case GeniusAffixType.eCriticalInc:
			result = new CriticalAffix(false);
			break;
		case GeniusAffixType.eAtkInc:
			result = new AttackRateAffix(false);
			break;
		case GeniusAffixType.eCriticalCall:
			result = new CriticalCallAffix();
			break;
		case GeniusAffixType.eSecondAtk:
			result = new SecondAttackAffix();
			break;
		case GeniusAffixType.eArmorSunder:
			result = new ArmorSunderRateAffix();
			break;
		case GeniusAffixType.eMagicBottleInc:
			result = new MbBaseIncAffix();
			break;
		case GeniusAffixType.eDodgeInc:
			result = new DodgeIncExAffix();
			break;
		case GeniusAffixType.eHpRestoreByKill:
			result = new HpIncRateByKillAffix();
			break;
		case GeniusAffixType.eMpRestoreByMb:
			result = new MpRestoreByMbAffix();
			break;
		case GeniusAffixType.eHpMaxInc:
			result = new HpRateAffix(false);
			break;
		case GeniusAffixType.eHpRestoreEx:
			result = new HpRestoreExAffix();
			break;
		case GeniusAffixType.eMpRestoreBySkillUsed:
			result = new MpRestoreBySkillUsedAffix();
			break;
		case GeniusAffixType.eResistInc:
			result = new ResistAllAffix(false);
			break;
		case GeniusAffixType.eResistDecM:
			result = new ResistDecMAffix();
			break;
		case GeniusAffixType.eMpRestoreByBeAtk:
			result = new MpRestoreByBeAtkAffix();
			break;
		case GeniusAffixType.eHpRestoreBySkillUsed:
			result = new HpRestoreBySkillUsedAffix();
			break;
		case GeniusAffixType.eMpMaxInc:
			result = new MpAffix(false);
			break;
		case GeniusAffixType.eGoldInc:
			result = new GoldIncAffix();
			break;
		case GeniusAffixType.eMFInc:
			result = new MFAffix(false);
			break;
		case GeniusAffixType.eHpRestoreByGridTurnOver:
			result = new GridRoundHRateAffix();
			break;
		case GeniusAffixType.eBloodVialRateInc:
			result = new BloodVialRateIncAffix();
			break;
		}
		return result;
	}
}
