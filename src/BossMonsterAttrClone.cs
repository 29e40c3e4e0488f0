/*
 * Boss monster template from monster_boss_templete. The three static loaders fetch rows through
 * DbObjectBase, then run SetExp, SetLanguage and InitAttr on each row; InitAttr fills the skill,
 * affix and passive-skill lists from bind tables keyed by id and monsterLvlType. SetToMonster then
 * copies the prepared template onto a Monster.
 */
using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
[DBTableAttr("monster_boss_templete")]
public class BossMonsterAttrClone : BaseAttrClone<BossMonsterAttrClone>
{
    /// <summary>
    /// Hides BaseAttrClone's untagged level, so code typed as BossMonsterAttrClone reads this
    /// tagged value.
    /// </summary>
    [DBFieldAttr("level")]
    public int level;

    [DBFieldAttr("hp")]
    public int hp;


    [DBFieldAttr("damage")]
    public int damage;


    [DBFieldAttr("type")]
    public MonsterType monsterType;


    [DBFieldAttr("give_exp")]
    public float giveExp;


    [DBFieldAttr("tc_id")]
    public int tcId;


    [DBFieldAttr("wave")]
    public string wave;


    [DBFieldAttr("armor")]
    public float armor;


    [DBFieldAttr("resist_rate")]
    public float resistRate;


    [DBFieldAttr("range_mode")]
    public AttackRange rangeMode;


    [DBFieldAttr("attack_mode")]
    public AttackMode attackMode;


    [DBFieldAttr("magic_type")]
    public MagicType magicType;

    /// <summary>
    /// Stays 0 for a boss unless set elsewhere: SetExp copies giveExp in only when monsterLvlType
    /// is not eBoss, and eBoss is the default.
    /// </summary>
    public float giveExpMulti;
    
    public int appearNums;

    public int tokenCoins;

    [DBFieldAttr("scene_mode")]
    public SceneMode sceneMode = SceneMode.eNormal;


    /// <summary>
    /// Untagged, so it keeps eBoss unless changed in code; InitAttr passes it to every bind-table
    /// lookup.
    /// </summary>
    public MonsterLevelType monsterLvlType = MonsterLevelType.eBoss;


    public int minFloor = 1;


    public int maxFloor = 1;


    public System.Collections.ArrayList passiveSkillList = new System.Collections.ArrayList();


    public System.Collections.ArrayList affixList = new System.Collections.ArrayList();

    public void SetToMonster(Monster monster)
    {
        // Refreshes baseAttr before the copy, so the copy onto the Monster, driven by Monster's
        // public field list, works from current values.
        SetToBaseAttr();

        System.Reflection.FieldInfo[] fieldInfos = monster.GetType().GetFields(System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance);

        CommonUtils.CopyFields(fieldInfos, null, monster, this);
    }

    public void SetLanguage()
    {
        // Unlike ValidateContent, this keeps the English fields, so repeating the call gives the
        // same result.
        if (!GameData.forceChinese)
        {
            actorName = actorNameEn;
            actorDetail = actorDetailEn;
        }
    }

    public void SetExp()
    {
        if (monsterLvlType != MonsterLevelType.eBoss)
        {
            giveExpMulti = giveExp;
        }
    }

    /// <summary>
    /// Appends without clearing, so a second call duplicates every entry, and the loaders call it
    /// once per fresh object; a null list from a lookup would throw at its foreach.
    /// </summary>
    protected void InitAttr()
    {

        List<MonsterActiveSkillAttribute> activeSkillList = MonsterActiveSkillBindTemplete.GetMonsterActiveSkillList(id, monsterLvlType);
        foreach (MonsterActiveSkillAttribute skill in activeSkillList)
        {
            skillList.Add(skill);
        }

        List<MonsterAffixAttribute> affList = MonsterAffixBindTemplete.GetAffixList(id, monsterLvlType);

        foreach (MonsterAffixAttribute aff in affList)
        {
            affixList.Add(aff);
        }

        List<MonsterPassiveSkillAttribute> passiveSkillListTemp = MonsterPassiveSkillBindTemplete.GetMonsterPassiveSkillList(id, monsterLvlType);

        foreach (MonsterPassiveSkillAttribute skill in passiveSkillListTemp)
        {
            passiveSkillList.Add(skill);
        }
    }

    public static BossMonsterAttrClone GetMonsterById(int id)
    {
        BossMonsterAttrClone mac = getClassWithId(id, false);

        if (mac != null)
        {
            mac.SetExp();
            mac.SetLanguage();
            mac.InitAttr();
        }

        return mac;
    }

    public static List<BossMonsterAttrClone> GetMonsterListByFloor(int index)
    {
        List<BossMonsterAttrClone> results;
        List<TripleItem> filterContent = new List<TripleItem>();
        // Keeps rows whose floor range contains index: index 3 matches min 1 max 5 but not min 4
        // max 6.
        filterContent.Add(new TripleItem("min_floor", "<=", index.ToString()));
        filterContent.Add(new TripleItem("max_floor", ">=", index.ToString()));
        results = get_ClassWithSelectCondition(filterContent, null, false);

        if (results != null)
        {
            foreach (BossMonsterAttrClone result in results)
            {
                result.SetExp();
                result.SetLanguage();
                result.InitAttr();
            }
        }

        return results;
    }

    public static List<BossMonsterAttrClone> GetAllMonsterList()
    {
        // A null query result is returned as is; no row is filtered out.
        List<BossMonsterAttrClone> results = getClassArray(false);
        if (results != null)
        {
            foreach (BossMonsterAttrClone result in results)
            {
                result.SetExp();
                result.SetLanguage();
                result.InitAttr();
            }
        }

        return results;
    }
}
