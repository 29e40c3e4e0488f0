// Stand-in for the Dialogue System's Lua access (PixelCrushers.DialogueSystem.Lua): one Lua
// environment, run by the MoonSharp interpreter, that holds the Variable and Item tables.
using System;
using System.IO;
using System.Reflection;
using Language.Lua;
using MoonSharp.Interpreter;

namespace PixelCrushers.DialogueSystem
{
    public static class Lua
    {
        internal static readonly Script environment = NewEnvironment();

        static Script NewEnvironment()
        {
            // MoonSharp takes the engine stand-in's UnityEngine types for Unity, looks for Unity's
            // assembly to load Lua script assets from and prints that it found none. No script
            // asset is loaded here, so that print is kept out of the output.
            TextWriter output = Console.Out;
            Console.SetOut(TextWriter.Null);
            Script script = new Script();
            Console.SetOut(output);
            script.DoString("Variable = {} Item = {}");
            return script;
        }

        // Runs Lua code, as a dialogue entry's script does, and gives the value it returns.
        public static Result Run(string luaCode)
        {
            Result result = new Result(LuaValue.From(environment.DoString(luaCode)));
            DialogueManager.NotifyLuaObservers();
            return result;
        }

        // Makes the method callable from Lua code by this name.
        public static void RegisterFunction(string functionName, object target, MethodInfo method)
        {
            environment.Globals[functionName] = DynValue.NewCallback((context, args) =>
            {
                ParameterInfo[] parameters = method.GetParameters();
                object[] values = new object[parameters.Length];
                for (int i = 0; i < parameters.Length; i++)
                {
                    values[i] = args[i].ToObject(parameters[i].ParameterType);
                }
                return DynValue.FromObject(environment, method.Invoke(target, values));
            });
        }

        // A Lua value as the C# side reads it.
        public class Result
        {
            public LuaValue luaValue;

            public Result(LuaValue luaValue)
            {
                this.luaValue = luaValue;
            }

            public bool IsTable { get { return luaValue is LuaTable; } }

            // Lua truth: nil and false are false, every other value true.
            public bool AsBool { get { return luaValue.value.CastToBool(); } }

            public float AsFloat { get { return (float)(luaValue.value.CastToNumber() ?? 0); } }

            public LuaTableWrapper AsTable { get { return IsTable ? new LuaTableWrapper((LuaTable)luaValue) : null; } }
        }
    }
}
