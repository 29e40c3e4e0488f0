/*
 * Handles god templates and the hero's bond with one god per run. GetByType and GetGodMap pass
 * every row through InitGodAttr, which localizes texts and attaches the buff, betrayal debuff and
 * extra debuff lists. The filters then choose gods by flags or floor range. Sati turns the buff
 * matching currentLvl into a hero skill and advances currentLvl, and on a first bond it also swaps
 * event conditions and sets the static curGod. Betrayal and BetrayalByNoDebuff end the bond by
 * clearing curGod; only Betrayal adds debuffs and counts the betrayal.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[DBTableAttr("god_templete")]
[Serializable]
public class GodAttribute : DbObjectBase<GodAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("type")]
    public GodType type;

    [DBFieldAttr("name")]
    public string name;

    [DBFieldAttr("name_en")]
    public string nameEn;

    [DBFieldAttr("detail")]
    public string detail;

    [DBFieldAttr("detail_en")]
    public string detailEn;

    [DBFieldAttr("ring_name")]
    public string ringName;

    [DBFieldAttr("ring_name_en")]
    public string ringNameEn;

    [DBFieldAttr("is_unlock")]
    public bool isUnlock;

    [DBFieldAttr("floor_min")]
    public int floorMin;

    [DBFieldAttr("floor_max")]
    public int floorMax;

    [DBFieldAttr("sprite_name")]
    public string spriteName;

    [DBFieldAttr("sprite_name_hl")]
    public string spriteNameHL;

    [DBFieldAttr("sprite_name_broken")]
    public string spriteNameBroken;

    [DBFieldAttr("ring_sprite_name")]
    public string ringSpriteName;

    [DBFieldAttr("is_in_sub_scene")]
    public bool isInSubScene;

    [DBFieldAttr("is_enabled")]
    public bool isEnabled;

    [DBFieldAttr("out_sati_cost")]
    public int outSatiCost;

    /// <summary>
    /// Static and shared by every god; Betrayal increments it, and nothing in this class resets it.
    /// </summary>
    public static int betrayalCounts = 0;

    /// <summary>
    /// These flags are not table columns and live only on loaded objects; Reset, Betrayal and
    /// BetrayalByNoDebuff change them.
    /// </summary>
    public bool isSati;
    public bool isBetrayal;
    public bool isTattooAppearNextFloor;

    /// <summary>
    /// Set by InitGodAttr; a list stays null when the god has no rows of that kind, because the
    /// GetByGodId loaders return null for an empty result.
    /// </summary>
    public List<GodBuffAttribute> buffList;
    public List<GodDebuffAttribute> debuffList;
    public List<GodDebuffOutAttribute> extraDebuffList;

    /// <summary>
    /// Also the level of the next buff Sati looks for; SetUnLockLevel can set it from outside.
    /// </summary>
    protected int currentLvl;   //当前已激活Buff等级

    public GodAttribute()
    {
    }

    /// <summary>
    /// Static, so only one god is bound at a time; Sati sets it, and Betrayal and
    /// BetrayalByNoDebuff clear it.
    /// </summary>
    public static GodAttribute curGod = null;  //当前经过神殿女巫恩赐的神

    // 取得神
    public static GodAttribute GetByType(GodType type)
    {
        List<TripleItem> query = new List<TripleItem>();
        // The enum name is the match value, and when several rows share a type only the first is
        // used.
        query.Add(new TripleItem("type", "=", type.ToString()));

        List<GodAttribute> godList = get_ClassWithSelectCondition(query) as List<GodAttribute>;
        if (godList != null && godList.Count > 0)
        {
            godList[0] = InitGodAttr(godList[0]);
            return godList[0];
        }

        return null;
    }

    // 取得神的 map
    public static Dictionary<GodType, GodAttribute> GetGodMap()
    {
        // Returns null rather than an empty map when no rows exist; Dictionary.Add throws if two
        // rows share a type.
        List<GodAttribute> godList = getClassArray(false) as List<GodAttribute>;
        Dictionary<GodType, GodAttribute> godMap = new Dictionary<GodType, GodAttribute>();

        if (godList != null && godList.Count > 0)
        {
            for (int i = 0; i < godList.Count; ++i)
            {
                godList[i] = InitGodAttr(godList[i]);
                godMap.Add(godList[i].type, godList[i]);
            }

            return godMap;
        }

        return null;
    }

    // 取得Enabled的神
    public static List<GodAttribute> GetUnlockGodList(Dictionary<GodType, GodAttribute> godMap)
    {
        List<GodAttribute> godList = new List<GodAttribute>();
        foreach (GodAttribute godItem in godMap.Values)
        {
            // Both flags are required, so an unlocked but disabled god is left out.
            if (godItem.isUnlock && godItem.isEnabled)
            {
                godList.Add(godItem);
            }
        }

        return godList;
    }

    public static List<GodAttribute> GetGodListBySceneLevel(Dictionary<GodType, GodAttribute> godMap, int curSceneLvl, bool isSubScene)
    {
        List<GodAttribute> godList = new List<GodAttribute>();

        foreach (GodAttribute godItem in godMap.Values)
        {
            // Floor bounds are inclusive: floorMin 3 and floorMax 5 list the god on floors 3 to 5.
            // The god must also match the sub-scene flag and be enabled; isUnlock is not checked
            // here.
            if (godItem.floorMin <= curSceneLvl && godItem.floorMax >= curSceneLvl && godItem.isInSubScene == isSubScene && godItem.isEnabled)
            {
                godList.Add(godItem);
            }
        }

        return godList;
    }

	/// <summary>
	/// Change status to unlock/lock
	/// </summary>
	/// <param name="state"></param>
	public void Change2Unlock(bool state)
	{
		isUnlock = state;
		
		List<CoupleItem> updateList = new List<CoupleItem>();
		// The bool is written as 1 or 0 via Convert.ToInt32, and only the is_unlock column is
		// updated.
		updateList.Add(new CoupleItem("is_unlock", Convert.ToInt32(isUnlock).ToString()));
		base.updateInstanceMy(updateList, null);
	}

	public void Change2UnlockByType(bool state)
	{
		isUnlock = state;
		
		List<CoupleItem> updateList = new List<CoupleItem>();
		updateList.Add(new CoupleItem("is_unlock", Convert.ToInt32(isUnlock).ToString()));
		
		List<CoupleItem> updateWhere = new List<CoupleItem>();
		// Unlike Change2Unlock, this passes a where pair on the type name to updateInstanceMy.
		updateWhere.Add(new CoupleItem("type", type.ToString()));
		updateInstanceMy(updateList, updateWhere);
	}

    public void Change2Enable(bool state)
    {
        isEnabled = state;

        List<CoupleItem> updateList = new List<CoupleItem>();
        updateList.Add(new CoupleItem("is_enabled", Convert.ToInt32(isEnabled).ToString()));
        base.updateInstanceMy(updateList, null);
    }

    public void Change2EnableByType(bool state)
    {
        isEnabled = state;

        List<CoupleItem> updateList = new List<CoupleItem>();
        updateList.Add(new CoupleItem("is_enabled", Convert.ToInt32(isEnabled).ToString()));

        List<CoupleItem> updateWhere = new List<CoupleItem>();
        // Same as Change2UnlockByType but for the is_enabled column.
        updateWhere.Add(new CoupleItem("type", type.ToString()));
        updateInstanceMy(updateList, updateWhere);
    }

    public static void RestAllGods2Lock()
    {
        // Each god is saved separately, and GetGodMap also reloads every effect list along the
        // way.
        Dictionary<GodType, GodAttribute> godMap = GetGodMap();
        foreach (GodAttribute godItem in godMap.Values)
        {
            godItem.Change2Unlock(false);
        }
    }

    /// <summary>
    /// Mutates the given object and returns it; callers store it back in place.
    /// </summary>
    protected static GodAttribute InitGodAttr(GodAttribute attr)
    {
        if (attr == null)
        {
            return null;
        }

        // When Chinese is not forced, name, detail and ringName take their English texts; the
        // ring's English sprite is not involved.
        if (!GameData.forceChinese)
        {
            attr.name = attr.nameEn;
            attr.detail = attr.detailEn;
            attr.ringName = attr.ringNameEn;
        }

        attr.buffList = GodBuffAttribute.GetByGodId(attr.id);
        attr.debuffList = GodDebuffAttribute.GetByGodId(attr.id);
        attr.extraDebuffList = GodDebuffOutAttribute.GetByGodId(attr.id);

        return attr;
    }

    protected void SetCond(GodAttribute god, bool state)
    {
        // Any god type not listed below leaves eUnknow, which is passed to GameData.SetEvc as is.
        QuestEventCondType type = QuestEventCondType.eUnknow;
        switch (god.type)
        {
            case GodType.eGodOfRock:
                type = QuestEventCondType.eGodOfRock;
                break;

            case GodType.eGodOfMagic:
                type = QuestEventCondType.eGodOfMagic;
                break;

            case GodType.eGodOfCure:
                type = QuestEventCondType.eGodOfCure;
                break;

            case GodType.eGodOfDesolation:
                type = QuestEventCondType.eGodOfDesolation;
                break;

            case GodType.eGodOfContract:
                type = QuestEventCondType.eGodOfContract;
                break;

            case GodType.eGodOfEvil:
                type = QuestEventCondType.eGodOfEvil;
                break;

            case GodType.eGodOfRevenge:
                type = QuestEventCondType.eGodOfRevenge;
                break;

            case GodType.eGodOfCombat:
                type = QuestEventCondType.eGodOfCombat;
                break;

            case GodType.eGodOfGoblin:
                type = QuestEventCondType.eGodOfGoblin;
                break;
        }

        GameData.SetEvc(type, state);
    }

    /// <summary>
    /// Keeps a single god condition true: the previous god's flag is set false, then this god's is
    /// set true.
    /// </summary>
    protected void CheckCond()
    {
        if (curGod != null)
        {
            SetCond(curGod, false);
        }

        SetCond(this, true);
    }

    // 点亮Buff仪式
    public bool Sati(bool isSati = true)
    {
         // The unlock is saved even when isSati is false or no buff gets activated.
         if (!isUnlock)
         {
         	Change2Unlock(true);
         }        

        // Once currentLvl reaches the buff count, Sati returns false. With buffs at levels 0, 1
        // and 2, three calls succeed and the fourth fails; if no buff has level currentLvl, it
        // returns false without advancing.
        if (buffList.Count > 0 && currentLvl < buffList.Count)
        {
            foreach (GodBuffAttribute buff in buffList)
            {
                // Only the first buff whose level matches is used, since a successful skill
                // returns from inside the loop.
                if (buff.level == currentLvl)
                {
                    //第一次点亮时，点火需要额外设置东西
                    if (curGod == null || curGod.type != this.type)
                    {
                        // With isSati false, the buff is still granted, but curGod, the event
                        // conditions and the origin god type stay unchanged.
                        if (isSati)
                        {
                            // 计算Event用 (before curGod changes, so the previous god's is cleared)
                            CheckCond();
                            curGod = this;
                            this.isSati = true;
                            isTattooAppearNextFloor = true;

                            // 刷新
                            GameData.SetOriginGodType(curGod.type);
                        }
                    }

                    // The buff's values become a zero-round affix with equal min and max, plus its
                    // trigger rate.
                    AffixBaseAttribute affix = new AffixBaseAttribute();
                    affix.affixDetail = buff.detail;
                    affix.affixDetailEn = buff.detailEn;
                    affix.round = 0;
                    affix.minVal = affix.maxVal = buff.effectVal;
                    affix.triggerRate = buff.triggerRate;

                    // If the factory gives no skill for this buff type, the loop moves on and
                    // currentLvl is not advanced.
                    AffixSkillBase skill = GodBuffAffixFacotry.GenerateByType(buff.type);
                    if (skill != null)
                    {
                        skill.godBuff = buff;
                        skill.SetAffixAttr(affix);
                        skill.SetOwner(Hero.GetInstance());

                        if (skill.isTargetSelf)
                        {
                            skill.SetTarget(Hero.GetInstance());
                        }

                        // Level 0 buffs go to the hero's god buff list, and all higher levels go
                        // to the learned list.
                        if (buff.level == 0)
                        {
                            Hero.GetInstance().godBuffSkillList.Add(skill);
                        }
                        else
                        {
                            Hero.GetInstance().godLearnedSkillList.Add(skill);
                        }

                        ++currentLvl;   // 激活Buff
                        return true;
                    }
                }
            }
        }

        return false;
    }

    // 额外Buff，目前的额外Buff用了被神灼印的dispatch方法
    public bool ExtraDebuff()
    {
        // extraDebuffList must already be set by InitGodAttr, since foreach over null throws. The
        // method returns true even when no skill is produced. No trigger rate is copied, unlike in
        // Sati.
        foreach (GodDebuffOutAttribute dsattr in extraDebuffList)
        {
            AffixBaseAttribute affix = new AffixBaseAttribute();
            affix.affixDetail = dsattr.detail;
            affix.affixDetailEn = dsattr.detailEn;
            affix.round = 0;
            affix.minVal = affix.maxVal = dsattr.effectVal;

            // Unknown types yield no skill and are skipped.
            AffixSkillBase skill = GodOutDebuffAffixFactory.GenerateByType(dsattr.type);
            if (skill != null)
            {
                skill.SetAffixAttr(affix);
                skill.SetOwner(Hero.GetInstance());

                if (skill.isTargetSelf)
                {
                    skill.SetTarget(Hero.GetInstance());
                }

                Hero.GetInstance().godDebuffSkillList.Add(skill);
            }
        }

        return true;
    }

    // 被神背叛
    public bool Betrayal()
    {
        // Uses the betrayal debuff factory, but the skills land in the same hero list as the extra
        // debuffs.
        foreach (GodDebuffAttribute dsattr in debuffList)
        {
            AffixBaseAttribute affix = new AffixBaseAttribute();
            affix.affixDetail = dsattr.detail;
            affix.affixDetailEn = dsattr.detailEn;
            affix.round = 0;
            affix.minVal = affix.maxVal = dsattr.effectVal;

            AffixSkillBase skill = GodDebuffAffixFactory.GenerateByType(dsattr.type);
            if (skill != null)
            {
                skill.SetAffixAttr(affix);
                skill.SetOwner(Hero.GetInstance());

                if (skill.isTargetSelf)
                {
                    skill.SetTarget(Hero.GetInstance());
                }

                Hero.GetInstance().godDebuffSkillList.Add(skill);
            }
        }

        // Unlike BetrayalByNoDebuff, isBetrayal stays true and betrayalCounts grows; currentLvl is
        // kept, so a later Sati resumes at the next level.
        isSati = false;
        isBetrayal = true;
        curGod = null;
        betrayalCounts++;

        // 刷新
        GameData.SetOriginGodType(GodType.eUnkonw);

        return true;
    }

    // 判断，如果背叛（包括通关），诅咒减成什么
    public void BetrayalByNoDebuff()
    {
        // Removes the hero's sati skills and drops the bond without adding debuffs or counting a
        // betrayal.
        Hero.GetInstance().ResetGodSatiSkillList();
        isSati = false;
        isBetrayal = false;
        curGod = null;

        // 刷新
        GameData.SetOriginGodType(GodType.eUnkonw);
    }

    public void Reset()
    {
        // Resets only this god's run state; the static curGod and betrayalCounts are untouched.
        isSati = false;
        isBetrayal = false;
        currentLvl = 0;
    }

    public void SetUnLockLevel(int lvl)
    {
        // No range check is done; a value at or above buffList.Count makes Sati return false.
        currentLvl = lvl;
    }

    public int GetUnLockLevel()
    {
        return currentLvl;
    }
}
