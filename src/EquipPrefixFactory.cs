/// <summary>
/// Maps each equipment prefix type to a new affix.
/// </summary>
public class EquipPrefixFactory
{
	public static AffixSkillBase GenerateByType(EquipPrefixType type)
	{
		AffixSkillBase result = null;
		return result;
	}
}
