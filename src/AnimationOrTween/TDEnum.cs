/// <summary>
/// Declares the game's fixed value sets for quest events with their conditions and results, scenes,
/// shops, skills, traps, treasure classes and UI options, plus tween settings inside
/// AnimationOrTween; none of it holds logic. Outside AnimationOrTween no member has an explicit
/// value, so each counts up from 0 in declaration order, and blank lines between groups don't break
/// the count. Most of these enums open with eUnknow at 0, which is what an unset field of that type
/// reads as. They close with eMax, whose value is one past the last real member. Inserting a member
/// anywhere but just before eMax renumbers every member after it.
/// </summary>
public enum QuestEventCondType
{
    eUnknow,

    eUseTent,
    eGodOfMagic,
    eKillMonster,
    eGodOfCombat,
    eHasOldDiary,
    eNecAppear,
    eArchlichAccept,
    eArchlichComplete,
    eHeroWitch,
    eHeroAdventurerOrVampire,
    eHeroAdventurer,
    eHeroVampire,
    eHasRuneStone,
    eKillOgre,
    eLearnedManySkill,
    eKillAllMonsterTask,
    eKillAllMonsterInSubSceneTask,
    eIsLevelCleared,
    eIsSubSceneCleared,
    eIsDisplayByEnter,
    eSubTaskOfResetMan,
    eSubTaskOfDemonRage,
    eSubTaskOfHellKitchen,
    eSubTaskOfMagicAddict,
    eSubTaskOfEscapeFromCage,
    eHasDwarfRing,
    eHasDimDwarfRing,
    eHasPotionPage,
    eHasNecromancyPage,
    eHasAlchemistPage,
    eHasSpoolerPage,
    eHasHeadCup,
    eHasReliquary,
    eHasRelieveRelation,
    eHasCurse,
    eHasResetClue,
    eHasReestCluePlus,
    eHasChain,
    eHasPawPrintOfWolf,
    eHasEyeOfDead,
    eHasFlameFish,
    eUsedRedScroll,
    eUsedBlackScroll,
    eHasEntrustOfElf,
    eGodOfRock,
    eGodOfContract,
    eGodOfRevenge,
    eGodOfGoblin,
    eGodOfCure,
    eGodOfDesolation,
    eGodOfEvil,
    eIsSatiGod,
    eBetrayalGod_GT_1,
    eBetrayalGod_GT_2,
    eLvl_2_18,
    eLvl_2_10,
    eLvl_4_18,
    eLvl_9_16,
    eLvl_12_18,
    eLvl_2_16,
    eLvl_18_18,
    eLvl_10_18,
    eLvl_5_15,
    eLvl_5_18,
    eLvl_15_18,
    eLvl_2_12,
    eLvl_15_15,
    eLvl_12_12,
    eLvl_12_16,
    eLvl_19_19,
    eLvl_7_16,
    eLvl_3_12,
    eLvl_5_16,
    eLvl_7_18,
    eLvl_11_18,
    eNothingHappend_GT_20,
    eRuneStone_GT_1,
    eFindWitchBody_GT_3,
    eAdventurerHasKilledBoss,
    eWitchHasKilledBoss,
    eVampireHasKilldBoss,

    /// <summary>
    /// With 81 named conditions after eUnknow, eUseTent is 1, eVampireHasKilldBoss is 81 and eMax
    /// is 82.
    /// </summary>
    eMax,
};
public enum QuestEventResultType
{
    eUnknow,

    eCurseOfHp,
    eCurseOfHpByRate,
    eCurseOfMp,
    eCurseOfStrength,
    eCurseOfDex,
    eCurseOfIntelligence,
    eCurseOfStamina,
    eCurseOfAllAttr,
    eCurseOfLucky,
    eCurseOfDied,
    eCurseOfAtk,
    eCurseOfSoul,

    /// <summary>
    /// Numbering runs straight through the curse group, eCurseOfHp 1 to eCurseOfSoul 12, so
    /// eBlessOfHp is 13.
    /// </summary>
    eBlessOfHp,
    eBlessOfMp,
    eBlessOfStrength,
    eBlessOfDex,
    eBlessOfIntelligence,
    eBlessOfStamina,
    eBlessOfAllAttr,
    eBlessOfLucky,
    eBlessOfExp,
    eBlessOfAtk,
    eBlessOfSoul,

