/*
 * Represents a runtime piece of equipment: the data copied from its template, its rolled prefix
 * and suffix affixes, and the stat change it applies to an owning Actor. PutOn and GetOff are a
 * paired toggle guarded by isPutOn. PutOn builds affix skills, applies the item to the owner's
 * ExtAttr and TotalAttr, and on its first run records the resulting ExtAttr change in equipAttr.
 * GetOff later subtracts that same equipAttr. Attack, defence, bonus and price getters derive
 * numbers from the base stats, the hero singleton and the affix lists, and the remaining methods
 * build localized tooltip text from the same fields.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;



[Serializable]
public class EquipAttribute : BaseAttribute
{
	public int id;

	public int userEquipId;

	public string name;

	public string nameEn;

	public string detail;

	public string detailEn;

	public string spriteName = "slot_bg_none";

	public string prefabName;

	public int qualityLevel; //装备等级

	/// <summary>
	/// Cache filled by GetPrice. While it is zero or below, GetPrice recomputes it from price, the
	/// affix prices and quality, so a value of 0 forces a new total on the next call.
	/// </summary>
	public int totalPrice; //最终价格 = price + prefixList.price + suffixList.price

	public EquipQuality quality = EquipQuality.eNormal;

	public EquipType type;

	public EquipSlot slot;

	public WeaponByHand weaponByHand;

	public AttackRange attackRange;

	public AttackMode attackMode;

	public MagicType magicType;

	public EquipClassType classType;

	public EquipSubType subType;

	/// <summary>
	/// Excluded from both XML and binary serialization. While it is null, PutOn and GetOff only
	/// flip their flags and touch no actor.
	/// </summary>
	[XmlIgnore()]
	[NonSerialized()]
	public Actor owner;
	
	public int requiredLevel;
	
	public int requiredStrength;
	
	public int requiredDex;
	
	public int requiredIntelligence;
	
	//other value
	public bool isEquiped = false;

	public bool isBackup = false;
	
	public bool isPutOn = false;//装备是否被穿在身上

	/// <summary>
	/// When true, name and detail already hold the display language (ValidateContent sets it), and
	/// the localized getters return them without reading the English fields.
	/// </summary>
	public bool isEnSetToNormal = true;//语言是否统一为当前语言
	
	//装备在人身上的属性
	protected BaseAttribute equipAttr = null;
	
	/// <summary>
	/// Exposes equipAttr, the ExtAttr difference captured on the first PutOn with an owner. It
	/// stays null until then.
	/// </summary>
	public BaseAttribute AllAttr
	{
		get
		{
			return equipAttr;
		}
	}
	
	/// <summary>
	/// Holds the AffixSkillBase objects PutOn creates from the prefix and suffix lists. GetOff
	/// calls RemoveTarget on each and then clears the list. It is skipped by both serializers.
	/// </summary>
	[XmlIgnore()]
	[NonSerialized()]
	public ArrayList affixSkillList = new ArrayList();//用于存放动态生成的装备附加值技能
	
	public List<EquipPrefixAttribute> prefixList = new List<EquipPrefixAttribute>();//装备附加值前缀
	
	public List<EquipSuffixAttribute> suffixList = new List<EquipSuffixAttribute>();//装备附加值后缀

	/// <summary>
	/// True only for a two-handed item in the main-hand slot. A two-handed item in any other slot
	/// gives false.
	/// </summary>
	public bool isDoubleWeapon
	{
		get
		{
			return slot == EquipSlot.eMainHand && weaponByHand == WeaponByHand.eTwoHanded;
		}
	}

	/// <summary>
	/// 将可用语言的 detail 赋值给detail
	/// </summary>
	public void ValidateContent() 
	{
		// Detail is never left null here. When the game is not forced to Chinese, both name and
		// detail are replaced by the English fields, which may themselves be null. Afterwards the
		// English copies are dropped and isEnSetToNormal is set, so the localized getters return
		// name and detail directly.
		if ( detail == null ) 
		{
			detail = string.Empty;
		}

		if(!GameData.forceChinese)
		{
            name = nameEn;
            detail = detailEn;
		}
        nameEn = null;
        detailEn = null;
        isEnSetToNormal = true;
	}

	/// <summary>
	/// Folds extra armor and armor rate into defence before the base calculation. Both minDEF and
	/// maxDEF become ceil((maxDEF + armor) × (1 + armorRate)). With maxDEF 10, armor 5 and rate
	/// 0.2, both become 18, and GetDEF then returns a fixed value.
	/// </summary>
	public override BaseAttribute GenerateFinal()
	{
		//和符文处理类似
		minDEF = maxDEF = Mathf.CeilToInt(( maxDEF + extAttr.armor ) * ( 1 + extAttr.armorRate ));
		
		return base.GenerateFinal();
	}
	
	//装备力量等影响物理攻击的处理公式，以后可能要改
	public static int STR_2_PHY_CLOSE = 1;

	/// <summary>
	/// These factors multiply the hero's strength, dex or intelligence in GetAttrBonus. Because
	/// they are public static, a change affects every item at once.
	/// </summary>
	public static int DEX_2_PHY_REMOTE = 1;

	public static int INTL_2_MAG_REMOTE = 1;
	
	//装备力量总值，加成百分比因子
	protected int AtkPlus( int atk ) 
	{
		// Scales a raw attack value by the hero's strength for close items, or by dex for remote
		// ones, as a percentage on top of 100. For example, atk 10 with strength 20 gives 10 × 120
		// / 100 = 12, truncated by integer division. With no hero instance, or any other attack
		// range, the result is 0 rather than the raw value.
		int plus = 0;
		Hero h = Hero.GetInstance();
		
		if ( h ) 
		{
			if ( attackRange == AttackRange.eClose ) 
			{
				plus = atk * ( h.strength + 100 ) / 100;
			}
			else if ( attackRange == AttackRange.eRemote ) 
			{
				plus = atk * ( h.dex + 100 ) / 100;
			}
		}
		
		return plus;
	}
	
	/// <summary>
	/// Rolls uniformly in minATK..maxATK inclusive; the int overload of Random.Range excludes its
	/// upper bound, hence the +1. It then applies the same stat scaling as the min and max getters.
	/// </summary>
	public int GetATK()
	{
		return AtkPlus(UnityEngine.Random.Range(minATK, maxATK+1));
	}
	
	public int GetMinATK()
	{
		return AtkPlus(minATK);
	}
	
	
	public int GetMaxATK()
	{
		return AtkPlus(maxATK);
	}
	
	/// <summary>
	/// Inclusive roll between minDEF and maxDEF, with no stat scaling. After GenerateFinal both
	/// bounds are equal.
	/// </summary>
	public int GetDEF()
	{
		return UnityEngine.Random.Range(minDEF, maxDEF+1);
	}
	
	/// <summary>
	/// Adds a flat bonus from one hero stat, chosen by range and mode. Physical close uses
	/// strength, physical remote uses dex, and any magic item uses intelligence regardless of
	/// range. With strength 30 and factor 1, a close physical item gives 30. Other combinations, or
	/// a missing hero, give 0.
	/// </summary>
	public int GetAttrBonus()
	{
		int plus = 0;
		Hero h = Hero.GetInstance();
		
		if ( h ) 
		{
			if ( attackRange == AttackRange.eClose && attackMode == AttackMode.ePhysicalAttack) 
			{
				plus = h.strength * STR_2_PHY_CLOSE;
			}
			else if ( attackRange == AttackRange.eRemote && attackMode == AttackMode.ePhysicalAttack) 
			{
				plus = h.dex * DEX_2_PHY_REMOTE;
			}
			else if(attackMode == AttackMode.eMagicAttack)
			{
				plus = h.intelligence * INTL_2_MAG_REMOTE;
			}
		}
		
		return plus;
	}
	
	/// <summary>
	/// Computes the price once and caches it in totalPrice: base price plus the price of every
	/// non-null prefix and suffix, then tripled for magic or multiplied by six for rare. For price
	/// 100, one prefix at 20 and one suffix at 30, the sum is 150, giving 450 as magic or 900 as
	/// rare; other qualities keep 150.
	/// </summary>
	public int GetPrice()
	{
		if(totalPrice <=0)
		{
			totalPrice += price;
			
			if(prefixList != null && prefixList.Count >0)
			{
				for(int i=0; i<prefixList.Count; ++i)
				{
					EquipPrefixAttribute tmEQPrefixAttr = prefixList[i];
					if(tmEQPrefixAttr == null)
						continue;
					totalPrice += tmEQPrefixAttr.price;
				}
			}
			
			if(suffixList != null && suffixList.Count >0)
			{
				for(int i=0; i<suffixList.Count; ++i)
				{
					EquipSuffixAttribute tmEQSuffixAttr = suffixList[i];
					if(tmEQSuffixAttr == null)
						continue;
					totalPrice += tmEQSuffixAttr.price;
				}
			}
			
			switch(quality)
			{
				case EquipQuality.eMagic:
					totalPrice *=3;
					break;	
				case EquipQuality.eRare:
					totalPrice *=6;
					break;		
			}
			
		}
		return totalPrice;
	}
	
	/// <summary>
	/// Returns five times GetPrice, so it also fills the totalPrice cache.
	/// </summary>
	public int GetSalePrice()
	{//玩家获取的价格是采购价的1/5
		return GetPrice()*5;
	}


	//穿上
	public void PutOn(bool isRefresh) 
	{
		// Repeated calls are ignored through isPutOn. The flag is set even when there is no owner,
		// in which case nothing else happens.
		if ( isPutOn ) 
		{
			return; //已装上过了
		}
		
		isPutOn = true;

		if (owner != null) 
		{
            owner.ResetDescision();

			// The owner's ExtAttr is snapshotted before any affix or AddVal change, but only on
			// the first PutOn. The snapshot is what lets the later subtraction isolate this item's
			// contribution.
			BaseAttribute backup = null;
			
			if ( equipAttr == null )
			{
				backup = (BaseAttribute)owner.ExtAttr.DeepClone();
			}
			
			//取得附加值前缀
			if(prefixList  != null && prefixList.Count >0)
			{
				for(int i = 0; i< prefixList.Count; ++i)
				{
					EquipPrefixAttribute equipPrefix = prefixList[i];
					if(equipPrefix == null)
						continue ;
					// Each prefix becomes a skill object from its type's factory, and types for
					// which the factory returns null are skipped. The skill gets a converted
					// attribute, the owner, and the owner as target when it targets itself. It is
					// kept in affixSkillList so GetOff can remove it.
					AffixSkillBase affixBase = EquipPrefixFactory.GenerateByType(equipPrefix.type);
					if(affixBase != null)
					{
						affixBase.SetAffixAttr(EquipPrefixAttribute.GenerateTo(equipPrefix));
						affixBase.SetOwner(owner);
						
						if(affixBase.isTargetSelf)
						{
							affixBase.SetTarget(owner);
						}
						affixSkillList.Add(affixBase);
					}
				}
			}
			//取得附加值后缀
			if(suffixList != null && suffixList.Count >0)
			{
				for(int i =0; i< suffixList.Count; ++i)
				{
					EquipSuffixAttribute equipSuffix = suffixList[i];
					if(equipSuffix == null)
						continue ;
					
					// Suffixes go through the same steps as prefixes, using the suffix factory and
					// converter.
					AffixSkillBase affixBase = EquipSuffixFactory.GenerateByType(equipSuffix.type);
					if(affixBase != null)
					{
						affixBase.SetAffixAttr(EquipSuffixAttribute.GenerateTo(equipSuffix));
						affixBase.SetOwner(owner);
						
						if(affixBase.isTargetSelf)
						{
							affixBase.SetTarget(owner);
						}
						affixSkillList.Add(affixBase);
					}
					
				}
			}
			
			
			// Every non-null entry in the owner's equipReplaceAffixList runs AutoWork after this
			// item's affix skills are created and before the item's stats are added. GetOff
			// repeats this after removing them.
			for(int i =0; i< owner.equipReplaceAffixList.Count; ++i)
			{
				AffixSkillBase affixBase = owner.equipReplaceAffixList[i];
				if(affixBase!=null)
				{
					affixBase.AutoWork();
				}
			}
			
			//把装备的直加属性，比如主属性和生命值等这些属性加到人物身上
			owner.ExtAttr.AddVal( this );
			
			//把非直加属性的内容取来放到外部属性中
			if ( equipAttr == null )
			{
				//把附加属性，第三方属性加到装备属性
				equipAttr = (BaseAttribute)owner.ExtAttr.DeepClone();
				// equipAttr becomes ExtAttr after the changes minus the snapshot, i.e. everything
				// this PutOn added to ExtAttr. It is kept for later PutOn and GetOff calls rather
				// than recomputed.
				equipAttr.SubVal( backup );
			}
			
			// The captured difference is added to TotalAttr. GetOff subtracts this same object, so
			// both calls work with the same equipAttr.
			owner.TotalAttr.AddVal( equipAttr, true );
			
			// With isRefresh false, the owner's attributes and UI are not updated here.
			if ( isRefresh ) 
			{
				owner.UpdateAttrAndUI( false, true );
			}
		}
	}
	
	//摘下
	public void GetOff( bool isRefresh = true ) 
	{
		// Ignored unless the item is on. It clears isEquiped as well as isPutOn, while PutOn never
		// sets isEquiped.
		if ( !isPutOn ) 
		{
			return; //还没穿上呢
		}
		
		isPutOn = false;
		isEquiped = false;
		
		if (owner != null) 
		{
            owner.ResetDescision();

			//取消装备的附加值前缀和后缀

			if ( affixSkillList != null && affixSkillList.Count > 0 ) 
			{
				// Each affix skill created by PutOn is detached from its target before the list is
				// cleared, so the next PutOn builds fresh ones.
				for ( int i = 0; i < affixSkillList.Count; ++i ) 
				{
					AffixSkillBase affixBase = (AffixSkillBase)affixSkillList[i];
					if ( affixBase != null ) 
					{
						affixBase.RemoveTarget();
					}
				}
			}
			
			affixSkillList.Clear();
			
			for ( int i = 0; i < owner.equipReplaceAffixList.Count; ++i ) 
			{
				AffixSkillBase affixBase = (AffixSkillBase)owner.equipReplaceAffixList[i];
				if ( affixBase != null ) 
				{
					affixBase.AutoWork();
				}
			}



			//把装备的直加属性，比如主属性和生命值等这些属性从人物身上取下来，前缀后缀浮动的属性在刷新的时候会自动减去
			owner.ExtAttr.SubVal( this );
			
			//把非直加属性的内容从装备内部拿出来，从人物身上取下来
			owner.TotalAttr.SubVal( equipAttr, true );
			
			// Above, ExtAttr loses the item's own values and TotalAttr loses equipAttr. equipAttr
			// itself is kept, so a later PutOn re-adds the same captured difference without taking
			// a new snapshot.
			if ( isRefresh ) 
			{
				owner.UpdateAttrAndUI( false, true );
			}
		}
	}
	
	/*---------------------------------以下函数用于物品详细过程的UI显示构造方法-----------------------------------*/
	
	//根据装备类型获取不同的文本内容
	protected string GetEquipSubTypeName( EquipSubType type ) 
	{
		// Starts from the unknown text, so subtypes without a case, including eUnknow, show that
		// label.
		string name = GameData.gameLocalization[ LocalizationType.eUnknow ];
		
		switch ( type ) 
		{
		case EquipSubType.eSword:
			name = GameData.gameLocalization[ LocalizationType.eEquipSword ];
			break;
		case EquipSubType.eBow:
			name = GameData.gameLocalization[ LocalizationType.eEquipBow ];
			break;
		case EquipSubType.eCbow:
			name = GameData.gameLocalization[ LocalizationType.eEquipCbow ];
			break;
		case EquipSubType.eAxe:
			name = GameData.gameLocalization[ LocalizationType.eEquipAxe ];
			break;
		case EquipSubType.eMace:
			name = GameData.gameLocalization[ LocalizationType.eEquipMace ];
			break;
		case EquipSubType.eClaw:
			name = GameData.gameLocalization[ LocalizationType.eEquipClaw ];
			break;
		case EquipSubType.eWand:
			name = GameData.gameLocalization[ LocalizationType.eEquipWand ];
			break;
		case EquipSubType.eDag:
			name = GameData.gameLocalization[ LocalizationType.eEquipDag ];
			break;
		case EquipSubType.eRod:
			name = GameData.gameLocalization[ LocalizationType.eEquipRod ];
			break;
		case EquipSubType.eImplement:
			name = GameData.gameLocalization[ LocalizationType.eEquipImplement ];
			break;
		case EquipSubType.eHelmet:
			name = GameData.gameLocalization[ LocalizationType.eEquipHelmet ];
			break;
		case EquipSubType.eCoat:
			name = GameData.gameLocalization[ LocalizationType.eEquipCoat ];
			break;
		case EquipSubType.eGlove:
			name = GameData.gameLocalization[ LocalizationType.eEquipGlove ];
			break;
		case EquipSubType.eShoe:
			name = GameData.gameLocalization[ LocalizationType.eEquipShoe ];
			break;
		case EquipSubType.eWaistBand:
			name = GameData.gameLocalization[ LocalizationType.eEquipWaistBand ];
			break;
		case EquipSubType.eShield:
			name = GameData.gameLocalization[ LocalizationType.eEquipShield ];
			break;
		case EquipSubType.eRing:
			name = GameData.gameLocalization[ LocalizationType.eEquipRing ];
			break;
		case EquipSubType.eNecklace:
			name = GameData.gameLocalization[ LocalizationType.eEquipNecklace ];
			break;
		case EquipSubType.eAmulet:
			name = GameData.gameLocalization[ LocalizationType.eEquipAmulet ];
			break;
		}
		
		return name;
	}
	
	
	//根据魔法元素类型获取不同的文本内容
	protected string GetMagicTypeName( MagicType type ) 
	{
		// Elements without a case fall back to the unknown text.
		string name = GameData.gameLocalization[ LocalizationType.eUnknow ];
		
		switch ( type ) 
		{
		case MagicType.eFire:
			name = GameData.gameLocalization[ LocalizationType.eMagicFire ];
			break;
		case MagicType.eFrost:
			name = GameData.gameLocalization[ LocalizationType.eMagicFrost ];
			break;
		case MagicType.eThunder:
			name = GameData.gameLocalization[ LocalizationType.eMagicThunder ];
			break;
		case MagicType.ePoison:
			name = GameData.gameLocalization[ LocalizationType.eMagicPoison ];
			break;
		}
		
		return name;
	}
	
	//获取属符号
	protected string GetSign( float val ) 
	{
		// Only non-negative values get a '+' prefix, zero included. Negative numbers already carry
		// their minus sign when converted to text.
		if ( val < 0 ) 
		{
			return string.Empty;
		}
		return "+";
	}
	
	//根据附加值属性生成需要显示的UI文本
	protected string GetAffixDetailString( AffixBaseAttribute affix ) 
	{
		// Chooses the number inserted as {0} into the affix's detail format, in priority order. A
		// positive trigger rate is shown as a percent (0.25 becomes "25% "), else a positive
		// target count, else a maxVal strictly between -1 and 1 as a percent, else maxVal as
		// written. The percent format multiplies by 100, rounds, and leaves a trailing space.
		string val = affix.maxVal.ToString();
		
		if ( affix.triggerRate > 0 ) 
		{
			val = string.Format( "{0:0%} ", affix.triggerRate );
		}
		else if ( affix.targetNum > 0 ) 
		{
			val = affix.targetNum.ToString();
		}
		else if ( affix.maxVal < 1f && affix.maxVal > -1f ) 
		{
			val = string.Format( "{0:0%} ", affix.maxVal );
		}
		
		// Once ValidateContent has run, affixDetail is used as is. Otherwise the English template
		// is chosen unless the game is forced to Chinese.
		if(isEnSetToNormal)
        {
            return string.Format(affix.affixDetail, val);
        }
        else
        {
            return string.Format(GameData.forceChinese ? affix.affixDetail : affix.affixDetailEn, val);
        }
	}
	

	//获取装备的属性描述
	public string GetContentString()
	{
		// Needs a hero instance, since the requirement checks below read its stats directly. Each
		// stat line is omitted when its value is zero, and rates are shown as rounded percentages
		// with a sign.
		Hero h = Hero.GetInstance();
		
		//装备附加属性的字符串拼接
		
		string strength_detail = ( this.strength == 0 ) ?  string.Empty :
			this.GetSign( this.strength ) +  this.strength + " " + GameData.gameLocalization[ LocalizationType.eStrength ] + "\n";
		string dex_detail = ( this.dex == 0 ) ?  string.Empty :	this.GetSign( this.dex ) + 
			this.dex + " " + GameData.gameLocalization[ LocalizationType.eDex ] + "\n";
		string intelligence_detail = ( this.intelligence == 0 ) ?  string.Empty :
			this.GetSign( this.intelligence ) + this.intelligence + " " + 
				GameData.gameLocalization[ LocalizationType.eIntelligence ] + "\n";
		string stamina_detail = ( this.stamina == 0 ) ?  string.Empty : this.GetSign( this.stamina ) + 
			this.stamina + " " + GameData.gameLocalization[ LocalizationType.eStamina ] + "\n";
		string hp_detail = ( this.hp == 0 ) ?  string.Empty : this.GetSign( this.hp ) + 
			this.hp + " " + GameData.gameLocalization[ LocalizationType.eHP ] + "\n";
		string magic_detail = ( this.magic == 0 ) ?  string.Empty : this.GetSign( this.magic ) + 
			this.magic + " " + GameData.gameLocalization[ LocalizationType.eMP ] + "\n";
		string mf_detail = ( this.extAttr.mf == 0 ) ?  string.Empty : this.GetSign( this.extAttr.mf ) +
			this.extAttr.mf + " " + GameData.gameLocalization[ LocalizationType.eMF ] + "\n";
		string hpRate_detail = ( this.extAttr.hpRate == 0 ) ? string.Empty : this.GetSign( this.extAttr.hpRate ) +
			string.Format( "{0:0%} ", this.extAttr.hpRate ) + GameData.gameLocalization[ LocalizationType.eHP ] + "\n";
		string dexRate_detail = ( this.extAttr.dexRate == 0 ) ? string.Empty : this.GetSign( this.extAttr.dexRate ) +
			string.Format( "{0:0%} ", this.extAttr.dexRate ) + GameData.gameLocalization[ LocalizationType.eDex ] + "\n";
		string strengthRate_detail = ( this.extAttr.strengthRate == 0 ) ? string.Empty : this.GetSign( this.extAttr.strengthRate ) +
			string.Format( "{0:0%} ", this.extAttr.strengthRate ) + GameData.gameLocalization[ LocalizationType.eStrength ] + "\n";
		string mpRate_detail = ( this.extAttr.mpRate == 0 ) ? string.Empty : this.GetSign( this.extAttr.mpRate ) +
			string.Format( "{0:0%} ", this.extAttr.mpRate ) + GameData.gameLocalization[ LocalizationType.eMP ] + "\n";
		string staminaRate_detail = ( this.extAttr.staminaRate == 0 ) ? string.Empty : this.GetSign( this.extAttr.staminaRate ) +
			string.Format( "{0:0%} ", this.extAttr.staminaRate ) + GameData.gameLocalization[ LocalizationType.eStamina ] + "\n";
		string intelligenceRate_detail = ( this.extAttr.intelligenceRate == 0 ) ? string.Empty : this.GetSign( this.extAttr.intelligenceRate ) +
			string.Format( "{0:0%} ", this.extAttr.intelligenceRate ) + GameData.gameLocalization[ LocalizationType.eIntelligence ] + "\n";
		string blkRate_detail = ( this.extAttr.blkRate == 0 ) ? string.Empty : this.GetSign( this.extAttr.blkRate ) +
			string.Format( "{0:0%} ", this.extAttr.blkRate ) + GameData.gameLocalization[ LocalizationType.eBlock ] + "\n";
		string atkRate_detail = ( this.extAttr.atkRate == 0 ) ? string.Empty : this.GetSign( this.extAttr.atkRate ) +
			string.Format( "{0:0%} ", this.extAttr.atkRate ) + GameData.gameLocalization[ LocalizationType.eATK ] + "\n";
		string armorRate_detail = ( this.extAttr.armorRate == 0 ) ? string.Empty : this.GetSign( this.extAttr.armorRate ) +
			string.Format( "{0:0%} ", this.extAttr.armorRate ) + GameData.gameLocalization[ LocalizationType.eArmor ] + "\n";
		string criticalAtkRate_detail = ( this.extAttr.criticalAtkRate == 0 ) ? string.Empty : this.GetSign( this.extAttr.criticalAtkRate ) +
			string.Format( "{0:0%} ", this.extAttr.criticalAtkRate ) + GameData.gameLocalization[ LocalizationType.eCritical ] + "\n";
		string hitRate_detail = ( this.extAttr.hitRate == 0 ) ? string.Empty : this.GetSign( this.extAttr.hitRate ) +
			string.Format( "{0:0%} ", this.extAttr.hitRate ) + GameData.gameLocalization[ LocalizationType.eHit ] + "\n";
		string dodgeRate_detail = ( this.extAttr.dodgeRate == 0 ) ? string.Empty : this.GetSign( this.extAttr.dodgeRate ) +
			string.Format( "{0:0%} ", this.extAttr.dodgeRate ) + GameData.gameLocalization[ LocalizationType.eDodge ] + "\n";
		string resistRate_detail = ( this.extAttr.resistRate == 0 ) ? string.Empty : this.GetSign( this.extAttr.resistRate ) +
									string.Format( "{0:0%} ", this.extAttr.resistRate ) + GameData.gameLocalization[ LocalizationType.eResist ] + "\n";
		
		// Each prefix and suffix is converted to its affix attribute and formatted by
		// GetAffixDetailString, one line each, in list order.
		string affixPrefixDetail = string.Empty;
		string affixSuffixDetail = string.Empty;
		
		//附加值属性
		foreach ( EquipPrefixAttribute p in prefixList )
		{
			affixPrefixDetail += GetAffixDetailString( EquipPrefixAttribute.GenerateTo( p ) ) + "\n";
		}
		
		foreach ( EquipSuffixAttribute s in suffixList )
		{
			affixSuffixDetail += GetAffixDetailString( EquipSuffixAttribute.GenerateTo( s ) ) + "\n";
		}
		
		// The item description, if any, is wrapped in the bracketed markup shown and placed last.
		string equipExtDetail = string.IsNullOrEmpty( GetMutiLanguageEquipDetail() ) ? string.Empty :
											"[ffb30e]" + GetMutiLanguageEquipDetail() + "[-]" + "\n";
		
		string strDetail = string.Empty;//装备需求属性不满足时，显示这段信息
		// A requirement line appears only when the hero's own stat is below the requirement;
		// equality counts as met. This compares the hero's strength, intelligence and dex fields
		// directly, while IsfitRequire uses the totals from GetAttrValueByAction.
		if ( h.strength < requiredStrength )
		{
			strDetail = GameData.gameLocalization[ LocalizationType.eRequireStr ] +" "+ GameData.gameLocalization[ LocalizationType.eStrength ] + " : " + requiredStrength +"\n";
		}

		string intelligenceDetail = string.Empty;//装备需求属性不满足时，显示这段信息
		if ( h.intelligence < requiredIntelligence )
		{
			intelligenceDetail = GameData.gameLocalization[ LocalizationType.eRequireStr ] + " " + GameData.gameLocalization[ LocalizationType.eIntelligence ] + " : " + requiredIntelligence +"\n";
		}

		string dexDetail = string.Empty;//装备需求属性不满足时，显示这段信息
		if ( h.dex < requiredDex )
		{
			dexDetail = GameData.gameLocalization[ LocalizationType.eRequireStr ] + " " + GameData.gameLocalization[ LocalizationType.eDex ] + " : " + requiredDex +"\n";
		}

		// Unmet requirements come first, inside their own markup pair. Base stats, rates, affix
		// lines and the description follow.
		return "[FF0000]" +	strDetail + intelligenceDetail+dexDetail +"[-]"+ strength_detail + dex_detail +
			intelligence_detail + stamina_detail + hp_detail + magic_detail + mf_detail + hpRate_detail +
				mpRate_detail + strengthRate_detail + dexRate_detail + intelligenceRate_detail +
					staminaRate_detail + atkRate_detail + armorRate_detail + blkRate_detail + criticalAtkRate_detail +
						hitRate_detail + dodgeRate_detail + resistRate_detail +
							affixPrefixDetail + affixSuffixDetail + equipExtDetail;
	}
	
	/// <summary>
	/// 获取当前语言的装备名
	/// 注意！！ 不规范，比如比较两装备是否是相同装备，应该用id而不是比较名字，完美修复补丁
	/// </summary>
	/// <returns>
	/// The equip name.
	/// </returns>
	public string GetMutiLanguageEquipName() 
	{
		// Once ValidateContent has run, name already holds the display language. Before that, the
		// English name is returned unless the game is forced to Chinese.
		if(isEnSetToNormal)
		{
			return name;
		}

		if(!GameData.forceChinese)
		{
			return nameEn;
		}
		
		return name;
	}
	
	/// <summary>
	/// 获取当前语言的装备描述
	/// 注意！！ 不规范，比如比较两装备是否是相同装备，应该用id而不是比较描述，完美修复补丁
	/// </summary>
	/// <returns>
	/// The equip detail.
	/// </returns>
	public string GetMutiLanguageEquipDetail() 
	{
		// Same choice as GetMutiLanguageEquipName, applied to the description.
		if(isEnSetToNormal)
		{
			return detail;
		}

		if(!GameData.forceChinese)
		{
			return detailEn;
		}
		
		return detail;
	}
	
	/// <summary>
	/// 工具提示中显示远近攻击类型
	/// </summary>
	/// <returns>
	/// The attack range str.
	/// </returns>
	public string GetAttackRangeStr() 
	{
		// Only main-hand items report a range. Anything else gives an empty string, which
		// GetEquipSlotStr treats as no suffix.
		if (slot== EquipSlot.eMainHand) 
		{
		    AttackRange ar = attackRange;
		    
		    if (ar == AttackRange.eClose) 
		    {
				return Localization.Localize("cm_attack_close");
		    }
		    else if (ar == AttackRange.eRemote) 
		    {
				return Localization.Localize("cm_attack_remote");
		    }
		    else 
		    {
				return Localization.Localize("cm_unknow");
		    }
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// 工具提示中显示装备部位和远近攻击类型
	/// </summary>
	/// <returns>
	/// The equip slot str.
	/// </returns>
	public string GetEquipSlotStr() 
	{
		string str = string.Empty;

        // Two-handed items show the two-hand text whatever their slot. Others look up slotNames by
        // the slot's integer value, which must be 0 to 12 or the index throws.
        if (weaponByHand == WeaponByHand.eTwoHanded)
        {
            str = GameData.gameLocalization[LocalizationType.eTwoHand];
        }
        else
        {
            string[] slotNames = new string[]
            {
                Localization.Localize("cm_unknow"),
                Localization.Localize("cm_slot_head"),
                Localization.Localize("cm_slot_hand"),
                Localization.Localize("cm_slot_chest"),
                Localization.Localize("cm_slot_ring"),
                Localization.Localize("cm_one_hand"),
                Localization.Localize("cm_slot_main_hand"),
                Localization.Localize("cm_slot_waist"),
                Localization.Localize("cm_slot_help_hand"),
                Localization.Localize("cm_slot_rune"),
                Localization.Localize("cm_slot_shoes"),
                Localization.Localize("cm_slot_necklace"),
                Localization.Localize("cm_unknow")
            };
            str = slotNames[(int)slot];
        }

        // For a main-hand item, the range text is appended after " : ".
        string rangeStr = GetAttackRangeStr();
        if (!string.IsNullOrEmpty(rangeStr))
        {
            str = str + " : " + rangeStr;
        }

        return str;
	}
	
	//获取工具提示的攻击类型图片
	public string GetAttackTypeSprite() 
	{
		// Non-offensive items always get the armor background. Offensive items pick by mode and
		// treat every range except close as remote; an unknown mode gives "none".
		if ( type == EquipType.eOffensive ) 
		{
			if ( attackMode == AttackMode.ePhysicalAttack ) 
			{
				if ( attackRange == AttackRange.eClose ) 
				{
					return "attackTypePhysicClose";
				}
				else 
				{
					return "attackTypePhysicRemote";
				}
			}
			else if ( attackMode == AttackMode.eMagicAttack )  
			{
				if ( attackRange == AttackRange.eClose ) 
				{
					return "attackTypeMagicClose";
				}
				else 
				{
					return "attackTypeMagicRemote";
				}
			}
			else
			{
				return "none";
			}
		}
		else
		{
			return "armor_bg";
		}
	}
	
	//获取工具提示的攻击数额，如果是防御装备，这个就是防御值
	public string GetAttackArmorStr() 
	{
		// Shows only the maximum attack for offensive items, or the maximum defence for others, as
		// plain text.
		if ( type == EquipType.eOffensive )
		{
			string atk_armor_str;
			if ( minATK == 0 && maxATK == 0 ) 
			{
				atk_armor_str = "0";
			}
			else 
			{
				atk_armor_str = maxATK + "";
			}
			return atk_armor_str;
		}
		else 
		{
			string atk_armor_str;
			if ( minDEF == 0 && maxDEF == 0 ) 
			{
				atk_armor_str = "0";
			}
			else 
			{
				atk_armor_str = maxDEF + "";
			}
		return atk_armor_str;
		}
	}
	
	//获取工具提示的技能，目前这个功能不做
	public string GetSkillStr() 
	{
		// Always returns an empty string.
		return string.Empty;
	}

	public bool IsfitRequire(Hero hero)
	{
		// Level is checked against the hero directly, and the three stats against the totals
		// returned for eGetAll. Each requirement passes when the values are equal.
		EquipAttribute totalAttributeHero = hero.GetAttrValueByAction(AttrOperateAction.eGetAll);
		if(requiredLevel > hero.level 
			|| requiredStrength > totalAttributeHero.strength
			|| requiredIntelligence > totalAttributeHero.intelligence
			|| requiredDex > totalAttributeHero.dex)
			return false;
		return true;
	}
}
