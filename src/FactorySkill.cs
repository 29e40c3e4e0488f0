/*
 * Five stateless factories map a skill enum to a new skill object: EquipSkillFactory for equipment
 * manual skills, HeroPassiveSkillFactory for passive affixes, HeroSkillFactory for active hero
 * skills, MonsterSkillFactory for monster skills and PropSkillFactory for props. Each call builds
 * a fresh instance, so two skills made from the same value never share per-instance state. No
 * switch has a default branch: an enum value without a case leaves the local null, and that null
 * goes back to the caller, who must check it before using the skill.
 */
using UnityEngine;
//! equip manul skill class factory
public class EquipSkillFactory
{
    //! generate by skill type
    public static SkillBase GenerateByType(EquipManualSkillType type)
    {
        // Stays null for any EquipManualSkillType that has no case below.
        SkillBase skill = null;
        switch(type)
        {
        // Cases only construct the object. No target, owner or attribute is set here, so the skill
        // comes back unconfigured.
        case EquipManualSkillType.eDodge:
            skill = new EquipDodgeSkill();
            break;
        case EquipManualSkillType.eDefend:
            skill = new EquipDefendSkill();
            break;
        case EquipManualSkillType.eTreat:
            skill = new EquipTreatSkill();
            break;
        case EquipManualSkillType.eTreatPlus:
            skill = new EquipTreatPlusSkill();
            break;
        case EquipManualSkillType.eCurse:
            skill = new EquipCurseSkill();
            break;
        // The four elemental types share EquipElementalSkill and differ only in the MagicType
        // passed to its constructor. For example, eFrost gives an EquipElementalSkill built with
        // MagicType.eFrost.
        case EquipManualSkillType.eFire:
            skill = new EquipElementalSkill(MagicType.eFire);
            break;
        case EquipManualSkillType.eFrost:
            skill = new EquipElementalSkill(MagicType.eFrost);
            break;
        case EquipManualSkillType.eThunder:
            skill = new EquipElementalSkill(MagicType.eThunder);
            break;
        case EquipManualSkillType.ePoison:
            skill = new EquipElementalSkill(MagicType.ePoison);
            break;
        case EquipManualSkillType.eHit:
            skill = new EquipHitSkill();
            break;
        case EquipManualSkillType.eHpToMp:
            skill = new EquipHptoMpSkill();
            break;
        case EquipManualSkillType.eMpToHp:
            skill = new EquipMpToHpSkill();
            break;
        case EquipManualSkillType.eResistEnhance:
            skill = new EquipResistEnhanceSkill();
            break;
        case EquipManualSkillType.eSunderArmor:
            skill = new EquipSunderArmorSkill();
            break;
        case EquipManualSkillType.eDeadCall:
            skill = new EquipDeadCallSkill();
            break;
        }
        // Null here means the type is not mapped by this factory.
        return skill;
    }
}

//! hero passive skill class factory
public class HeroPassiveSkillFactory
{
    //! generate by affix skill type
    public static AffixSkillBase GenerateByType(PassiveSkillType type)
    {
        // Passive skills come back as AffixSkillBase rather than SkillBase. Unmapped
        // PassiveSkillType values give null.
        AffixSkillBase skill = null;
        switch (type)
        {
            case PassiveSkillType.eBloodEnhance:
                skill = new HeroBloodEnhanceSkill();
                break;
            case PassiveSkillType.eLifeRestore:
                skill = new HeroLifeRestoreSkill();
                break;
            // eLifeRestore and eLifeRestoreByRate build separate classes, and each class keeps its
            // own static kill count.
            case PassiveSkillType.eLifeRestoreByRate:
                skill = new HeroLifeRestoreByRateSkill();
                break;
            case PassiveSkillType.eManaRestore:
                skill = new HeroManaRestoreSkill();
                break;
            case PassiveSkillType.eTrapClean:
                skill = new HeroTrapCleanSkill();
                break;
            case PassiveSkillType.eTrapMark:
                skill = new HeroTrapMarkSkill();
                break;
            case PassiveSkillType.eWitchDmgEnhance:
                skill = new HeroWitchDmgEnhanceSkill();
                break;
        }
        // Null when the PassiveSkillType has no case above.
        return skill;
    }
}

