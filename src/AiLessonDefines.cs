/// <summary>
/// 行动顺序类型
/// </summary>
public enum ActionSquence
{
    eUnknow = 0,
    eFirst = 1, // 先攻
    eLast = 2,  // 后攻
	/// <summary>
	/// eMax stays last in each enum so it equals the count of real entries and can size arrays or
	/// bound loops.
	/// </summary>
	eMax
}


/// <summary>
/// 消耗替代类型
/// </summary>
public enum AffixUsageType
{
    /// <summary>
    /// Orders when an affix fires within a turn; the numbers may be stored in data, so keep
    /// existing values unchanged.
    /// </summary>
    eUnknow = 0,
    eAttribute = 1,         // 属性类词缀
    eGridTurnOver = 2,      // 翻牌时触发
    eGridRound = 3,         // 翻牌结算阶段
    eRound = 4,             // 回合阶段触发
    eCombatBeforeAttack = 5,            // 攻击触发
    eCombatAttack = 6,
    eCombatBeforeBeAttack = 7,          // 被攻击触发
    eCombatBeAttack = 8,
    eDied = 9,              // 死亡
    eLevelLoad = 10,           // 场景加载
    eEquipReplace = 11,     // 游戏中替换装备
    /// <summary>
    /// eEvent is the latest entry; add new kinds before eMax so that eMax remains the count.
    /// </summary>
    eEvent=12,//事件触发技能
	eMax
}

/// <summary>
/// 角色行为状态
/// </summary>
public enum ActorBehaviorState
{
    /// <summary>
    /// Each entry flags one restriction on an actor; eUnknow at 0 means no restriction.
    /// </summary>
    eUnknow=0,

    eInActive, // 不能操作

    eCanNotHurt, //不能伤人

    eCanNotBeHurted, // 不能受伤

    eHpCanNotBeRestored, // 不能恢复生命

    eMpCanNotBeRestored, // 不能恢复魔法

    eBanAttack,//不能进行攻击

    eUnblock,//无视格挡

	eMax
}

/// <summary>
/// 角色Buff状态类型
/// </summary>
public enum ActorBuffState
{
    /// <summary>
    /// The order is implicit, so any entry inserted mid-list shifts the values of every later entry
    /// and of eMax.
    /// </summary>
    eUnknow = 0,
    eHpUp, //生命增加

    eMpUp, //魔力增加

    eStrUp, // 提升力量

    eStaUp, // 提高耐力

    eDexUp, // 提高敏捷

    eIntUp, // 提高智慧

    eAtkUp, // 攻击力提升

    eDefUp, // 防御力提升

    eMfUp, //魔法发现几率

    eCoinUp, //金币拾取

    eAllResistUp, // 提高所有抗性

    eFireResistUp, //提高火焰抗性

    eFrostResistUp, //冰冻抗性

    ePoisonResistUp, //中毒抗性

    eThunderResistUp, // 雷电抗性

    eMagicalImmune, // 免疫魔法破坏

    ePhysicalImmune, // 免疫物理

    ePoisonImmune, // 免疫中毒

    eBleedingImmune, // 免疫流血

    eBurningImmune, // 免疫灼烧

    eCurseImmune, // 免疫诅咒

    eWeakenImmune, // 免疫虚弱

    eEtchImmune, // 免疫侵蚀

    eAllImmune, // 免疫所有异常状态

    eHitCall, // 命中提升

    eCriticalCall, // 致命提升

    eBlockCall, // 格挡提升

    eBlockAll, // 必定格挡

    eBlockOnce, // 格挡一次

    eDodgeCall, // 闪避提升

    eTh2OhCall, // 双手武器德双手减双手增

    eEquipTaker, // 玩家专用类装备

    /// <summary>
    /// eUndeadEx, eUndeadOnce and eUndead are distinct states even though two share the same
    /// description.
    /// </summary>
    eUndeadEx, // 不死

    eUndeadOnce, // 一次不死

    eInvisible,// 不可见

    eArmorIgnorByWeapon, // 穿甲

    eEjection, // 弹跳

    eRestoreHpBySoul, // 吸血

    eDebuffAntiByProp, // 异常状态抗性

    eBattleRoar, // 战浩吼 

    eBleedingPlus, // 额外流血伤害

    eCrush, // 破碎伤害

    eLifeGuard, // 生命守护

    eUndead, // 不死

    eFogField, // 迷雾领域

    eDmg2Hp, // 伤害转生命

    eSacrifice, // 牺牲

    eWitchDmgEnhance, // 女巫祭祀伤害增强

    eReflect, // 反射伤害

    eSuckAttack, // 吸取攻击
	
	eMax


}

/// <summary>
/// 角色Debuff状态类型
/// </summary>
public enum ActorDebuffState
{
    /// <summary>
    /// Implicit values start at 1 after eUnknow; append new debuffs just before eMax to keep stored
    /// values stable.
    /// </summary>
    eUnknow = 0,
    eStun, //眩晕

    ePoison, // 中毒

    eBleed, // 流血

    eFrost, //冰冻 

    eSheep, //变羊

    eArmorSunder, //碎甲

    eResistSunder, // 破抗

    eHurtEnhance, // 受伤加深

    eArmorSunderCall, //碎甲提升

    eResistSunderCall, // 破抗提升

    eTakeAdvantage, //趁人之危

    eAtkDown, // 攻击力下降

    eSleep, // 睡眠

    ePetrochemical, // 石化

    eForceBeHurted, // 强制被攻击

    /// <summary>
    /// eHpDown has no description and is set apart from eAtkDown.
    /// </summary>
    eHpDown, 
		
    eSlience, // 沉默

    eEtch, // 侵蚀 

    eCurse, // 诅咒 

