// Stand-in for the Dialogue System's Lua interpreter (Language.Lua): a Lua value, held as a value
// of the MoonSharp interpreter that runs the Lua here.
using MoonSharp.Interpreter;

namespace Language.Lua
{
    public class LuaValue
    {
        internal readonly DynValue value;

        internal LuaValue(DynValue value)
        {
            this.value = value;
        }

        internal static LuaValue From(DynValue value)
        {
            return value.Type == DataType.Table ? new LuaTable(value) : new LuaValue(value);
        }

        // As Lua prints it: a string without quotes, a number as 10 or 2.5.
        public override string ToString()
        {
            return value.ToPrintString();
        }
    }
}
