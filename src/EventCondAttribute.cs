/*
 * Event condition rows, each pairing a condition type with the required boolean. GetByEventId
 * returns all rows for one event as the as-cast query result, which can be null.
 */
using UnityEngine;
using System.Collections.Generic;

[DBTableAttr("event_cond_templete")]
public class EventCondAttribute : DbObjectBase<EventCondAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("event_id")]
    public int eventId;

    [DBFieldAttr("type")]
    public QuestEventCondType type;

    [DBFieldAttr("cond")]
    public bool cond;

    public EventCondAttribute()
    {
    }

    public static List<EventCondAttribute> GetByEventId(int eventId)
    {
        List<TripleItem> query = new List<TripleItem>();
        query.Add(new TripleItem("event_id", "=", eventId.ToString()));
        return get_ClassWithSelectCondition(query) as List<EventCondAttribute>;
    }
}