    eWeaken, // 虚弱
	
	eMax,

}

/// <summary>
/// 角色状态定义
/// </summary>
public enum ActorState
{
    eUnknow = 0,
    eAlive,//存活

    eDied,//死亡
	
	eMax
}

public enum AnimatePerOptions
{
	LETTER,
	WORD,
	LINE
}

/// <summary>
/// 动画时间类型
/// </summary>
public enum AnimationTime
{
	GAME_TIME,
	REAL_TIME
}

/// <summary>
/// 攻击类型
/// </summary>
public enum AttackMode
{
    eUnknow = 0,
    ePhysicalAttack,            // 物理类攻击
    eMagicAttack,               // 魔法类攻击
	eMax
}

/// <summary>
/// 攻击范围类型
/// </summary>
public enum AttackRange
{
    eUnknow = 0,
    eClose,   // 近程
    eRemote,  // 远程
	eMax
}

public enum AttrOperateAction
{
    /// <summary>
    /// Chooses whether an attribute read returns the base value, the enhancement only, or both
    /// together.
    /// </summary>
    eGetBase = 0,
    eGetEnhance = 1,
    eGetAll = 2
}


/// <summary>
/// 属性类型
/// </summary>
public enum AttrType
{
    eUnknow=0,

    eStrength=1, // 力量

    eStamina=2, // 耐力
     
    eIntelligence=3, // 智力

    eDex=4, // 敏捷

    /// <summary>
    /// eMax marks the end of the four core attributes, so its value 5 equals the count of values 0
    /// through 4.
    /// </summary>
    eMax  // 最大默认属性

}

/// <summary>
/// 祭坛神殿的类型
/// </summary>
public enum AuxiliaryType
{
    eUnknow = 0,
    eEtchCleaner,			// 净化者
    eArmorCleaner,			// 护卫
    eArmorMender,			// 修补者
    eTent, 					// 避难所
    eCurseCleaner, 			// 解咒人
    eAtkRobot,				// 迎战者
    eMonsterCleaner,		// 陷阱毁坏者
    eTombstone,				// 墓碑
    eBallista,				// 弩车
    eAltar,					// 祭坛
    eLifeTemple,			// 生命神殿
    eManaTemple,			// 魔力神殿
    eLukyTemple,			// 气运神殿
    eWealthTemple,			// 财富神殿
    eResistTemple,			// 抵抗神殿
	eMax
}

/// <summary>
/// Numbering here differs from AttrType: eDex is 3 in this enum but 4 in AttrType, so cast between
/// them only through an explicit mapping.
/// </summary>
public enum BackpackAttrType
{
    eUnknow = 0,
    eStrength = 1,
    eStamia = 2,
    eDex = 3,
    eIntelligence = 4,
    eResist = 5,
    eAttackOneHand = 6,
    eAttackTwoHand = 7,
    eArmor = 8,
    eDodge = 9,
    eBlock = 10,
    eCritical = 11,
    eHit = 12,
    eLuck = 13,
    eLv = 14,
    eNextLv = 15,
    eName = 16,
	eMax
}

public enum BackpackSlotType
{
    /// <summary>
    /// Only the first entry is numbered, so the rest follow as 1 and 2.
    /// </summary>
    BackpackSlotEquip = 0, //装备类型

    BackpackSlotRuneStone, // 符文类型

    BackpackSlotThingOther // 其他
}


/// <summary>
/// 背包类型
/// </summary>
public enum BackpackType
{
    eUnknow = 0,

    eBackpack = 1, // 背包

    eFurnaceRuneStone = 2, // 符文熔炉

    eFurnaceEquip = 3, // 装备熔炉

    eEquipShop, //装备商人

    ePropShop, //道具商人

    eTatoo, // 纹身者

    eSkillShop, //技能商人

	eMax
}

public enum BeAttackStatusType
{
    eUnknow =0,
    ePhysicalHit, // 物理命中
    eMagicalHit, // 魔法命中
    eArmor, // 穿甲
    eDodge, // 闪避
    eBlock, // 格挡
    eImmune, // 免疫
    eMax
}


/// <summary>
/// Starts at 0 without an eUnknow entry, unlike most enums in this file, so the default value means
/// eHp.
/// </summary>
public enum BonusType
{
    eHp=0,		// 生命
    eMp=1,    	// 魔力
    eCoin=2,	// 金贝
    eRuneStone=3, // 符文石
    eEquipShop=4, // 缺装备商店
    ePropShop=5,	// 缺道具
    eSkillShop=6	// 缺技能
      
}


public enum BtnOperateType
{
    eUnknow = 0,

    eAdd = 1, // 增

    eSub = 2, // 减

    eSave = 3, // 保存

    eReset = 4, // 重置

    eClose = 5, //关闭

	eMax
}

public enum BuffType
{
    eUnknow = 0,

    eBuff = 1, // Buff

    eDebuff = 2, // Debuff

    eMax
}

/// <summary>
/// 发布版本类型
/// </summary>
public enum BuildType
{
    /// <summary>
    /// Values are listed explicitly so stored or compared build numbers stay fixed.
    /// </summary>
    eDevelopment = 0,
    eIndiecade = 1,
    eTesting = 2,
    eSonkwo = 3,
    ePlayer = 4,
    eGameConnection = 5,
    eIGF = 6
}


/// <summary>
/// 自定义鼠标样式
/// </summary>
public enum CustomCursorType
{
    /// <summary>
    /// Starts at 0 with no unknown entry; the default value is eAttack.
    /// </summary>
    eAttack = 0,
    eAttacking = 1,
    eNormal = 2,
    eClick = 3,
    eHammer = 4,
    eTask = 5,
    eShop = 6,
    eMagicAttack = 7
}


