// Stand-in for the Dialogue System's DialogueLua: reads and writes the Lua Variable and Item
// tables from C#.
using Language.Lua;
using MoonSharp.Interpreter;

namespace PixelCrushers.DialogueSystem
{
    public static class DialogueLua
    {
        public static void SetVariable(string variable, object value)
        {
            Lua.environment.Globals.Get("Variable").Table.Set(variable, DynValue.FromObject(Lua.environment, value));
            DialogueManager.NotifyLuaObservers();
        }

        public static Lua.Result GetVariable(string variable)
        {
            return new Lua.Result(LuaValue.From(Lua.environment.Globals.Get("Variable").Table.Get(variable)));
        }

        // Item[item][field] = value; the item's table is made when it has none yet.
        public static void SetItemField(string item, string field, object value)
        {
            Table items = Lua.environment.Globals.Get("Item").Table;
            if (items.Get(item).IsNil())
            {
                items.Set(item, DynValue.NewTable(Lua.environment));
            }
            items.Get(item).Table.Set(field, DynValue.FromObject(Lua.environment, value));
            DialogueManager.NotifyLuaObservers();
        }
    }
}