//! hero skill class factory
public class HeroSkillFactory
{
    //! generate by skill type
    public static SkillBase GenerateByType(SkillType type)
    {
        // Null for any SkillType without a case, even if the value exists in the enum.
        SkillBase skill = null;
        switch (type)
        {
            case SkillType.eStun:
                skill = new HeroStunSkill();
                break;
            case SkillType.eFireBall:
                skill = new HeroFireBallSkill();
                break;
            case SkillType.eBattleRoar:
                skill = new HeroBattleRoarSkill();
                break;
            case SkillType.eBleeding:
                skill = new HeroBleedingSkill();
                break;
            case SkillType.eSheep:
                skill = new HeroSheepSkill();
                break;
            case SkillType.eMissile:
                skill = new HeroMissileSkill();
                break;
            case SkillType.eMagicCall:
                skill = new HeroMagicCallSkill();
                break;
            case SkillType.eBleedingPlus:
                skill = new HeroBleedingPlusSkill();
                break;
            case SkillType.eCrush:
                skill = new HeroCrushSkill();
                break;
            case SkillType.eLifeGuard:
                skill = new HeroLifeGuardSkill();
                break; 
            case SkillType.eDmg2Hp:
                skill = new HeroDmg2HpSkill();
                break;
            // eUndead produces a HeroFireRainSkill; the mapping follows this case, not matching
            // names.
            case SkillType.eUndead:
                skill = new HeroFireRainSkill();
                break;
            case SkillType.eSuckAttack:
                skill = new HeroSuckSkill();
                break;
            case SkillType.eBloodSacrifice:
                skill = new HeroBloodSacrificeSkill();
                break;
            case SkillType.eFogField:
                skill = new HeroFogFieldSkill();
                break;
            case SkillType.eHeal:
                skill = new HeroHealSkill();
                break;
            case SkillType.eDodgeInc:
                skill = new HeroDodgeSkill();
                break;
            // eBlock is the one hero case whose class name does not start with Hero.
            case SkillType.eBlock:
                skill = new BlockPhysicSkill();
                break;
            case SkillType.eBounce:
                skill = new HeroBounceSkill();
                break;
        }
        // Each call returns a new object, so a hero that needs the same skill twice gets two
        // independent instances.
        return skill;
    }
}

//! monster skill class factory
public class MonsterSkillFactory
{
    //! generate by type
    public static MonsterSkillBase GenerateByType(MonsterActiveSkillType type)
    {
        // Unmapped MonsterActiveSkillType values leave this null.
        MonsterSkillBase skill = null;
        switch (type)
        {
            case MonsterActiveSkillType.eReduceHp:
                skill = new MonsterHpDecSkill();
                break;
            case MonsterActiveSkillType.eReduceDef:
                skill = new MonsterArmorSunderSkill();
                break;
            case MonsterActiveSkillType.eReduceResist:
                skill = new MonsterResistSunderSkill();
                break;
            case MonsterActiveSkillType.eHurtEnhance:
                skill = new MonsterHurtEnhanceSkill();
                break;
            // The four ball types fall through to one case. They all get a
            // MonsterElemetalEnchantingSkill built with no arguments, so nothing in this
            // constructor call tells the object which element was requested.
            case MonsterActiveSkillType.eFireBall:
            case MonsterActiveSkillType.eThunderBall:
            case MonsterActiveSkillType.eIceBall:
            case MonsterActiveSkillType.ePoisonBall:
                skill = new MonsterElemetalEnchantingSkill();
                break;
            case MonsterActiveSkillType.eBleeding:
                skill = new MonsterBleedingSkill();
                break;
            case MonsterActiveSkillType.eBurning:
                skill = new MonsterBurningSkill();
                break;
            case MonsterActiveSkillType.ePoison:
                skill = new MonsterPoisonSkill();
                break;
            // eReduceHurt maps to MonsterMgSkill.
            case MonsterActiveSkillType.eReduceHurt:
                skill = new MonsterMgSkill();
                break;
            case MonsterActiveSkillType.eCurse:
                skill = new MonsterCurseSkill();
                break;
        }
        // Null when the monster skill type has no case above.
        return skill;
    }
}