    eRestoreHp,
    eRestoreAllHp,
    eLoseHp,
    eLoseAllHp,

    eRestoreMp,
    eRestoreAllMp,
    eLoseMp,
    eLoseAllMp,

    eRestoreSoul,
    eRestoreAllSoul,
    eLoseSoul,
    eLoseAllSoul,

    eRestoreArmor,
    eRestoreAllArmor,
    eLoseArmor,
    eLoseAllArmor,

    eGiveRadomEquip,
    eLoseRadomEquip,
    eGiveMagicEquip,
    eLoseMagicEquip,
    eGiveRareEquip,
    eLoseRareEquip,
    eGiveRareOrMagicEquip,
    eLoseAllEquip,

    eDebuffClear,

    eLearnRandomSkill,
    eLoseRandomSkill,
    eLoseAllSkill,

    eDeposit,

    eGiveCoin,
    eLoseCoin,
    eLoseCoinByRate,

    eGiveGoldRuneStone,
    eLoseGoldRuneStone,
    eGiveSilverRuneStone,
    eLoseSilverRuneStone,
    eGiveCopperRuneStone,
    eLoseCopperRuneStone,
    eGiveRandomRuneStone,
    eLoseRandomRuneStone,

    eGiveRandomProp,
    eLoseRandomProp,
    eLoseAllProp,

    eDmgMagicBuff,

    eGoNextLevel,

    eUpgrade,

    eBeAttackted,

    eMarkAllMonster,
    eMarkAllTrap,

    eSatiGod,
    eBetrayalGod,
    eBetrayalGodWithOutDebuff,

    eGiveRandomTattoo,
    eLoseRandomTattoo,

    eChangeCopperRuneStone,
    eChangeSilverRuneStone,
    eChangeGoldRuneStone,

    eLeaveSubScene,
    eNothingHappened,
    eBanRemoteAttack,
    ePlusForever,
    eGameOver,
    
    /// <summary>
    /// Counting every group above, eGameOver is 85 and eMax is 86.
    /// </summary>
    eMax,
};
public enum QuestEventType
{
    eUnknow,

    eSleepInTent,
    eKillInBattle,
    eOldDiary,
    eArchlich,
    /// <summary>
    /// eRandomEvent1 through eRandomEvent8 hold the consecutive values 5 to 12, so eRandomEventN is
    /// 4 + N.
    /// </summary>
    eRandomEvent1,
    eRandomEvent2,
    eRandomEvent3,
    eRandomEvent4,
    eRandomEvent5,
    eRandomEvent6,
    eRandomEvent7,
    eRandomEvent8,
    eArenaOnce,
    eArenaCommon,
    eDrawfPrince,
    eDrawfKing,
    eBrotherOfDrawfPrince,
    eDrawfQueen,
    eDrawfGirl,
    eMageLaboratory,
    eAlchemistGuild,
    eAlchemistLabortaroy,
    eSkullOfLich,
    eNecronomicon,
    ePhylacteryOfLich,
    eFrescoOfLastGenration,
    eInhibitionArea,
    eDragonboneAltar,
    eOgreChieftain,
    eMagicRAM,
    eRoomOfOrcs,
    eRoomOfOrcs2,
    eRoomOfOrcs3,
    eInDream,
    eInBloodBath,
    eOnTheRoadToRich,
    eTimeOfVengeance,
    eDestructionOfGods,
    eCallOfEvil,
    eSoulSanctuary,
    eSilenceIsgold,
    ePowerOfBelief,
    eResetMan1,
    eResetMan2,
    eResetMan3,
    eMinionOfDemonProtect,
    eMinionOfDemonRage1,
    eMinionOfDemonRage2,
    eMinionOfDemonPrediction,
    eHellKitchen1,
    eHellKitchen2,
    eSalvationBrotherhood,
    eEndlessJoy,
    eMagicAddict1,
    eMagicAddict2,
    eWonderingElf2,
    eDevilBlacksmith,
    eCinerator,
    eEscapeFromCage,
    eConfused,
    eAwaken,
    eOutcomeVampire,
    eBodyControl,
    eBurningScroll,
    eChoice,
    eOutComeOfAd,
    eChoiceOfFancyRealm,
    eOutcomeOfSo,
    eEnd,
    eTrueEnd,

    /// <summary>
    /// eTrueEnd is 70, so eMax is 71.
    /// </summary>
    eMax,
};
public enum RandomTaskType
{
    eUnknow,