/// <summary>
/// 分层评估器节点权重
/// </summary>
public enum DMSWeightType
{
    /// <summary>
    /// Weights for each evaluator node; the numbers run one through fourteen with no gaps before
    /// eMax.
    /// </summary>
    eUnknow = 0,
    eHpRate = 1,			// 角色当前生命比率
    eMagic = 2,				// 是否拥有魔法
    eMb = 3,				// 魔力瓶
    eProp = 4,				// 道具
    eEquip = 5, 			// 装备
    eFurnace = 6,			// 熔炉
    eBusinessman = 7, 		// 商人
    eTemple = 8,			// 神殿
    ePalace = 9,			// 祭坛           
    eRandomItem = 10,		// 随机道具
    eBlackRoom = 11,		// 流浪商人
    eGeneralMonster = 12,	// 常规怪物  
    eRemoteMonsterFix = 13,	// 远程怪物
    eEliteMonsterFix = 14,	// 精英怪物
    eMax
}


/// <summary>
/// 决策程度
/// </summary>
public enum DecideLevel
{
    eUnknow = 0,
    eLow = 1,// 小
    eMiddle = 2, // 中
    eHigh = 3, // 大
    eMax
}

public enum DoorType
{
    eUnknow = 0,
    eEntry = 1,
    eExit = 2,
    /// <summary>
    /// eMax is set explicitly to 3 here, and that matches the implicit count.
    /// </summary>
    eMax = 3
}

/// <summary>
/// 缓动方程类型
/// </summary>
public enum EasingEquation
{
    /// <summary>
    /// The easing curves come in groups of Out, In, InOut, OutIn per family, apart from Linear.
    /// </summary>
    Linear,
    QuadEaseOut,
    QuadEaseIn,
    QuadEaseInOut,
    QuadEaseOutIn,
    ExpoEaseOut,
    ExpoEaseIn,
    ExpoEaseInOut,
    ExpoEaseOutIn,
    CubicEaseOut,
    CubicEaseIn,
    CubicEaseInOut,
    CubicEaseOutIn,
    QuartEaseOut,
    QuartEaseIn,
    QuartEaseInOut,
    QuartEaseOutIn,
    QuintEaseOut,
    QuintEaseIn,
    QuintEaseInOut,
    QuintEaseOutIn,
    CircEaseOut,
    CircEaseIn,
    CircEaseInOut,
    CircEaseOutIn,
    SineEaseOut,
    SineEaseIn,
    SineEaseInOut,
    SineEaseOutIn,
    ElasticEaseOut,
    ElasticEaseIn,
    ElasticEaseInOut,
    ElasticEaseOutIn,
    BounceEaseOut,
    BounceEaseIn,
    BounceEaseInOut,
    BounceEaseOutIn,
    BackEaseOut,
    BackEaseIn,
    BackEaseInOut,
    BackEaseOutIn
}



/// <summary>
/// 等式方向
/// </summary>
public enum EquationSign
{
    /// <summary>
    /// Comparison direction used in conditions; there is no unknown value, so the default is
    /// eGreatThan.
    /// </summary>
    eGreatThan = 0, // 大于
    eLessThan = 1, // 小于
    eEqual = 2, //等于

}
/// <summary>
/// 自动技能类型
/// </summary> 
public enum EquipAutoSkillType
{
    eUnknow = 0,

    /// <summary>
    /// Comments give the effect: invisibility for two turns every five turns, and healing after
    /// mana is spent.
    /// </summary>
    eInvisible = 1,/*装备自动技能：装备后玩家每5回合使自身具有二回合的不可见状态*/

    eRestoreHp = 2 /*装备自动技能：消耗魔力后恢复自身生命力*/,		
	
	eMax
}

public enum EquipClassType  // 装备类种
{
    eUnknow = 0,

    eSwingClass = 1, //挥击类武器

    eJabClass = 2,//突刺类武器
   
    eRodClass = 3,//法杖类武器

    eGeneralRemoteClass = 4, //通用远程物理武器

    eDressedClass = 5,   //防具类

    eHelpHandClass = 6,   //副手物品类

    eDecorateClass = 7,  //饰品类

    eMax
}

public enum EquipLevelType
{
    /// <summary>
    /// eUnknow here means the equipment is disabled, not just unset.
    /// </summary>
    eUnknow = 0, //失效状态
    eNormal = 1, //白装
    eExceptional = 2, //魔法装
    eElite = 3, //稀有装
    eMax
}

/// <summary>
/// 手动技能类型
/// </summary>
public enum EquipManualSkillType
{
    eUnknow = 0,
    eHpToMp=1, //转换魔力技能

    eMpToHp=2, // 转换生命技能

    eDodge=3,// 必定闪避
     
    eDefend=4,// 必定格挡

    eTreat=5,// 治疗技能

    eTreatPlus=6,// 强力治疗技能

    eCurse=7,// 诅咒

    eDeadCall=8,// 死咒（转换血量）

    eFire=9,// 启动火焰焚烧装备附魔效果

    eThunder=10,// 启动雷电伤害装备附魔效果

    eFrost=11,// 启动冰霜伤害装备附魔效果

    ePoison=12,// 启动剧毒伤害装备附魔效果

    eHit=13,// 启动命中预定

    eResistEnhance=14, // 5回合提升抗性

    eSunderArmor=15 ,// 破甲

	eMax
}

