/*
 * Turns one quest event result into a change on the hero or the dungeon. Soul values go through
 * MagicBltUI; HP, MP, coins, experience and levels go through Hero methods; blessings and curses
 * go through a BaseAttribute handed to AddAttribute with true. The LuaTable overload reduces a
 * table to one float and calls the float overload. Sign decides, by the enum name alone, whether a
 * Bless/Curse pair adds or subtracts val.
 */
using System.Collections.Generic;
using UnityEngine;
using Language.Lua;

/// <summary>
/// Carries out the results of a quest event that the dialogue's Lua reports (EventDispatcher):
/// each result type with its value. A result type with no case here has no effect.
/// </summary>
public class EventResultFactory
{
    /// <summary>
    /// Most cases truncate val with (int), so a soul restore of 2.7 gives 2; only eCurseOfHpByRate
    /// keeps the fraction, and eRestoreAllHp ignores val.
    /// </summary>
    public static void FactoryCreate(QuestEventResultType type, float val)
    {
        Hero hero = Hero.GetInstance();
        // Returning here also skips the log line and the results that do not need the hero, such
        // as soul changes and eGoNextLevel.
        if (hero == null)
        {
            return;
        }
        // A new attribute per call, so only the fields that a case sets carry the change.
        BaseAttribute attr = new BaseAttribute();
        switch (type)
        {
            case QuestEventResultType.eRestoreSoul:
                MagicBltUI.IncreaseVal((int)val);
                break;
            case QuestEventResultType.eRestoreAllSoul:
                MagicBltUI.IncreaseValToMax();
                break;
            case QuestEventResultType.eLoseSoul:
                MagicBltUI.DecreaseVal((int)val);
                break;
            case QuestEventResultType.eLoseAllSoul:
                MagicBltUI.ResetMagicVal();
                break;
            case QuestEventResultType.eBlessOfSoul:
                MagicBltUI.IncMaxLvl((int)val);
                break;
            case QuestEventResultType.eCurseOfSoul:
                // The curse passes a negative count: val 2 gives IncMaxLvl(-2).
                MagicBltUI.IncMaxLvl(-(int)val);
                break;
            case QuestEventResultType.eRestoreHp:
                hero.RestoreHp((int)val);
                break;
            case QuestEventResultType.eRestoreAllHp:
                // The float 1f is the whole life as a rate, unlike the int amount in eRestoreHp.
                hero.RestoreHp(1f);
                break;
            case QuestEventResultType.eRestoreMp:
                hero.RestoreMp((int)val);
                break;
            case QuestEventResultType.eGiveCoin:
                hero.ChangeGoldCoins((int)val);
                break;
            case QuestEventResultType.eLoseCoin:
                hero.ChangeGoldCoins(-(int)val);
                break;
            case QuestEventResultType.eBlessOfExp:
                hero.AddExp((int)val);
                break;
            case QuestEventResultType.eUpgrade:
                hero.ForceLevelUp();
                break;
            case QuestEventResultType.eMarkAllTrap:
                HelpBehavior.GetInstance().ShowAllTrap();
                break;
            case QuestEventResultType.eGoNextLevel:
                // Starts a random dungeon one task further on: task 3 goes to 4.
                DiabloScene.StartRandomDungeon(GameData.GetCurrentTask() + 1);
                break;
            // The blessings raise an attribute by val and the curses lower it.
            case QuestEventResultType.eBlessOfHp:
            case QuestEventResultType.eCurseOfHp:
                // Sign gives -1 for the curse: eCurseOfHp with val 10 sets hp to -10, and
                // eBlessOfHp with 10 sets it to 10.
                attr.hp = Sign(type) * (int)val;
                hero.AddAttribute(attr, true);
                break;
            case QuestEventResultType.eCurseOfHpByRate:
                // This rate curse has no blessing twin and does not use Sign: val 0.2 sets hpRate
                // to -0.2.
                attr.extAttr.hpRate = -val;
                hero.AddAttribute(attr, true);
                break;
            case QuestEventResultType.eBlessOfMp:
            case QuestEventResultType.eCurseOfMp:
                attr.magic = Sign(type) * (int)val;
                hero.AddAttribute(attr, true);
                break;
            case QuestEventResultType.eBlessOfStrength:
            case QuestEventResultType.eCurseOfStrength:
                attr.strength = Sign(type) * (int)val;
                hero.AddAttribute(attr, true);
                break;
            case QuestEventResultType.eBlessOfDex:
            case QuestEventResultType.eCurseOfDex:
                attr.dex = Sign(type) * (int)val;
                hero.AddAttribute(attr, true);
                break;
            case QuestEventResultType.eBlessOfIntelligence:
            case QuestEventResultType.eCurseOfIntelligence:
                attr.intelligence = Sign(type) * (int)val;
                hero.AddAttribute(attr, true);
                break;
            case QuestEventResultType.eBlessOfStamina:
            case QuestEventResultType.eCurseOfStamina:
                attr.stamina = Sign(type) * (int)val;
                hero.AddAttribute(attr, true);
                break;
            case QuestEventResultType.eBlessOfAllAttr:
            case QuestEventResultType.eCurseOfAllAttr:
                // One value goes to all four fields: eCurseOfAllAttr with 3 lowers strength, dex,
                // intelligence and stamina by 3 each.
                attr.strength = attr.dex = attr.intelligence = attr.stamina = Sign(type) * (int)val;
                hero.AddAttribute(attr, true);
                break;
            case QuestEventResultType.eBlessOfLucky:
            case QuestEventResultType.eCurseOfLucky:
                attr.extAttr.mf = Sign(type) * (int)val;
                hero.AddAttribute(attr, true);
                break;
            case QuestEventResultType.eBlessOfAtk:
            case QuestEventResultType.eCurseOfAtk:
                attr.extAttr.dmgExtra = Sign(type) * (int)val;
                hero.AddAttribute(attr, true);
                break;
        }
        // Runs for every type, including those with no case.
        Debug.Log("Event result " + type + " => " + val);
    }

    /// <summary>
    /// A table gives a range {min, max}; the result takes a value in it.
    /// </summary>
    public static void FactoryCreate(QuestEventResultType type, LuaTable table)
    {
        List<float> vals = new List<float>();
        // Values are gathered in the table's key order, which decides which two become the range
        // bounds.
        foreach (LuaValue key in table.Keys)
        {
            // Each Lua value is read as a float through the Dialogue System's Lua Result wrapper.
            vals.Add(new PixelCrushers.DialogueSystem.Lua.Result(table.GetValue(key)).AsFloat);
        }
        if (vals.Count == 0)
        {
            // An empty table has no effect at all.
            return;
        }
        // Two or more values give a float between the first two (UnityEngine.Random.Range with
        // floats includes both ends), so {5, 10} may give 7.3; extra entries are ignored and a
        // single value is used as it is.
        float val = vals.Count > 1 ? Random.Range(vals[0], vals[1]) : vals[0];
        FactoryCreate(type, val);
    }

    protected static int Sign(QuestEventResultType type)
    {
        // Depends only on the name's prefix, so a new curse type has to be named eCurseOf... to be
        // negative.
        return type.ToString().StartsWith("eCurseOf") ? -1 : 1;
    }
}
