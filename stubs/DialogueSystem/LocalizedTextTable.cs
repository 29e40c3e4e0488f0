// Stand-in for the Dialogue System's localized text table, an asset that the scene assigns. No
// such asset exists here, so no field has a localized text.
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    public class LocalizedTextTable : ScriptableObject
    {
        public string this[string fieldName]
        {
            get { return null; }
        }
    }
}
