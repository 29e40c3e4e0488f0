/*
 * Copies the actor name from the GUILabel on this object into the displayName label, using that
 * name's localized entry when it is non-empty and the raw text otherwise. It runs at Start and
 * then every frame, so later name changes carry over.
 */
using UnityEngine;
using PixelCrushers.DialogueSystem;
using PixelCrushers.DialogueSystem.UnityGUI;
using CdEngine;
using Codeplex.Data;

class ActorNameLocalize : MonoBehaviour
{
    public GUILabel displayName;
    //this one to show actor name, display on the screen
    protected GUILabel actorName;
    protected string localizeName;

    void Start()
    {
        this.actorName = this.gameObject.GetComponent<GUILabel>();
        Localize();
    }

    // Update is called once per frame
    void Update()
    {
        Localize();
    }

    void Localize()
    {
        // Does nothing until both labels exist and a name is set, so displayName keeps its
        // previous text and active state.
        if (displayName != null && actorName != null && actorName.text != string.Empty)
        {

            localizeName = actorName.localizedText[actorName.text];
            if (localizeName != null && localizeName.Length > 0)
            {
                displayName.text = localizeName;
            }
            else
            {
                displayName.text = actorName.text;
            }

            displayName.gameObject.SetActive(true);
        }
    }

}