public enum EquipPrefixType
{
    eUnknow =0,
     eTurnOverDmg=1,
     eStunM=2,
     ePoisonM=3,
     eFreezeM=4,
     eHitRate=5,
     eSputter=6,//溅射
     eRestoreHpByKill=7,//击杀恢复生命力
     eRestoreMpByKill=8,//击杀恢复魔力
     eRestoreHpByHit=9,//攻击时吸血
     eBrambles=10,//荆棘
     eStealHpByHit=11,//击中敌人时吸血
     eMultipleGrid=12,// 翻开指定位置相邻的所有格子
     eRestoreMpByLevel=13,// 每当人物升级时恢复魔力
     eRestoreHpByRound=14,// 每过一回合时恢复生命值
     eRestoreHpByGrid=15,// 每翻开一次格子时恢复生命值
     eRestoreHpByLevel=16,// 每当人物升级时恢复生命值
	  eMax
}

/// <summary>
/// EquipQuality and EquipLevelType both describe white, magic and rare items but use different
/// names; EquipQuality alone adds eUnique.
/// </summary>
public enum EquipQuality
{
    eUnknow = 0,

    eNormal = 1, //白装
    
    eMagic = 2, //魔法装
    
    eRare = 3, //稀有装

    eUnique = 4, // 独特装备

    eMax
}

public enum EquipSlot
{
    eUnknow = 0,
    eHead, // 头部 

    /// <summary>
    /// eHand is for gloves and eDualWield is for two-handed weapons, even though both are described
    /// as "both hands".
    /// </summary>
    eHand, // 双手 

    eChest, // 胸甲

    eRing, // 戒指

    eDualWield,//双手持武器
 
    eMainHand, //主手持武器

    eWaist, // 腰带

    eHelpHand, // 副手

    eRune, // 符文宝石

    eFeet, //靴子

    eNecklace, //项链

	eMax
}

public enum EquipSubType
{
    eUnknow = 0,

    eSword = 1,

    eBow = 2, //弓

    eCbow = 3, //弩

    eAxe = 4, //斧

    eMace = 5, //锤 

    eClaw = 6, //爪 

    eDag = 7, //匕首

    eRod = 8, //法杖

    eWand = 9, //魔杖

    eImplement = 10, // 神器
    
    eHelmet = 11 , // 头盔

    eCoat = 12, // 衣服

    eGlove = 13 , // 手套

    eShoe = 14, // 靴子

    eWaistBand = 15, // 腰带

    eShield = 16, // 盾 

    eRing = 17, // 戒指

    eNecklace = 18 , // 项链

    eAmulet = 19,// 护身符

	eMax
}

/// <summary>
/// 装备词缀类型
/// </summary>
public enum EquipSuffixType
{
    eUnknow = 0,
    eArmor = 1,
    eResistAll = 2,
    eDodge = 3,
    eBlock = 4,
    eDex = 5,
    eStamina = 6,
    eHpMax = 7,
    /// <summary>
    /// Both eHpMax and eMpMax, values 7 and 8, raise maximum life and maximum mana respectively.
    /// </summary>
    eMpMax = 8,//7~8最大生命，魔力
    eExp = 9, // 经验
    eMF = 10, // 魔法发现
    eCoin = 11,  // 金钱
    eStrength = 12,
    eIntelligence = 13,
    eFireDmg = 14,
    eCritical = 15,// 致命
    eAtkRate = 16, // 攻击速度
    eThunderDmg = 17, // 雷电伤害
    eFrostDmg = 18, // 冰霜伤害
    eArmorSunderRate = 19, // 碎甲命中  
    eArmorSunder = 20, // 碎甲
    eArmorRate = 21,
    eMg = 22, // 减魔力 
    eBleedM = 23, // 流血伤害 
    eAttackByMp = 24,
	eMax
}

/// <summary>
/// 装备类型
/// </summary>
public enum EquipType
{
    eUnknow = 0, // 无类型

    eOffensive = 1, // 进攻类

    eDefensive = 2, // 防守类

    eDecorative = 3,// 装饰类

    eHelpHandEquip = 4, // 副手类装备

    eMax
}

/// <summary>
/// 图像适应选项
/// </summary>
public enum FxAdjustType
{
    /// <summary>
    /// Whether an image adjustment is applied before or after the animation effect.
    /// </summary>
    Before, //动画效果之前
    After	// 动画效果之后
};


/// <summary>
/// 游戏模式
/// </summary>
public enum GameMode
{
    eUnknow = 0,
    eNormal = 1, // 普通模式
    eDownthrow = 2,// 抛弃模式
	eMax
}


/// <summary>
/// 天赋词缀类型
/// </summary>
public enum GeniusAffixType
{
    eUnknow = 0,
    /// <summary>
    /// Each affix's percentage is set by its own comment; eResistDecM and ePropExpert have none.
    /// </summary>
    eCriticalInc = 1,      //增加某技能组致命率1%
    eAtkInc = 2,           //增加某技能攻击力1%
    eArmorSunder = 3,      //被攻击时1%几率降低攻击者的护甲一级
    eSkillAtkInc = 4,      //增加某技能组攻击力1%
    eCriticalCall = 5,     //增加某技能组致命率1%
    eSecondAtk = 6,        //终结一个怪物后会再进攻一次
    eMagicBottleInc = 7,   //魔力瓶使用量增加20%
    eDodgeInc = 8,         //增加闪避率1%
    eHpRestoreByKill = 9,  //终结一个怪物后恢复1%的生命
    eMpRestoreByMb = 10,   //使用魔力瓶后恢复1%的魔力
    eHpMaxInc = 11,        //增加生命上限1%
    eHpRestoreEx = 12,     //恢复自身1%额外的生命
    eMpRestoreBySkillUsed = 13,   //使用一次药物技能后恢复1%的魔法
    eResistInc = 14,       //增加所有抗性1%
    eResistDecM = 15,
    eMpRestoreByBeAtk = 16,//被攻击时恢复1%的魔力
    eHpRestoreBySkillUsed = 17,//使用一个药物技能后恢复5%的生命
    eMpMaxInc = 18,        //增加魔力上限1%
    eGoldInc = 19,         //增加获得金币的数量5%
    eMFInc = 20,           //增加魔法发现1%
    eMpRestoreByTaskCompleted = 21,//完成一个任务后恢复1%的魔力
    eHpRestoreByTempleUsed = 22,//使用一个神殿后恢复1%的生命
    ePropExpert = 23,
    eHpRestoreByGridTurnOver = 24,//每翻开一个格子时恢复1%的生命
    eBloodVialRateInc = 25,//增加生命药水的恢复比率1%
	eMax
}

