/*
 * Reads the monster_passive_skill table, whose rows bind a passive skill id to a monster id and a
 * star level, and turns one monster's bindings into skill attributes. GetMonsterPassiveSkillList
 * filters the table by monster and level, then looks up each bound skill's template by id. It
 * swaps the template text to English unless Chinese is forced, and copies the template into a new
 * MonsterPassiveSkillAttribute.
 */
using UnityEngine;
using System.Collections.Generic;

[DBTableAttr("monster_passive_skill")]
public class MonsterPassiveSkillBindTemplete : DbObjectBase<MonsterPassiveSkillBindTemplete> {

    //词缀ID
    [DBFieldAttr("id")]
    public int id;
   
	//怪物ID
	[DBFieldAttr("monster_id")]
	public int monsterId;

	//技能ID
	[DBFieldAttr("passive_skill_id")]
	public int skillId;

    //怪物星级
    [DBFieldAttr("level_type")]
    public MonsterLevelType levelType;

    public static List<MonsterPassiveSkillAttribute> GetMonsterPassiveSkillList(int monsterId, MonsterLevelType lvlType) {
        var blist = new List<TripleItem>();
        blist.Add(new TripleItem("monster_id", "=", monsterId.ToString()));
        // The level is matched by the enum's text form, which for a named value is its member name
        // rather than its number.
        blist.Add(new TripleItem("level_type", "=", lvlType.ToString()));
        var bindList = get_ClassWithSelectCondition(blist);
        List<MonsterPassiveSkillAttribute> resultList = new List<MonsterPassiveSkillAttribute>();
        if (bindList != null) {
            foreach (MonsterPassiveSkillBindTemplete bind in bindList) {

                // A binding whose skill id has no template row is skipped, so the result can be
                // shorter than the binding list.
                MonsterPassiveSkillTemplete temp = MonsterPassiveSkillTemplete.getClassWithId(bind.skillId);

                if (temp != null) {
                    //本地化
                    if (!GameData.forceChinese) {
                        // The swap writes onto the template object itself, before copying, so the
                        // attribute built below gets the English name and detail.
                        temp.affixName = temp.affixNameEn;
                        temp.affixDetail = temp.affixDetailEn;
                    }

                    MonsterPassiveSkillAttribute attr = new MonsterPassiveSkillAttribute();
                    temp.Set2SkillAttr(attr);
                    resultList.Add(attr);
                }
            }
        }

        // The list is built before the query, so it comes back empty rather than null when nothing
        // matches.
        return resultList;
    }
					
}