    eSaveAll,
    eKillMonster,
    eBusinessMan,
    
    eMax,
};
public enum RuneStoneType
{
    eUnknow,

    eChip,
    eCopper,
    eSliver,
    eGold,
    
    /// <summary>
    /// eChip 1 through eGold 4 put eMax at 5.
    /// </summary>
    eMax,
};
public enum SceneGridsType
{
    eUnknow,

    eDefault,
    eR4C5,
    eR4C6,
    eR4C7,
    eR5C5,
    eR5C6,
    eR5C7,
    eR5C8,
    eR6C8,
    eR7C8,

    eMax,
};
public enum SceneMode
{
    eUnknow,

    eNormal,
    eNightmare,
    eHell,

    eMax,
};
public enum ScenePalaceType
{
    eUnknow,

    eKillPalace,
    eTransferPalace,
    ePowerPalace,
    eRevengePalace,
    eDestroyPalace,
    eRockPalace,
    eSpacePalace,

    eMax,
};
public enum SceneRandomItemType
{
    eUnknow,

    eBomb,
    eKillGodTeeth,
    ePerspectiveEye,

    eMax,
};
public enum SceneStarCondition
{
    /// <summary>
    /// This enum breaks the pattern: it has no eUnknow or eMax, so eUnGetable is the 0 default and
    /// eNone, at 7, is simply the last value rather than a count.
    /// </summary>
    eUnGetable,

    eReach,
    eKillAllMonsterBefore,
    eDoNotUseRelive,
    eKillAllMonsterAndDoNotUseProp,
    eKillAllMonsterAndDoNotUseRelive,
    eKillCurrentBoss,
    eNone,
};
public enum SceneStarSubType
{
    eUnknow,

    eTypeI,
    eTypeII,
    eTypeIII,
    eTypeIV,

    eMax,
};
public enum SceneStarType
{
    eUnknow,

    eGold,
    eSilver,
    eCopper,
    eFragment,

    eMax,
};
public enum SceneType
{
    eUnknow,

    eMain,
    eSubCommon,
    eSubArena,
    eSubCarnival,
    eTutorial,

    eMax,
};
public enum SecretMissionType
{
    eUnknow,

    eGluttony,
    eGreedy,
    eLazy,
    eEnvy,
    eArrogant,
    eLust,
    eAngry,

    eMax,
};
public enum ShopItemType
{
    eUnknow,

    eExpPotion,
    eCoinPotion,
    eMFPotion,
    eDefPotion,
    eAtkPotion,
    eRebirthPotion,
    eProp,

    /// <summary>
    /// The tier II and III potions come after eProp, so eExpPotionII is 8, not next to eExpPotion
    /// at 1; a tier can't be reached by adding an offset to its base potion. eAtkPotionIII ends at
    /// 15 and eMax is 16.
    /// </summary>
    eExpPotionII,
    eExpPotionIII,
    eCoinPotionII,
    eCoinPotionIII,
    eDefPotionII,
    eDefPotionIII,
    eAtkPotionII,
    eAtkPotionIII,


    eMax,
};
public enum ShopType
{
    eUnknow,

    ePropShop,
    eEquipShop,
    eRuneStoneFurnace,
    eEquipFurnace,
    eSkillShop,
    eSkillTradeNpc,

    eMax,
};
public enum ShowColorType
{
    eUnknow,

    eRed,
    eBlue,
    eGreen,
    eWhite,

    eMax
};
public enum ShowType
{
    eUnknow,

    eNormal,
    eFire,
    eFrost,
    eThunder,
    ePoison,
    eLife,

    eMax,
};
public enum SkillReleaseState
{
    /// <summary>
    /// With no eUnknow here, an unset SkillReleaseState reads as eIdle.
    /// </summary>
    eIdle,
    eWaitForSetTarget,
    eRelease,
};
public enum SkillType
{
    eUnknow,

    eStun,              //眩晕
    eFireBall,          //火球
    eBattleRoar,        //战吼
    eBleeding,          //割裂
    eSheep,             //变羊
    eMissile,           //导弹
    eMagicCall,         //召唤魔法
    eBleedingPlus,      //割裂（增强版）
    eCrush,             //碾碎
    eLifeGuard,         //保命
    eDmg2Hp,            //伤害吸血
    eUndead,            //不死
    eSuckAttack,        //潜能爆发
    eBloodSacrifice,    //血祭
    eFogField,          //雾域
    eHeal,              //治疗
    eDodgeInc,          //闪电疾影
    eBlock,             //格挡
    eBounce,            //反射盾

