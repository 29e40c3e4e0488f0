/// <summary>
/// Maps each of nine GodDebuffType values, Rock through Evil, to a newly created group-named debuff
/// affix, and returns null for any other value. GodOutDebuffAffixFactory takes the same enum and
/// values but builds the matching DebuffOutAffix class instead, so choosing a factory chooses the
/// variant.
/// </summary>
internal class GodDebuffAffixFactory
{
	public static AffixSkillBase GenerateByType(GodDebuffType type)
	{
		AffixSkillBase result = null;
		switch (type)
		{
		case GodDebuffType.eDebuffOfRock:
			result = new RockDebuffAffix();
			break;
		case GodDebuffType.eDebuffOfContract:
			result = new ContractDebuffAffix();
			break;
		case GodDebuffType.eDebuffOfRevenge:
			result = new RevengeDebuffAffix();
			break;
		case GodDebuffType.eDebuffOfMagic:
			result = new MagicDebuffAffix();
			break;
		case GodDebuffType.eDebuffOfGoblin:
			result = new GoblinDebuffAffix();
			break;
		case GodDebuffType.eDebuffOfCure:
			result = new CureDebuffAffix();
			break;
		case GodDebuffType.eDebuffOfCombat:
			result = new CombateDebuffAffix();
			break;
		case GodDebuffType.eDebuffOfDesolation:
			result = new DesolationDebuffAffix();
			break;
		case GodDebuffType.eDebuffOfEvil:
			result = new EvilDebuffAffix();
			break;
		}
		return result;
	}
}
