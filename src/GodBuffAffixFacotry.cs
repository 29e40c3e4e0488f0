/// <summary>
/// Maps each god blessing type to an effect. Each god has a base entry plus I, II and III entries,
/// and several of those reuse the same effect classes as the talent factory.
/// </summary>
internal class GodBuffAffixFacotry
{
	public static AffixSkillBase GenerateByType(GodBuffType type)
	{
		// Null is returned for any blessing type that has no case here, so a new enum value yields
		// no effect until a case is added.
		AffixSkillBase result = null;
		switch (type)
		{
		case GodBuffType.eBuffOfRock:
			// The unnumbered entry for each god builds that god's own buff class; the numbered
			// entries build shared effects.
			result = new RockBuffAffix();
			break;
		case GodBuffType.eBuffOfRockI:
			result = new ResistAllAffix(false);
			break;
		case GodBuffType.eBuffOfRockII:
			result = new HpRateAffix(false);
			break;
		case GodBuffType.eBuffOfRockIII:
			result = new CriticalCallAffix();
			break;
		case GodBuffType.eBuffOfContract:
			result = new ContractBuffAffix();
			break;
		case GodBuffType.eBuffOfContractI:
			result = new HpRestoreAffix();
			break;
		case GodBuffType.eBuffOfContractII:
			result = new PoisonDecAffix();
			break;
		case GodBuffType.eBuffOfContractIII:
			result = new SecondAttackAffix();
			break;
		case GodBuffType.eBuffOfRevenge:
			result = new RevengeBuffAffix();
			break;
		case GodBuffType.eBuffOfRevengeI:
			result = new CriticalAffix(false);
			break;
		case GodBuffType.eBuffOfRevengeII:
			result = new MbBaseIncAffix();
			break;
		case GodBuffType.eBuffOfRevengeIII:
			result = new DodgeIncExAffix();
			break;
		case GodBuffType.eBuffOfMagic:
			result = new MagicBuffAffix();
			break;
		case GodBuffType.eBuffOfMagicI:
			result = new MpRestoreByBeAtkAffix();
			break;
		case GodBuffType.eBuffOfMagicII:
			result = new MpRestoreBySkillUsedAffix();
			break;
		case GodBuffType.eBuffOfMagicIII:
			result = new GridRoundMpAffix();
			break;
		case GodBuffType.eBuffOfGoblin:
			result = new GoblinBuffAffix();
			break;
		case GodBuffType.eBuffOfGoblinI:
			result = new MFAffix(false);
			break;
		case GodBuffType.eBuffOfGoblinII:
			result = new CoinIncByKillAffix();
			break;
		case GodBuffType.eBuffOfGoblinIII:
			result = new LevelIncAffix();
			break;
		case GodBuffType.eBuffOfCure:
			result = new CureBuffAffix();
			break;
		case GodBuffType.eBuffOfCureI:
			result = new SoulHpAffix();
			break;
		case GodBuffType.eBuffOfCureII:
			result = new CurseImmuneAffix();
			break;
		case GodBuffType.eBuffOfCureIII:
			result = new Rebirth2Affix();
			break;
		case GodBuffType.eBuffOfCombat:
			result = new CombateBuffAffix();
			break;
		case GodBuffType.eBuffOfCombatI:
			result = new HpRestoreByKillAffix();
			break;
		case GodBuffType.eBuffOfCombatII:
			result = new WeakenImmuneAffix();
			break;
		case GodBuffType.eBuffOfCombatIII:
			result = new HpRestoreExAffix();
			break;
		case GodBuffType.eBuffOfDesolation:
			result = new DesolationBuffAffix();
			break;
		case GodBuffType.eBuffOfDesolationI:
			result = new ExpAffix(false);
			break;
		case GodBuffType.eBuffOfDesolationII:
			result = new GridRoundArmorAffix();
			break;
		case GodBuffType.eBuffOfDesolationIII:
			result = new MagicBltAffix();
			break;
		case GodBuffType.eBuffOfEvil:
			result = new EvilBuffAffix();
			break;
		case GodBuffType.eBuffOfEvilI:
			result = new BloodVialRateIncAffix();
			break;
		case GodBuffType.eBuffOfEvilII:
			// This entry builds a class whose name ends in Skill rather than Affix, but it is
			// still returned as an AffixSkillBase.
			result = new HeroBloodEnhanceSkill();
			break;
		case GodBuffType.eBuffOfEvilIII:
			result = new TrapMarkAffix();
			break;
		}
		return result;
	}
}
