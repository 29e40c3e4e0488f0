/*
 * Serializable, clonable skill data: level, effect value, cooldown and duration in rounds, MP
 * cost, stat requirements, three sprite names, and two-language text. The sprite properties fall
 * back to a shared default image, and GetSkillCost formats the MP cost with a localized pattern.
 */
using System;

[Serializable]
public class SkillBaseAttribute : Clonable
{
    // ID
    public int id;
    // 等级
    public int level;
    // 效果值
    public float val;
    // 回合数
    public int coolRound;
    // 持续回合数
    public int round;

    // MP消耗
    public int mpCost;

    // 请求strength
    public int reqStrength;

    // 请求dex
    public int reqDex;

    // 请求智力
    public int reqIntelligence;

    // 请求stamina
    public int reqStamina;

    // 普通图片名
    public string normalSprite;

    // 悬停图片名
    public string hoverSprite;

    // 禁用图片名
    public string disableSprite;

    // 名称
    public string skillName = "skill";

    // en名称
    public string skillNameEn = "skill";

    // 说明
    public string skillDetail = "hero skill";

    // 英文说明
    public string skillDetailEn = "hero skill";

    // 利用NormalSprite取到的值为空的话则返回默认值
    public string NormalSprite
    {
        get
        {
            // A null or empty name both give "skill_default", so the UI always gets a sprite name
            // even when the data leaves it blank.
            if (string.IsNullOrEmpty(normalSprite))
            {
                return "skill_default";
            }
            else
            {
                return normalSprite;
            }
        }
    }


    // 利用HoverSprite取到的值为空的话则返回默认值
    public string HoverSprite
    {
        get
        {
            // This follows the same fallback as NormalSprite, so every skill with no hover image
            // shares the default one.
            if (string.IsNullOrEmpty(hoverSprite))
            {
                return "skill_default";
            }
            else
            {
                return hoverSprite;
            }
        }
    }

    // 利用DisableSprite取到的值为空的话则返回默认值
    public string DisableSprite
    {
        get
        {
            // Same fallback again, so the normal, hover and disabled sprites can all end up as the
            // same default image.
            if (string.IsNullOrEmpty(disableSprite))
            {
                return "skill_default";
            }
            else
            {
                return disableSprite;
            }
        }
    }

    public string GetSkillCost()
    {
        // The mpCost is inserted into the localized at_cost_mana pattern.
        return string.Format(Localization.Get("at_cost_mana"), mpCost);
    }
}
