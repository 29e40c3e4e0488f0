// Stand-in for the Dialogue System's LuaTableWrapper: a Lua table read with string keys.
using System.Collections.Generic;
using Language.Lua;

namespace PixelCrushers.DialogueSystem
{
    public class LuaTableWrapper
    {
        public LuaTable luaTable;

        public LuaTableWrapper(LuaTable luaTable)
        {
            this.luaTable = luaTable;
        }

        public IEnumerable<string> Keys
        {
            get
            {
                foreach (LuaValue key in luaTable.Keys)
                    yield return key.ToString();
            }
        }

        // The field as a C# value: bool, double, string, or null for nil.
        public object this[string key]
        {
            get { return luaTable.value.Table.Get(key).ToObject(); }
        }
    }
}