/// <summary>
/// 技能词缀细节项
/// </summary>
public enum GeniusSubType
{
    /// <summary>
    /// Six levels for each of the four talent groups in GeniusType order, so group g at level l
    /// equals (g-1)*6+l, for example survival level 2 = 1*6+2 = 8.
    /// </summary>
    eUnknow = 0,
    eAtkLvl_1 = 1,
    eAtkLvl_2 = 2,
    eAtkLvl_3 = 3,
    eAtkLvl_4 = 4,
    eAtkLvl_5 = 5,
    eAtkLvl_6 = 6,
    eSurLvl_1 = 7,
    eSurLvl_2 = 8,
    eSurLvl_3 = 9,
    eSurLvl_4 = 10,
    eSurLvl_5 = 11,
    eSurLvl_6 = 12,
    eMagLvl_1 = 13,
    eMagLvl_2 = 14,
    eMagLvl_3 = 15,
    eMagLvl_4 = 16,
    eMagLvl_5 = 17,
    eMagLvl_6 = 18,
    eAdvLvl_1 = 19,
    eAdvLvl_2 = 20,
    eAdvLvl_3 = 21,
    eAdvLvl_4 = 22,
    eAdvLvl_5 = 23,
    eAdvLvl_6 = 24,
	eMax
}

public enum GeniusType
{
    eUnknow = 0,
    eAttack = 1,      //攻击系
    eSurvival = 2,    //生存系
    eMagic = 3,       //魔法系
    eAdventure = 4,   //冒险系
	eMax
}

/// <summary>
/// 上古神Buff类型
/// </summary>
public enum GodBuffType
{
    /// <summary>
    /// eUnkonw, spelled this way, is used in all three god enums; refer to it exactly as written.
    /// </summary>
    eUnkonw = 0,

    eBuffOfRock, // 磐石的祝福
    eBuffOfRockI, // 磐石的祝福I
    eBuffOfRockII, // 磐石的祝福II
    eBuffOfRockIII, // 磐石的祝福III

    eBuffOfContract, // 契约的祝福 
    eBuffOfContractI,// 契约的祝福I
    eBuffOfContractII, // 契约的祝福II
    eBuffOfContractIII, // 契约的祝福III


    eBuffOfRevenge, // 复仇的祝福
    eBuffOfRevengeI, // 复仇的祝福I
    eBuffOfRevengeII, // 复仇的祝福II
    eBuffOfRevengeIII, // 复仇的祝福III

    eBuffOfMagic, // 魔法的祝福
    eBuffOfMagicI, // 魔法的祝福I
    eBuffOfMagicII, // 魔法的祝福II
    eBuffOfMagicIII, // 魔法的祝福III

    eBuffOfGoblin, // 食人怪的祝福
    eBuffOfGoblinI, // 食人怪的祝福I
    eBuffOfGoblinII, // 食人怪的祝福II
    eBuffOfGoblinIII,// 食人怪的祝福III

    eBuffOfCure,// 治愈的祝福
    eBuffOfCureI,// 治愈的祝福I
    eBuffOfCureII,// 治愈的祝福II
    eBuffOfCureIII,// 治愈的祝福III

    eBuffOfCombat, // 战斗的祝福
    eBuffOfCombatI, // 战斗的祝福I
    eBuffOfCombatII, // 战斗的祝福II
    eBuffOfCombatIII, // 战斗的祝福III

    eBuffOfDesolation, // 荒芜的祝福
    eBuffOfDesolationI, // 荒芜的祝福I
    eBuffOfDesolationII, // 荒芜的祝福II
    eBuffOfDesolationIII, // 荒芜的祝福III

    eBuffOfEvil, // 邪恶的祝福
    eBuffOfEvilI, // 邪恶的祝福I
    eBuffOfEvilII, // 邪恶的祝福II
    eBuffOfEvilIII, // 邪恶的祝福III
	eMax
}

/// <summary>
/// 上古神Debuff类型
/// </summary>
public enum GodDebuffType
{
    eUnkonw = 0,

    /// <summary>
    /// One curse per god, in the same order as GodType, so the values line up one to one.
    /// </summary>
    eDebuffOfRock, // 磐石的诅咒

    eDebuffOfContract, //契约的诅咒

    eDebuffOfRevenge, // 复仇的诅咒

    eDebuffOfMagic, // 法术的诅咒

    eDebuffOfGoblin, // 食人怪的诅咒

    eDebuffOfCure, // 治愈的诅咒 

    eDebuffOfCombat, // 战斗的诅咒

    eDebuffOfDesolation, // 荒芜的诅咒

    eDebuffOfEvil, // 邪恶的诅咒
	eMax
}

/// <summary>
/// 上古神类型
/// </summary>
public enum GodType
{
    eUnkonw = 0,

    eGodOfRock, // 磐石

    eGodOfContract, //契约

    eGodOfRevenge, // 复仇

    eGodOfMagic, // 法术

    eGodOfGoblin, // 食人怪

    eGodOfCure, // 治愈 

    eGodOfCombat, // 战斗

    eGodOfDesolation, // 荒芜

    eGodOfEvil, // 邪恶
	eMax
}

