/// <summary>
/// Maps each equipment suffix type to a new affix.
/// </summary>
public class EquipSuffixFactory
{
	public static AffixSkillBase GenerateByType(EquipSuffixType type)
	{
		AffixSkillBase result = null;
		return result;
	}
}
