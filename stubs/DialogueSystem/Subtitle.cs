// Stand-in for the Dialogue System's Subtitle (a line shown by the dialogue UI). No member of it
// is called.
namespace PixelCrushers.DialogueSystem
{
    public class Subtitle
    {
    }
}
