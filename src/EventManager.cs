/*
 * Decides which story events from GameData.eventList are handed to the dispatcher. Start attaches
 * a single EventManager affix to the hero. On each AutoWork tick, unless the game is paused, it
 * runs the on-enter check when that flag is set, then checks four fixed event types. Each check
 * walks eventList from the end and takes events whose conditions match GameData.evcList, that have
 * appeared at most once and that pass a triggerRate roll. It queues them with
 * EventDispatcher.ClampEvent, removes them from the list and marks them checked.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CdEngine;
using PixelCrushers.DialogueSystem;

/// <summary>
/// 这类是事件的管理主体类
/// </summary>
class EventManager : EventAffixBase
{
    /// <summary>
    /// The running instance; Start replaces it after detaching the previous one from its target.
    /// </summary>
    public static EventManager manager = null;

    public EventManager()
    {
        isTargetSelf = true;
    }

    public static void Start()
    {
        if (manager != null)
        {
            Stop();
        }
        AffixBaseAttribute attr = new AffixBaseAttribute();
        attr.affixName = "EventManager";
        manager = new EventManager();
        manager.SetAffixAttr(attr);
        manager.SetOwner(Hero.GetInstance());
        manager.SetTarget(Hero.GetInstance());
    }

    public static void Stop()
    {
        manager.RemoveTarget();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (GameData.isPaused)
        {
            return false;
        }

        if (GameData.evcList[QuestEventCondType.eIsDisplayByEnter])
        {
            CheckEnterEventTrigger();
        }

        CheckEventTriggerByType(QuestEventType.eRoomOfOrcs2);
        CheckEventTriggerByType(QuestEventType.eResetMan2);
        CheckEventTriggerByType(QuestEventType.eMinionOfDemonRage2);
        CheckEventTriggerByType(QuestEventType.eHellKitchen2);

        return true;
    }

    #region 初始化弹出主角
    protected override bool Init()
    {
        GeneratePlayer();
        return base.Init();
    }
    #endregion

    /// <summary>
    /// Only non-random events carrying an eIsDisplayByEnter condition and matching isInSubScene
    /// qualify. The flag is cleared at the end whatever matched, so AutoWork runs this again only
    /// after the flag is set once more.
    /// </summary>
    public static void CheckEnterEventTrigger(bool isInSubScene = false)
    {
        // Walking from the end keeps the remaining indices valid when a matched event is removed.
        for (int i = GameData.eventList.Count - 1; i >= 0; i--)
        {
            EventAttribute attr = GameData.eventList[i];
            if (attr == null)
            {
                continue;
            }
            if (attr.isRandom == false && attr.isInSubScene == isInSubScene
                && attr.isAppearedOnce <= 1 && IsHasCond(attr.condList, QuestEventCondType.eIsDisplayByEnter)
                && CheckConds(attr.condList) && !attr.isChecked
                && CommonUtils.IsHit(attr.triggerRate))
            {
                EventDispatcher.ClampEvent(attr, 1);
                GameData.eventList.Remove(attr);
                attr.isChecked = true;
            }
        }
        GameData.evcList[QuestEventCondType.eIsDisplayByEnter] = false;
    }

    /// <summary>
    /// Unlike the other checks, this removes an event and marks it checked as soon as its
    /// conditions hold. That happens even when it was already checked or loses the triggerRate
    /// roll, so each such event gets one chance.
    /// </summary>
    public void CheckNonrandomEventTrigger()
    {

        for (int i = GameData.eventList.Count - 1; i >= 0; i--)
        {
            EventAttribute attr = GameData.eventList[i];
            if (attr == null)
            {
                continue;
            }
            if (attr.isRandom == false
                && attr.isAppearedOnce <= 1
                && CheckConds(attr.condList))
            {
                if (attr.isChecked == false && CommonUtils.IsHit(attr.triggerRate))
                {
                    EventDispatcher.ClampEvent(attr, 1);
                }
                GameData.eventList.Remove(attr);
                attr.isChecked = true;
            }
        }
        GameData.evcList[QuestEventCondType.eIsDisplayByEnter] = false;
    }


    /// <summary>
    /// 检查 指定类型 触发器
    /// </summary>
    public static void CheckEventTriggerByType(QuestEventType type)
    {
        // A matched event leaves eventList even if ClampEvent dropped it because an event was
        // already waiting.
        for (int i = GameData.eventList.Count - 1; i >= 0; i--)
        {
            EventAttribute attr = GameData.eventList[i];
            if (attr == null)
            {
                continue;
            }
            if (attr.isRandom == false
                && attr.type == type
                && attr.isAppearedOnce <= 1
                && CheckConds(attr.condList)
                && !attr.isChecked && CommonUtils.IsHit(attr.triggerRate))
            {
                EventDispatcher.ClampEvent(attr, 1);
                GameData.eventList.Remove(attr);
                attr.isChecked = true;
            }
        }
    }

    /// <summary>
    /// Picks random events by the same rules but returns the first match from the end instead of
    /// queuing it. The event is already removed and marked checked, and the result is null when
    /// nothing qualifies.
    /// </summary>
    public static EventAttribute GetOneRandomEvent(bool isInSubScene)
    {
        for (int i = GameData.eventList.Count - 1; i >= 0; i--)
        {
            EventAttribute attr = GameData.eventList[i];
            if (attr == null)
            {
                continue;
            }
            if (attr.isRandom == true
                && attr.isAppearedOnce <= 1
                && CheckConds(attr.condList)
                && !attr.isChecked
                && CommonUtils.IsHit(attr.triggerRate)
                && attr.isInSubScene == isInSubScene)
            {
                GameData.eventList.Remove(attr);
                attr.isChecked = true;
                return attr;
            }
        }
        return null;
    }

    #region 事件处理函数
    /// <summary>
    /// A null list or the eUnknow type never matches.
    /// </summary>
    protected static bool IsHasCond(List<EventCondAttribute> condList, QuestEventCondType type)
    {
        if (condList != null && type != QuestEventCondType.eUnknow)
        {
            foreach (EventCondAttribute cond in condList)
            {
                if (cond.type == type)
                {
                    return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// Each condition's expected value must equal the current flag, so a condition expecting false
    /// passes only while that flag is false. A null or empty list passes.
    /// </summary>
    protected static bool CheckConds(List<EventCondAttribute> condList)
    {
        if (condList == null)
        {
            return true;
        }

        foreach (EventCondAttribute condAttr in condList)
        {
            if (condAttr.cond != GameData.evcList[condAttr.type])
            {
                return false;
            }
        }

        return true;
    }

    #endregion

    #region 工具
    /// <summary>
    /// Loads the Player prefab from the battle resource path and names the new instance "Player".
    /// </summary>
    protected void GeneratePlayer()
    {
        UnityEngine.Object pf = (UnityEngine.Object)Resources.Load(GameData.GetBattlePath("Player"), typeof(GameObject)) as GameObject;

        GameObject playerObj = (GameObject)UnityEngine.Object.Instantiate(pf) as GameObject;
        playerObj.name = "Player";
    }
    #endregion
}