//! prop skill factory
public class PropSkillFactory
{
    //! generate by type
    public static PropSkillBase GenerateByType(PropType type)
    {
        // Stays null for any PropType without a case.
        PropSkillBase skill = null;
        // The log runs before the switch, so every request is logged, including types that end up
        // unmapped and return null.
        Debug.Log("generate type =>" + type.ToString());
        switch (type)
        {
            case PropType.eFlyCutter:
                skill = new FlyCutterSkill();
                break;
            case PropType.eHammer:
                skill = new HammerSkill();
                break;
            case PropType.eExcalibur:
                skill = new ExcaliburSkill();
                break;
            case PropType.eHorrorHelmet:
                skill = new HorrorHelmetSkill();
                break;
            // Little and big blood bottles build the same BloodBottleSkill class, and both magic
            // bottles build MagicBottleSkill. The bottle size is therefore not passed into the
            // skill by this factory.
            case PropType.eLittleBloodBottle:
                skill = new BloodBottleSkill();
                break;
            case PropType.eBigBloodBottle:
                skill = new BloodBottleSkill();
                break;
            case PropType.eLittleMagicBottle:
                skill = new MagicBottleSkill();
                break;
            case PropType.eBigMagicBottle:
                skill = new MagicBottleSkill();
                break;
            case PropType.eDrill:
                skill = new DrillSkill();
                break;
            case PropType.ePortalEye:
                skill = new PortalEyeSkill();
                break;
            case PropType.eSleep:
                skill = new SleepExSkill();
                break;
            case PropType.ePirateMachete:
                skill = new PirateMacheteSkill();
                break;
            case PropType.eIceCrystal:
                skill = new IceCrystalSkill();
                break;
            case PropType.ePetrochemical:
                skill = new PetrochemicalSkill();
                break;
            case PropType.eSuckStone:
                skill = new SuckStoneSkill();
                break;
            case PropType.eExchangeHpRate:
                skill = new ExchangeHpRateSkill();
                break;
            case PropType.eCross:
                skill = new CrossSkill();
                break;
            case PropType.eTransfer:
                skill = new TransferSkill();
                break;
            // eTransfer and eTransferEx build two distinct classes.
            case PropType.eTransferEx:
                skill = new TransferExSkill();
                break;
            case PropType.eCriticalCall:
                skill = new CriticalCallSkill();
                break;
            case PropType.eHitCall:
                skill = new HitCallSkill();
                break;
            case PropType.eTrapMark:
                skill = new TrapMarkSkill();
                break;
            case PropType.eMonsterMark:
                skill = new MonsterMarkSkill();
                break;
            case PropType.eUnblock:
                skill = new UnblockSkill();
                break;
            case PropType.eInjection:
                skill = new InjectionSkill();
                break;
            case PropType.eHolyWater:
                skill = new HolyWaterSkill();
                break;
            case PropType.eSoulHarvest:
                skill = new SoulHarvestSkill();
                break;
            // eTrapClean here builds the prop TrapCleanSkill, whose static CleanTraps is also
            // called by the passive HeroTrapCleanSkill.
            case PropType.eTrapClean:
                skill = new TrapCleanSkill();
                break;
        }
        // Null when the PropType has no case above.
        return skill;
    }
}