public enum GridOccupancyType
{
    /// <summary>
    /// Whether a grid cell is empty, can hold several objects, or holds one object on its own.
    /// </summary>
    eOccupancyNone=0,//无任何对象

    eOccupancyCoexist,//对象可并存

    eOccupancyAlone,//独享对象
}

/// <summary>
/// 格子状态
/// </summary>
public enum GridState
{
    /// <summary>
    /// eBlock means a boulder covers the cell, and eMask means the cell has not been uncovered.
    /// </summary>
    eUnknow = 0,
    eMask = 1,    // 被遮罩
    eBlock = 2, // 被大石头
    eUnblock = 3,
    eFree = 4,    // 自由格子
    eMax
}

public enum HeroDieType
{
    /// <summary>
    /// Records cause of hero death; starts at 0 with no unknown entry.
    /// </summary>
    eMonsterAttack = 0, //怪物攻击
    eTrap = 1,             //陷阱
    eDropMode = 2,     //跳楼模式
    eGod = 3,                //神明
    eEvent=4//事件死亡
}

/// <summary>
/// 角色类型
/// </summary>
public enum HeroType
{
    eUnknow = 0,
    eSoldier = 1,
    eBarbarian = 2,
    eMaster = 3,
    eArcher = 4,
    eRobbers = 5,
    eWitch = 6,
    eVampire = 7,
    eAdventurer = 8,
    /// <summary>
    /// eMax is fixed at 9, which equals the count of real entries in the enum.
    /// </summary>
    eMax = 9,
}

public enum HotKeyUI
{
    eUnknow = 0,

    eBag = 1, // 背包

    eGenius = 2, // 天赋

    eMenu = 3, // 主菜单
}



/// <summary>
/// 资料呈现方向
/// </summary>
public enum InfoShowDirection
{
    /// <summary>
    /// Starts at 0, so the default direction is eTop.
    /// </summary>
    eTop = 0,     // 顶部
    eTopLeft = 1,  // 顶部偏左
    eTopRight = 2 //顶部偏右
}

public enum InteractiveElementType
{
    eUnknow = 0,
    eHpRestore,//生命恢复
    eHpLose,//生命消耗
    eTerrain,//地形
    eAuxiliary,//辅助设施
    eMax
}


/// <summary>
/// 本地化语言类型
/// </summary>
public enum LocalizationType
{
    /// <summary>
    /// Localisation keys with implicit values after eLevel; inserting an entry renumbers every
    /// later key.
    /// </summary>
    eUnknow = 0,
    eLevel = 1,
    eStrength,
    eHP,
    eDex,
    eMP,
    eStamina,
    eDodge,
    eATK,
    eArmor,
    eIntelligence,
    eHit,
    eMF,
    eResist,
    eBlock,
    eCritical,
    eEquipNormal,
    eEquipMagic,
    eEquipRare,
    eEquipUnique,
    eTwoHand,
    eOneHand,
    eRequireStr,
    eAtkMode,
    eAtkPhysical,
    eAtkMagical,
    eEquipSword,
    eEquipAxe,
    eEquipBow,
    eEquipMace,
    eEquipClaw,
    eEquipDag,
    eEquipWaistBand,
    eEquipShield,
    eEquipHelmet,
    eEquipRing,
    eEquipWand,
    eEquipRod,
    eEquipAmulet,
    eEquipGlove,
    eEquipCoat,
    eEquipCbow,
    eEquipImplement,
    eEquipShoe,
    eEquipNecklace,
    eMagicFire,
    eMagicFrost,
    eMagicThunder,
    eMagicPoison,
    ePrice,
    eBuy,
    eSell,
    eEquipped,
    eUnequipped,
    eShop,
    eStart,
    eBack,
    eClose,
    eHelp,
    eEquip,
    eUnequip,
    eHelpTip1,
    eHelpTip2,
    eHelpTip3,
    eHelpTip4,
    eHelpTip5,
    eHelpTip6,
    eHelpTip7,
    eHighestScores,
    eSelect,
    eMode,
    eTransfer,
    eMapName,
    eMapInfo,
    eMax
}


/// <summary>
/// 魔法类型
/// </summary>
public enum MagicType
{
    eUnknow = 0,
    eFire = 1, //火焰
    eFrost = 2, //冰霜
    ePoison = 3, //毒
    eThunder = 4, //雷
    eMax
}



public enum MainScenePropSelectButtonType
{
	MainScenePropSelectSale,
	MainScenePropSelected,
}

/// <summary>
/// 挖格子状态
/// </summary>
public enum MaskExploreType
{
	/// <summary>
	/// Dig state of a masked cell: still masked, being explored, and then opened.
	/// </summary>
	eMasked,
	eExplore,
	eOpened,
}

/// <summary>
/// 遮罩绑定类型
/// </summary>
public enum MaskGridBindType
{
    eUnknow = 0,
    eMonster = 1, // 怪物
    eDoor = 2, // 门
    eSavior = 3, // 城主
    eSubSceneCommon = 4, // 通用副本
    eSubSceneCarnival = 5, // 嘉年华
    eSubSceneTurnOver = 6, // 翻牌对决
    eSubSceneArena = 7, // 竞技场
    eMainScene = 8, // 主场景
    eGod = 9, // 神明
    eNpc = 10, // Npc
    eEventNpc = 11, // 任务Npc
    eTerrain = 12, // 地形
    eTrap = 13, // 陷阱 
    eBlood = 14, // 血坑
    eAuxiliary = 15, // 辅助设施
    eTombStone = 16, //墓碑

    /// <summary>
    /// eHint is the last entry before eMax, so new bind types must be added between eHint and eMax.
    /// </summary>
    eHint = 17 //提示
        ,
    eDistrict = 18, // 街区
    eMax
}

