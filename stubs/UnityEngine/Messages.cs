// Stand-in for the Unity engine: how the engine finds and calls a script's message methods
// (Awake, Update, OnClick ...) by name, private ones and those of base classes included.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> cache = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        // With noArgument only a method without parameters counts (the engine's own messages).
        internal static MethodInfo Find(Type type, string methodName, bool noArgument)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, noArgument ? methodName + "()" : methodName);
            MethodInfo found;
            if (cache.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == methodName && m.GetParameters().Length <= (noArgument ? 0 : 1) && !m.ContainsGenericParameters)
                    {
                        if (found == null || m.GetParameters().Length < found.GetParameters().Length) found = m;
                    }
                }
                if (found != null) break;
            }
            cache[key] = found;
            return found;
        }

        // Calls the method with the value when it takes one; a routine it returns runs as a
        // coroutine. An exception of the method is thrown on, unwrapped, when rethrow is set.
        internal static bool Call(Component target, string methodName, object value, bool rethrow)
        {
            return Call(target, Find(target.GetType(), methodName, false), value, rethrow);
        }

        internal static bool Call(Component target, MethodInfo m, object value, bool rethrow)
        {
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length == 1 && value == null && ps[0].ParameterType.IsValueType) value = Activator.CreateInstance(ps[0].ParameterType);
            object result;
            try
            {
                result = m.Invoke(target, ps.Length == 0 ? null : new object[] { value });
            }
            catch (TargetInvocationException e)
            {
                if (rethrow) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                EngineLoop.Report(e.InnerException);
                return true;
            }
            System.Collections.IEnumerator routine = result as System.Collections.IEnumerator;
            if (routine != null && target is MonoBehaviour) ((MonoBehaviour)target).StartCoroutine(routine);
            return true;
        }
    }
}
