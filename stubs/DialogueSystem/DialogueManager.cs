// Stand-in for the Dialogue System's DialogueManager: the Lua observers and the start of
// conversations.
using System.Collections.Generic;

namespace PixelCrushers.DialogueSystem
{
    public static class DialogueManager
    {
        // The title of the conversation that a trigger started last.
        public static string LastConversationStarted;

        static List<LuaWatchItem> luaWatchers = new List<LuaWatchItem>();

        public static void AddLuaObserver(string luaExpression, LuaWatchFrequency frequency, LuaChangedDelegate luaChangedHandler)
        {
            luaWatchers.Add(new LuaWatchItem(luaExpression, luaChangedHandler));
        }

        // Conversations are assets of the scene and none exists here, so a started conversation
        // has no entries to run: it ends as it starts.
        public static void StartConversation(string title)
        {
            LastConversationStarted = title;
        }

        // The Lua changes only through DialogueLua and Lua.Run, as a dialogue entry's script changes
        // it, so the observers (every one is EveryDialogueEntry) are checked after each change.
        internal static void NotifyLuaObservers()
        {
            foreach (LuaWatchItem item in luaWatchers.ToArray())
            {
                // An observer goes with the scene object that added it, as the controller that
                // holds it in the plug-in goes with the scene.
                if (item.luaChangedHandler.Target is UnityEngine.Object owner && owner == null)
                {
                    luaWatchers.Remove(item);
                    continue;
                }
                item.Check();
            }
        }
    }
}