public enum MonsterActiveSkillType
{
    eUnknow = 0,

    eReduceHp = 1, // 降低生命上限

    eReduceDef = 2, // 直降防御

    eReduceResist = 3,// 直降所有抗性

    eHurtEnhance = 4,// 伤害加深

    eFireBall = 5,// 火球术

    eThunderBall = 6,// 雷电术

    eIceBall = 7,// 冰球

    ePoisonBall = 8, // 毒球术

    ePoison = 9, // 中毒
     
    eBleeding = 10, // 流血

    eBurning = 11, // 灼烧

    eReduceHurt = 12, // 伤害吸收

    eMagicBan = 13, //魔力破坏

    eReduceHit = 14, //命中降低

    eHide = 15,// 隐藏

    eExplosive = 16, // 自爆

    eCurse = 17,//诅咒
	eMax
}

/// <summary>
/// Which affix table a list of monster affixes comes from.
/// </summary>
public enum MonsterAffixAttributeType
{
    eNormal = 0, // monster_affix_templete
    eElite = 1,  // monster_elite_affix_templete
}

public enum MonsterAffixType 
{
    eUnknow = 0,
    eMagicResist = 1, //魔法抵抗
    eSpecialAttack = 2, // 自定义攻击
    eIronSkin = 3, // 铁皮
    eClone = 4, // 复制
    eMutipleClone = 5, //多重复制

    eGuard = 6, // 守护者
    eFrostAura = 7, // 冰霜领域
    eFireAura = 8,  // 火焰领域
    eThunderAura = 9,//闪电领域
    eRebirth = 10,      //重生
    ePoisonMonster = 11,
    eHurtAura = 12,     //受伤光环
    ePuncture = 13,//穿刺
    eAccurate = 14,
    eThornArmor = 15,//荆棘皮甲
    ePoisonAura = 16,//剧毒气息
    eGodMode = 17,//上帝模式
    eSuckBlood = 18,//吸取鲜血
    eMagicBurning = 19,//魔力燃烧
    eMagicBurningEx = 20,//扩展的魔力燃烧
    eExplode = 21,//爆炸
    eMbLock = 22,//魔瓶封印
    eSkillLock = 23,//技能封印
    /// <summary>
    /// eExitGuard, eSkull and several sunder affixes have no description; their meaning is not
    /// stated here.
    /// </summary>
    eExitGuard = 24,
    eHpRestoreLock = 25,//生命治愈封印
    eMpRestoreLock = 26,//魔力治愈封印
    /// <summary>
    /// eMbLock and eMbRestoreLock share the description "magic bottle seal" but remain separate
    /// values.
    /// </summary>
    eMbRestoreLock = 27,//魔瓶封印
    eMagicRestoreLock = 28,//魔术封印
    eTakeAdvantage = 29,//趁人之危
    eHitRateDec = 30,//失明之眼
    eMgAura = 31,//魔法光环
    eAtkAuraEx = 32,//攻击光环
    eAnger = 33,//暴怒
    eSkull = 34,
    eDodgeRateInc = 35,//增加闪避
    ePhysicalImmune = 36,//物理免疫
    eMagicalImmune = 37,//魔法免疫
    eDeathLine = 38,//死亡线
    eGridRoundHpRate = 39,
    eDeathByGrid = 40,
    eArmorSunder = 41,
    eResistSunder = 42,
    eMgSunder = 43,
    eEliteGridLock = 44,//翻格封印
    eEliteLifeLock = 45,//生命转移
    eEliteHide = 46,//隐藏
    eEliteFear = 47,//恐惧
    eEliteHurtTransfer = 48,//伤害转移
    eEliteBlockCall = 49,//格挡提升
    eEliteAttackCall = 50,//命中提升
    eEliteHurtReduce = 51,//伤害吸收
    eEliteResistUp = 52,//抵抗提升
    eEliteTreat = 53,//治疗术
    eEliteDodgeDonate = 54,//闪避馈赠
    eEliteCurer = 55,//神秘治愈
    eEliteCowardice = 56,//怯懦
    eEliteShareLife = 57,//守护生命
    eEliteGuardOnce = 58,//守护一次
    eEliteResistAura = 59,//抵抗光环
    eEliteRebirthEx = 60,//涅槃
    eEliteExplodeEx = 61,//爆破
    eEliteSuckBloodEx = 62,//血循环
    eEliteBounceEx = 63,//弹跳
    eEliteLifeAura = 64,//生命光环
    eEliteSpecialAttackEx = 65,//自定义
    eEscape = 66,//逃跑
    eCaller = 67,//召唤者
    eEtch = 68,//侵蚀
    eWeaken = 69,//虚弱
    eCurse = 70,//诅咒
    eDmgTransfer = 71,//伤害转移者
    eFirstStrike = 72,//抢先攻击
    eDodgeDec = 73,//闪避减少
    eExplorer = 74,//探索者
    eUnblock = 75,//无视格挡
    eNecromancer = 76,
    eAtkAuraOfBoss = 77,//血气波
    eMgAuraOfBoss = 78,//魔力波
    eCureBoss = 79,//治愈激励
    eMgAuraOfNormal = 80//魔力波（普通）
    ,eMax
}

public enum MonsterLevelType
{
    eUnknow = 0,
    eNormal = 1, // 普通
    eElite = 2 , // 稀有
    eBoss = 3, // BOSS
    eSubMonster = 4, // 副本特殊
    eMax
}


public enum MonsterPassiveSkillType
{
    eUnknow = 0,
    eShareLife = 1, //共生
    ePowerEnhance = 2,//力量增强
    eAllAppear = 3,//全出现
    eMax
}

