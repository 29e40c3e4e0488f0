/// <summary>
/// Maps each monster affix type to a new affix; MonsterBase binds one to the monster for each
/// affix in its data. A type with no case gives null, so it has no effect.
/// </summary>
public class MonsterAffixFactory
{
	/// <summary>
	/// MonsterBase.InitAffix calls this once for each affix attribute. The object returned is still
	/// bare: InitAffix then gives it its attribute and owner, and makes the monster its target when
	/// isTargetSelf is set.
	/// </summary>
	public static AffixSkillBase GenerateByType(MonsterAffixType type)
	{
		// This stays null for any type without a case below, and InitAffix skips a null result. A
		// new MonsterAffixType value therefore does nothing until it gets a case here.
		AffixSkillBase result = null;
		switch (type)
		{
		case MonsterAffixType.eMagicResist:
			result = new ResistMAffix();
			break;
		case MonsterAffixType.eSpecialAttack:
			result = new SpecialAttackAffix();
			break;
		case MonsterAffixType.eRebirth:
			result = new RebirthAffix();
			break;
		case MonsterAffixType.eHurtAura:
			result = new HurtAuraAffix();
			break;
		// BounceAffix builds thorn armour, just as BounceExAffix builds eEliteBounceEx further
		// down.
		case MonsterAffixType.eThornArmor:
			result = new BounceAffix();
			break;
		case MonsterAffixType.eSuckBlood:
			result = new SuckBloodAffix();
			break;
		case MonsterAffixType.eMagicBurning:
			result = new MagicBuringAffix();
			break;
		case MonsterAffixType.eMagicBurningEx:
			result = new MagicBurningExAffix();
			break;
		case MonsterAffixType.eExplode:
			result = new ExplodeAffix();
			break;
		// Each lock type (bottle, skill, life restore, mana restore, bottle restore) gets its own
		// class.
		case MonsterAffixType.eMbLock:
			result = new MagicBottleLockAffix();
			break;
		case MonsterAffixType.eSkillLock:
			result = new SkillLockAffix();
			break;
		case MonsterAffixType.eExitGuard:
			result = new ExitGuardAffix();
			break;
		case MonsterAffixType.eHpRestoreLock:
			result = new HpRestoreLockAffix();
			break;
		case MonsterAffixType.eMpRestoreLock:
			result = new MpRestoreLockAffix();
			break;
		case MonsterAffixType.eMbRestoreLock:
			result = new MbRestoreLockAffix();
			break;
		case MonsterAffixType.eTakeAdvantage:
			result = new TakeAdvantageAffix();
			break;
		case MonsterAffixType.eHitRateDec:
			result = new HitRateDecAffix();
			break;
		case MonsterAffixType.eMgAura:
			result = new MgAuraAffix();
			break;
		case MonsterAffixType.eAtkAuraEx:
			result = new AtkAuraExAffix();
			break;
		case MonsterAffixType.eSkull:
			result = new SkullAffix();
			break;
		case MonsterAffixType.eDodgeRateInc:
			result = new DodgeRateIncAffix();
			break;
		case MonsterAffixType.ePhysicalImmune:
			result = new PhysicalImmuneAffix();
			break;
		case MonsterAffixType.eMagicalImmune:
			result = new MagicalImmuneAffix();
			break;
		case MonsterAffixType.eDeathLine:
			result = new DeathLineAffix();
			break;
		case MonsterAffixType.eDeathByGrid:
			result = new DeathByGridAffix();
			break;
		case MonsterAffixType.eResistSunder:
			result = new ResistSunderAffix();
			break;
		case MonsterAffixType.eMgSunder:
			result = new MgSunderAffix();
			break;
		// The eElite types start here. Rebirth, explode, suck blood, bounce and special attack map
		// to Ex classes that pair with plain cases above. Curer, cowardice, share life, resist
		// aura and life aura have classes of their own.
		case MonsterAffixType.eEliteCurer:
			result = new CurerAffix();
			break;
		case MonsterAffixType.eEliteCowardice:
			result = new CowardiceAffix();
			break;
		case MonsterAffixType.eEliteShareLife:
			result = new ShareHpAffix();
			break;
		case MonsterAffixType.eEliteResistAura:
			result = new ResistAuraAffix();
			break;
		case MonsterAffixType.eEliteRebirthEx:
			result = new RebirthExAffix();
			break;
		case MonsterAffixType.eEliteExplodeEx:
			result = new ExplodeExAffix();
			break;
		case MonsterAffixType.eEliteSuckBloodEx:
			result = new SuckBloodExAffix();
			break;
		case MonsterAffixType.eEliteBounceEx:
			result = new BounceExAffix();
			break;
		case MonsterAffixType.eEliteLifeAura:
			result = new LifeAuraAffix();
			break;
		case MonsterAffixType.eEliteSpecialAttackEx:
			result = new SpecialAttackExAffix();
			break;
		case MonsterAffixType.eEscape:
			result = new EscapeAffix();
			break;
		case MonsterAffixType.eCaller:
			result = new CallerAffix();
			break;
		case MonsterAffixType.eEtch:
			result = new EtchAffix();
			break;
		case MonsterAffixType.eWeaken:
			result = new WeakenAffix();
			break;
		case MonsterAffixType.eCurse:
			result = new CurseAffix();
			break;
		case MonsterAffixType.eDmgTransfer:
			result = new DmgTransferAffix();
			break;
		case MonsterAffixType.eFirstStrike:
			result = new FirstStrikeAffix();
			break;
		case MonsterAffixType.eDodgeDec:
			result = new DodgeDecAffix();
			break;
		// Explorer has no Affix suffix. Like every class here, it must be an AffixSkillBase for
		// the assignment to compile.
		case MonsterAffixType.eExplorer:
			result = new Explorer();
			break;
		case MonsterAffixType.eUnblock:
			result = new UnblockAffix();
			break;
		case MonsterAffixType.eNecromancer:
			result = new NecromancerAffix();
			break;
		// The OfBoss and OfNormal auras and eCureBoss are built by classes apart from the plain
		// eMgAura, eAtkAuraEx and eEliteCurer cases above.
		case MonsterAffixType.eAtkAuraOfBoss:
			result = new AtkAuraOfBossAffix();
			break;
		case MonsterAffixType.eMgAuraOfBoss:
			result = new MgAuraOfBossAffix();
			break;
		case MonsterAffixType.eCureBoss:
			result = new CurerBossAffix();
			break;
		case MonsterAffixType.eMgAuraOfNormal:
			result = new MgAuraOfNormalAffix();
			break;
		}
		// Each call returns a new object, so no two monsters share an affix instance or its state.
		return result;
	}
}
