// Stand-in for the Dialogue System's Lua interpreter (Language.Lua): a Lua table.
using System.Collections.Generic;
using MoonSharp.Interpreter;

namespace Language.Lua
{
    public class LuaTable : LuaValue
    {
        internal LuaTable(DynValue value) : base(value)
        {
        }

        public IEnumerable<LuaValue> Keys
        {
            get
            {
                foreach (DynValue key in value.Table.Keys)
                    yield return From(key);
            }
        }

        public LuaValue GetValue(LuaValue key)
        {
            return From(value.Table.Get(key.value));
        }
    }
}