public enum MonsterRemotePhysicAttackDisplayType
{
    eAxe = 0,
    eArrow = 1,
    eMace = 2
}

public enum MonsterSizeType
{
    eNormal = 0,
    eMedium = 1,
    eLarge = 2,
}


/// <summary>
/// 怪物类型定义
/// </summary>
public enum MonsterType
{
    eUnknow=0,          // 虚怪物
    eUndeadPriest=1,    // 亡灵牧师
    eSkeleton=2,        // 骷髅
    eZombie=3,          // 僵尸
    eVampire=4,         // 吸血鬼
    ePhantom=5,         // 幽灵
    eUndeadTroll=6,     // 低等食人怪
    eVoidSpirit=7,      // 虚空精灵
    eGutlessGnome=8,    // 无肠食人怪
    eScaryPumpkin=9,    // 恐怖南瓜
    eSoulHunter=10,     // 灵魂猎手
    eArmorKnight=11,    // 铠甲骑士
    eOgre=12,           // 食人怪
    eTheFaceless=13,    // 无脸怪
    eStoneGuardian=14,  // 石头巨人
    eCrystalWorm=15,    // 水晶虫
    eCursedMage=16,     // 诅咒法师
    eDarkFlamen=17,     // 黑暗祭司
    eMagicHunter=18,    // 魔法猎人
    eCursedFrog=19,     // 诅咒青蛙
    eOrc=20,            // 兽人
    eStrayGnome=21,     // 迷路食人怪
    eUndeadPriest1=22,  // 不死祭司
    eMummy=23,          // 木乃伊
    eThornKnight=24,    // 荆棘骑士
    eEarlVampire=25,    // 吸血鬼子爵
    eIronGdolum=26,     // 魔动铁人
    eCannibal=27,       // 野人
    eFrankenstein=28,   // 弗兰肯斯坦
    eAssembledBeast=29, // 拼凑怪
    eSlime=30,          // 果冻怪
    eAssasin=31,        // 刺客
    eHauntedSpirit=32,  // 恶灵
    eElementGlobe=33,   // 元素球
    ePlagueMessenger=34,// 鼠疫信使
    eVoidGdolum=35,     // 虚空魔动人
    eCannianthus=36,    // 食人花
    eFrenzyGnome=37,    // 疯狂食人怪
    eFemaleRat=38,      // 母老鼠
    eSewerRat=39,       // 下水道老鼠
    eDwarfMiner=40,     // 矮人矿工
    eUndeadSlave=41,    // 亡灵奴隶
    eVoidMage=42,       // 虚空法师
    eHumanRogue=43,     // 人类盗贼
    eUndergroudSpider=44,// 地下蜘蛛
    ePlagueCannianthus=45,// 鼠疫食人花
    eTroll=46,          // 食人魔
    eSkeletonArcher=47, // 骷髅兵
    eVoidWalker=48,     // 虚空行者
    eSniper=49,         // 猎手
    eRunestoneWizard=50,// 符石巫师 
	
	/// <summary>
	/// Entries after 50 are implicit and continue from 51, starting with eSubMonster1.
	/// </summary>
	eSubMonster1,
    eSubMonster2,
    eSubMonster3,
    eSubMonster4,
    eSpawnerBoss,
    eClonerBoss,
    eIronThroneBoss,
	
    eMax
}

/// <summary>
/// NPC类型
/// </summary>
public enum NpcType
{
    eUnknow = 0,
    eEquipTradeNpc = 1, // 装备商人
    ePropTradeNpc = 2,// 道具商人
    eEquipFurnaceNpc = 3,// 装备熔炉
    eRuneFurnceNpc = 4,//符文熔炉
    eTattooistNpc = 5, //纹身者
    eCleanerNpc = 6,
    eSkillTradeNpc = 7, // 技能商人
    eMax
}

/// <summary>
/// 被动技能类型
/// </summary>
public enum PassiveSkillType
{
    eUnknow = 0,
    eBloodEnhance = 1, // 血气增幅
    eLifeRestore = 2, // 生命恢复
    eLifeRestoreByRate = 3, // 基于比例的生命恢复
    eManaRestore = 4, //能量恢复
    eTrapClean = 5, // 清除陷阱
    eTrapMark = 6, //标记陷阱
    eWitchDmgEnhance = 7, //女巫祭司伤害增强
    eMax
}

/// <summary>
/// 道具类型定义
/// </summary>
public enum PropType
{
    /// <summary>
    /// Explicit values from 0 to 28 with no gaps, so eMax equals 29.
    /// </summary>
    eUnknow = 0,
    eFlyCutter = 1,
    eHammer = 2,
    eExcalibur = 3,
    eHorrorHelmet = 4,

    eLittleBloodBottle = 5, //小生命药水

    eBigBloodBottle = 6, // 大生命药水
    eLittleMagicBottle = 7,//小魔力药水

    eBigMagicBottle = 8,//大魔力药水
    eSleep = 9,

    eDrill = 10,//钻头
    ePortalEye = 11,//传送眼

    ePirateMachete = 12,//海盗短刀

    eIceCrystal = 13,//冰晶

    ePetrochemical = 14,//石化

    eSuckStone = 15,//净力之石、反力之石

    eExchangeHpRate = 16,//生命调和剂

    eCross = 17,

    eTransfer = 18,//记录功能

    eTransferEx = 19,//回城

    eCriticalCall = 20,//致命感知药剂

    eHitCall = 21,//精准感知药剂

    eTrapMark = 22,//陷阱识破药水

    eMonsterMark = 23,//怪物识破药水

    eUnblock = 24,//破格

    eHolyWater = 25,//净化圣水

    eInjection = 26,//纹身
    eSoulHarvest = 27, // 收割灵魂

    eTrapClean = 28, // 净化法术
	eMax
}
