/*
 * Keeps one shared instance of a monster skill for each MonsterActiveSkillType in the static
 * skillMap.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonsterSkillImpBase : SkillBase {
    // 技能具体类型的静态引用缓存
    public static Dictionary <MonsterActiveSkillType, MonsterSkillImpBase> skillMap = new Dictionary<MonsterActiveSkillType, MonsterSkillImpBase>();
    // 技能类型
    protected MonsterActiveSkillType skillType;
    // 读档恢复时不再重复施加效果
    public bool isResumeOnShot;

    public MonsterSkillImpBase () {
        // With display updates off, SetTarget never marks a release slot on the coder.
        isNeedUpdatedisplay = false;
    }

    public static MonsterSkillImpBase AddInst (MonsterActiveSkillType type, System.Type classType) {
        // A type already in the map returns its stored instance and ignores classType.
        if (skillMap.ContainsKey (type)) {
            return skillMap [type];
        }

        // Activator needs a public parameterless constructor, and the cast fails if classType does
        // not derive from MonsterSkillImpBase.
        MonsterSkillImpBase inst = (MonsterSkillImpBase) System.Activator.CreateInstance (classType);
        if (inst != null) {
            inst.skillType = type;
            skillMap [type] = inst;
        }

        return inst;
    }

    public static void RemoveInst (MonsterActiveSkillType type) {
        if (skillMap.ContainsKey (type)) {
            skillMap.Remove (type);
        }
    }
}
