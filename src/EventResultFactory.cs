using Language.Lua;

/// <summary>
/// Carries out the results of a quest event that the dialogue's Lua reports.
/// </summary>
public class EventResultFactory
{
    public static void FactoryCreate(QuestEventResultType type, float val)
    {
    }

    public static void FactoryCreate(QuestEventResultType type, LuaTable table)
    {
    }
}
