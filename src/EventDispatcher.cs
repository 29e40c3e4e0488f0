/*
 * Runs story events one at a time between the game and the Dialogue System. Triggers push events
 * into a shared static waiting list with ClampEvent. The InvokeEvents coroutine takes the head
 * only after the previous event finishes, writes hero stats, stars and event flags into Lua, then
 * spawns a short-lived NPC whose conversation plays the event. Lua observers on IsDialogueEnd,
 * EventState and EventResult finish the event, copy flags back to GameData and apply results.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using CdEngine;
using CdEngine.CommonUIControl;
using PixelCrushers.DialogueSystem;
using PixelCrushers.DialogueSystem.UnityGUI;
using Language.Lua;


class EventDispatcher : Singleton2Mono<EventDispatcher>
{
    //意味着，上一个已经完成，如果没有完成，就不会触发下一个
    protected bool isEventFinished = true;

    #region 事件触发器
    //唯一代表当前触发的事件
    public static EventAttribute curEvent = null;
    protected static List<EventAttribute> _eventWaitingList = new List<EventAttribute>();
    #endregion

    #region MonoBehaviour 函数
    protected void Start()
    {
        Singleton2Mono<EventDispatcher>.SetIntance(this);

        // These observers are checked at every dialogue entry, so a conversation's changes to
        // these variables are handled at its next entry.
        DialogueManager.AddLuaObserver("Variable['IsDialogueEnd']", LuaWatchFrequency.EveryDialogueEntry, OnDialogueEnd);
        DialogueManager.AddLuaObserver("Variable['EventState']", LuaWatchFrequency.EveryDialogueEntry, OnEventStateChanged);
        DialogueManager.AddLuaObserver("Variable['EventResult']", LuaWatchFrequency.EveryDialogueEntry, OnEventResult);

        // Lua numbers are doubles, which is why these helpers take and return double.
        Lua.RegisterFunction("ClampValue", this, typeof(EventDispatcher).GetMethod("ClampValue"));
        Lua.RegisterFunction("ChangeGodType2Num", this, typeof(EventDispatcher).GetMethod("ChangeGodType2Num"));
        Lua.RegisterFunction("ChangeMonsterType2Num", this, typeof(EventDispatcher).GetMethod("ChangeMonsterType2Num"));
        StartCoroutine(InvokeEvents());
    }
    #endregion

    #region lua应该调用的函数
    #region 对话结束后的函数调用
    /// <summary>
    /// Aborts the current event by dropping every queued event, stopping the conversation and
    /// freeing the dispatcher. If no "Dialogue Manager" object exists, the queue is still cleared
    /// but the current event stays unfinished.
    /// </summary>
    public void OnDialogueEnd()
    {
        _eventWaitingList.Clear();
        GameObject dmObj = GameObject.Find("Dialogue Manager");
        if (dmObj != null)
        {
            DialogueSystemController dialogueController = dmObj.GetComponent<DialogueSystemController>();
            dialogueController.StopConversation();
            isEventFinished = true;
            curEvent = null;
        }
    }

    /// <summary>
    /// A true value ends the current event. The variable is reset to false so that the next true
    /// counts as a new change.
    /// </summary>
    protected void OnDialogueEnd(LuaWatchItem item, PixelCrushers.DialogueSystem.Lua.Result val)
    {
        UnityEngine.Debug.Log("Dialogue end");
        if (val.AsBool)
        {
            curEvent = null;
            isEventFinished = true;
        }
        DialogueLua.SetVariable("IsDialogueEnd", false);
    }

    /// <summary>
    /// Each key must be the exact name of a QuestEventCondType member, or Enum.Parse throws; each
    /// value must be a bool. Clearing the variable lets the same table be set again and still be
    /// noticed.
    /// </summary>
    protected void OnEventStateChanged(LuaWatchItem item, PixelCrushers.DialogueSystem.Lua.Result val)
    {
        LuaTableWrapper tableWrapper = val.AsTable;
        if (tableWrapper == null)
            return;
        foreach (string key in tableWrapper.Keys)
        {
            QuestEventCondType type = (QuestEventCondType)Enum.Parse(typeof(QuestEventCondType), key);
            GameData.SetEvc(type, (bool)tableWrapper[key]);
        }
        DialogueLua.SetVariable("EventState", null);
        LoadEventStateInfo();
    }

    /// <summary>
    /// Each key names a QuestEventResultType. A plain value reaches the factory as a float (5
    /// becomes 5.0f), and a table value is passed as the table.
    /// </summary>
    protected void OnEventResult(LuaWatchItem item, PixelCrushers.DialogueSystem.Lua.Result val)
    {
        LuaTableWrapper tableWrapper = val.AsTable;
        if (tableWrapper == null || tableWrapper.luaTable == null)
            return;
        LuaTable list = (LuaTable)tableWrapper.luaTable;
        foreach (LuaValue t in list.Keys)
        {
            QuestEventResultType type = (QuestEventResultType)Enum.Parse(typeof(QuestEventResultType), t.ToString());
            PixelCrushers.DialogueSystem.Lua.Result eachResultAsFloat = new PixelCrushers.DialogueSystem.Lua.Result(list.GetValue(t));
            if (!eachResultAsFloat.IsTable)
                EventResultFactory.FactoryCreate(type, eachResultAsFloat.AsFloat);
            else
                EventResultFactory.FactoryCreate(type, (LuaTable)eachResultAsFloat.luaValue);
        }
        DialogueLua.SetVariable("EventResult", null);
    }
    #endregion

    /// <summary>
    /// Sets EventLetterDay once, while it is still 0 and the old-diary flag is on. It becomes the
    /// current task plus 3, 4 or 5, because the integer Random.Range excludes its maximum; task 10
    /// gives day 13 to 15.
    /// </summary>
    protected void LoadEventStateInfo()
    {
        if (GameData.EventLetterDay == 0 && GameData.evcList[QuestEventCondType.eHasOldDiary])
        {
            GameData.EventLetterDay = GameData.GetCurrentTask() + UnityEngine.Random.Range(3, 6);
        }
    }

    #endregion

    /// <summary>
    /// Adds the event only while fewer than maxPopupNum are waiting. With the default of 1, an
    /// event offered while another is queued is dropped, not retried.
    /// </summary>
    public static void ClampEvent(EventAttribute attr, int maxPopupNum = 1)
    {
        if (_eventWaitingList.Count < maxPopupNum)
            _eventWaitingList.Add(attr);
    }

    /// <summary>
    /// Returns a whole number from min to max inclusive after truncating both; ClampValue(2, 5.9)
    /// calls Range(2, 6) and yields 2, 3, 4 or 5.
    /// </summary>
    public double ClampValue(double min, double max)
    {
        return UnityEngine.Random.Range((int)min, (int)max + 1);
    }

    /// <summary>
    /// Turns an enum member name from Lua into its number; an unknown name makes Enum.Parse throw.
    /// </summary>
    public double ChangeGodType2Num(string typeStr)
    {
        return (int)Enum.Parse(typeof(GodType), typeStr);
    }

    public double ChangeMonsterType2Num(string s)
    {
        return (int)Enum.Parse(typeof(MonsterType), s);
    }

    /// <summary>
    /// Lua variables are refreshed before the NPC spawns, so the conversation reads current values.
    /// An event whose isAppearedOnce is 1 becomes 2 and is saved, which puts it outside the trigger
    /// checks that accept 1 or less. After a dispatch the loop waits one second; otherwise it
    /// checks again every frame.
    /// </summary>
    protected IEnumerator InvokeEvents()
    {
        while (true)
        {
            if (_eventWaitingList.Count > 0 && isEventFinished)
            {
                isEventFinished = false;

                curEvent = _eventWaitingList[0];
                UpdateUserLuaVars();
                UpdateUserStars();
                UpdateCurEventLuaVars();

                CreateEventObject(curEvent);
                _eventWaitingList.RemoveAt(0);

                if (curEvent.isAppearedOnce == 1)
                {
                    curEvent.isAppearedOnce++;
                    curEvent.updateInstanceMy();
                }

                yield return new WaitForSeconds(1);
            }
            yield return 0;
        }
    }

    /// <summary>
    /// Spawns the NPC prefab named after the event and points its conversation trigger and
    /// displayed name at the event, then destroys it after two seconds.
    /// </summary>
    protected void CreateEventObject(EventAttribute attr)
    {
        UnityEngine.Object pf = (UnityEngine.Object)Resources.Load(GameData.GetBattlePath("Npc"), typeof(GameObject)) as GameObject;

        GameObject curEventObj = (GameObject)Instantiate(pf) as GameObject;
        curEventObj.name = attr.npcName;
        ConversationTrigger convTrigger = curEventObj.GetComponent<ConversationTrigger>();
        if (convTrigger != null)
        {
            convTrigger.conversation = attr.conversationName;
        }
        OverrideActorName actorName = curEventObj.GetComponent<OverrideActorName>();
        if (actorName != null)
        {
            actorName.overrideName = attr.npcName;
        }
        Destroy(curEventObj, 2);
    }

    protected void UpdateCurEventLuaVars()
    {
        //event require variables
        float rand = UnityEngine.Random.Range(0f, 1f);
        DialogueLua.SetVariable("RandomSeed", rand);
    }

    /// <summary>
    /// Without a hero, nothing is written and Lua keeps its previous values; Deposit falls back to
    /// 0 when no arena is set.
    /// </summary>
    protected void UpdateUserLuaVars()
    {
        if (Hero.GetInstance() != null)
        {
            //for character status
            EquipAttribute attr = Hero.GetInstance().GetAttrValueByAction(AttrOperateAction.eGetAll);
            DialogueLua.SetVariable("Stamina", attr.stamina);
            DialogueLua.SetVariable("Intelligence", attr.intelligence);
            DialogueLua.SetVariable("Strength", attr.strength);
            DialogueLua.SetVariable("Dex", attr.dex);
            DialogueLua.SetVariable("Coins", GameData.curUserProp.goldCoins);
            DialogueLua.SetVariable("HeroType", Hero.GetInstance().heroType.ToString());
            DialogueLua.SetVariable("PropCount", PropUIManager.GetPropPanelCount());
            DialogueLua.SetVariable("IsLevelCleared", KillAllMonsterTask.isCompleted);

            if (SubSceneManager._arenaAttr != null)
            {
                DialogueLua.SetVariable("Deposit", SubSceneManager._arenaAttr.deposit);
            }
            else
            {
                DialogueLua.SetVariable("Deposit", 0);
            }
        }
    }

    /// <summary>
    /// Writes the counts for sub-types 1 to 4 into a Lua table named after the star type, keyed by
    /// sub-type name.
    /// </summary>
    protected void SetStarTableByStarType(SceneStarType type)
    {
        for (int i = 1; i < 5; i++)
        {
            SceneStarSubType sub = (SceneStarSubType)i;
            int num = UserStarsAttribute.GetStarNumsBySubType(GameData.userStarsList, type, sub);
            DialogueLua.SetItemField(type.ToString(), sub.ToString(), num);
        }
    }

    protected void UpdateUserStars()
    {
        if (Hero.GetInstance() != null)
        {
            SetStarTableByStarType(SceneStarType.eCopper);
            SetStarTableByStarType(SceneStarType.eSilver);
            SetStarTableByStarType(SceneStarType.eGold);
        }
        SetEventCondTableInLua();
    }

    /// <summary>
    /// Mirrors every GameData event flag into the Lua table EventCond, so conversations can test
    /// the flags EventManager checks.
    /// </summary>
    protected void SetEventCondTableInLua()
    {

        foreach (QuestEventCondType type in GameData.evcList.Keys)
        {
            DialogueLua.SetItemField("EventCond", type.ToString(), GameData.evcList[type]);
        }
    }
}
