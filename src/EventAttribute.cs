/*
 * Loads quest event templates with their localized texts and condition lists. ResetEvent re-arms
 * the appearance flag of events after a clear. condList and isChecked are not table columns, so
 * they exist only on loaded objects.
 */
using UnityEngine;
using System.Collections.Generic;

[DBTableAttr("event_templete")]
public class EventAttribute : DbObjectBase<EventAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("type")]
    public QuestEventType type;

    [DBFieldAttr("name")]
    public string name;

    [DBFieldAttr("name_en")]
    public string nameEn;	    

    [DBFieldAttr("detail")]
    public string detail;

    [DBFieldAttr("detail_en")]
    public string detailEn;

    [DBFieldAttr("trigger_rate")]
    public float triggerRate;
	
	[DBFieldAttr("npc_name")]
	public string npcName;	
	
	[DBFieldAttr("conversation_name")]
	public string conversationName;

    [DBFieldAttr("is_random")]
    public bool isRandom;

    [DBFieldAttr("sprite_name")]
    public string spriteName;

    [DBFieldAttr("is_in_sub_scene")]
    public bool isInSubScene;

    [DBFieldAttr("is_appeared_once")]
    public int isAppearedOnce = 0;	// default trigger-able

    public List<EventCondAttribute> condList;   // list

    /// <summary>
    /// Not a table field, so it starts false on every load.
    /// </summary>
    public bool isChecked;

    public EventAttribute()
    {
    }

    public static List<EventAttribute> GetEventsList()
    {
        // Returns null when the load yields no list, and callers must handle that.
        List<EventAttribute> list = getClassArray(false) as List<EventAttribute>;
        if (list != null)
        {
            foreach (EventAttribute item in list)
            {
                if (!GameData.forceChinese)
                {
                    item.name = item.nameEn;
                    item.detail = item.detailEn;
                }

                // Each event runs its own condition query, so n events cost n + 1 queries.
                item.condList = EventCondAttribute.GetByEventId(item.id);
            }
        }

        return list;
    }

    public static void ResetEvent()
    {
        // Reloads every event, and so every condition list, although only isAppearedOnce is used
        // here.
        List<EventAttribute> eventList = GetEventsList();
        if (CommonUtils.IsNotEmpty(eventList))
        {
            foreach (EventAttribute item in eventList)
            {
                // 每次通关都要初始化是否触发
                if (item.isAppearedOnce > 1)
                {
                    // A stored 2 becomes 1 and only that row is saved; 0 and 1 are left as they
                    // are.
                    item.isAppearedOnce = 1;
                    item.updateInstanceMy(null, null);
                }
            }
        }
    }
}
