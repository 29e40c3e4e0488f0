// Stand-in for the Dialogue System's LuaWatchFrequency: when a Lua observer is checked.
namespace PixelCrushers.DialogueSystem
{
    public enum LuaWatchFrequency
    {
        EveryDialogueEntry
    }
}
