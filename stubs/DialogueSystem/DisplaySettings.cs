// Stand-in for the Dialogue System's display settings of the controller.
namespace PixelCrushers.DialogueSystem
{
    [System.Serializable]
    public class DisplaySettings
    {
        public LocalizationSettings localizationSettings = new LocalizationSettings();

        [System.Serializable]
        public class LocalizationSettings
        {
            // The language the conversation lines are shown in.
            public string language = string.Empty;
        }
    }
}
