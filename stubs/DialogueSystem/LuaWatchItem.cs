// Stand-in for the Dialogue System's Lua watch item: a Lua expression whose handler is called
// with the new value when the value changes.
using Language.Lua;
using MoonSharp.Interpreter;

namespace PixelCrushers.DialogueSystem
{
    public delegate void LuaChangedDelegate(LuaWatchItem luaWatchItem, Lua.Result newValue);

    public class LuaWatchItem
    {
        public LuaChangedDelegate luaChangedHandler;
        protected DynValue expression;
        protected DynValue currentValue;

        public LuaWatchItem(string luaExpression, LuaChangedDelegate luaChangedHandler)
        {
            this.luaChangedHandler = luaChangedHandler;
            expression = Lua.environment.LoadString("return " + luaExpression);
            currentValue = Lua.environment.Call(expression);
        }

        public void Check()
        {
            DynValue newValue = Lua.environment.Call(expression);
            if (newValue.Equals(currentValue))
                return;
            // Kept before the handler runs, since the handler may change the Lua again.
            currentValue = newValue;
            luaChangedHandler(this, new Lua.Result(LuaValue.From(newValue)));
        }
    }
}