    /// <summary>
    /// eStun through eBounce take 1 to 19, leaving eMax at 20.
    /// </summary>
    eMax,
};
public enum SpecialSceneType
{
    eUnknow,

    eAcid,          //酸液
    /// <summary>
    /// This eBomb belongs to its own enum and is 2, while SceneRandomItemType.eBomb is 1, so a cast
    /// between the two types doesn't keep the meaning.
    /// </summary>
    eBomb,          //炸弹
    eWitch,         //巫师
    eTomb,          //陷阱
    eVenom,         //剧毒
    eDisappearing,  //消失

    eMax,
};
public enum SubSceneType
{
    eUnknow,

    /// <summary>
    /// Numbers here don't line up with SceneType: SceneType.eSubArena is 3 but eArena is 2, so
    /// converting one to the other needs an explicit mapping.
    /// </summary>
    eCommon,
    eArena,
    eCarnival,
    eTurnOver,
    eMax,
};
public enum TcItemType
{
    eUnknow,

    eSubTc,
    eEquip,
    eGold,
    
    eMax,
};
public enum TempleType
{
    eUnknow,

    eLife,
    eMana,
    eRune,
    eMoney,
    eResist,

    eMax,
};
public enum TerrainType
{
    eUnknow,

    eChasm,
    eColumn,

    eMax,
};
public enum ToolTipAlignType
{
    eUnknow,

    eTop,
    eBottom,
    eLeft,
    eRight,
    eCenter,

    eMax,
};
public enum TrapType
{
    eUnknow,
    /// <summary>
    /// eSpikeTrap is 1 and eBombTrap 5, making eMax 6.
    /// </summary>
    eSpikeTrap, // 尖刺
    eAcidTrap,  // 酸液
    eGhostTrap, // 幽魂
    eVenomTrap, // 剧毒
    eBombTrap,  // 炸弹

    eMax,
}
public enum TreasureClassType
{
    eUnknow,

    eTc1,
    eTc2,
    eTc3,
    eTc4,
    eTc5,

    eMax,
};
public enum UILocalizationType
{
    /// <summary>
    /// eChinese is 0, so an unset value selects it.
    /// </summary>
    eChinese,
    eEnglish,
};
public enum UIScrollViewButtonType
{
    eUp,
    eDown,
    eLeft,
    eRight,
};
public enum ValueProgression
{
    /// <summary>
    /// No e prefix and no sentinels; Constant at 0 is the default.
    /// </summary>
    Constant,
    Random,
    Eased,
};
public enum WeaponByHand
{
    eUnknow,

    eOneHanded,
    eTwoHanded,

    eMax,
};
/// <summary>
/// Direction to use -- forward, reverse, or based on a boolean.
/// </summary>
namespace AnimationOrTween
{

    public enum Direction
    {
        /// <summary>
        /// Reverse and Forward are -1 and +1, so the sign of the value gives the direction, and
        /// Toggle sits at 0 between them.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    /// <summary>
    /// What to do when the animation activates.
    /// </summary>

    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
    }

    /// <summary>
    /// What to do with the widget(s) when the animation is done.
    /// </summary>

    public enum DisableCondition
    {
        /// <summary>
        /// These values mirror Direction numerically: -1 pairs with Reverse, 1 with Forward, 0 with
        /// neither.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    /// <summary>
    /// What triggers this tween.
    /// </summary>

    public enum Trigger
    {
        /// <summary>
        /// Every value is explicit, so reordering these lines keeps the numbers; a new trigger
        /// needs its own unused number, the next being 14.
        /// </summary>
        OnClick = 0,
        OnHover = 1,
        OnPress = 2,
        OnHoverTrue = 3,
        OnHoverFalse = 4,
        OnPressTrue = 5,
        OnPressFalse = 6,
        OnActivate = 7,
        OnActivateTrue = 8,
        OnActivateFalse = 9,
        OnDoubleClick = 10,
        OnSelect = 11,
        OnSelectTrue = 12,
        OnSelectFalse = 13,
    }
}
public enum TextDisplayAxis
{
    /// <summary>
    /// HORIZONTAL is 0 and is the default.
    /// </summary>
    HORIZONTAL,
    VERTICAL
}
