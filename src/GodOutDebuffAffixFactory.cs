/// <summary>
/// Parallels GodDebuffAffixFactory over the same nine GodDebuffType values but constructs the Out
/// variants, such as RockDebuffOutAffix for eDebuffOfRock. Each call allocates a new object, and
/// the class keeps no state of its own. Any value not listed yields null here, just as it does in
/// GodDebuffAffixFactory.
/// </summary>
internal class GodOutDebuffAffixFactory
{
	public static AffixSkillBase GenerateByType(GodDebuffType type)
	{
		AffixSkillBase result = null;
		switch (type)
		{
		case GodDebuffType.eDebuffOfRock:
			result = new RockDebuffOutAffix();
			break;
		case GodDebuffType.eDebuffOfContract:
			result = new ContractDebuffOutAffix();
			break;
		case GodDebuffType.eDebuffOfRevenge:
			result = new RevengeDebuffOutAffix();
			break;
		case GodDebuffType.eDebuffOfMagic:
			result = new MagicDebuffOutAffix();
			break;
		case GodDebuffType.eDebuffOfGoblin:
			result = new GoblinDebuffOutAffix();
			break;
		case GodDebuffType.eDebuffOfCure:
			result = new CureDebuffOutAffix();
			break;
		case GodDebuffType.eDebuffOfCombat:
			result = new CombateDebuffOutAffix();
			break;
		case GodDebuffType.eDebuffOfDesolation:
			result = new DesolationDebuffOutAffix();
			break;
		case GodDebuffType.eDebuffOfEvil:
			result = new EvilDebuffOutAffix();
			break;
		}
		return result;
	}
}
