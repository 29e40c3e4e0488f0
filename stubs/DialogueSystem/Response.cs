// Stand-in for the Dialogue System's Response (a reply offered by the dialogue UI). No member of
// it is called.
namespace PixelCrushers.DialogueSystem
{
    public class Response
    {
    }
}
