/*
 * One tattoo slot: its icon and highlight sprites, plus the god buff that CommonTooltipTatoo
 * assigns in RefreshView and reads when this slot is selected.
 */
using UnityEngine;

public class CommonTooltipTattooButton : MonoBehaviour
{
    public UISprite iconSprite;
    public UISprite selectedSprite;

    private GodBuffAttribute mAttr;

    public GodBuffAttribute Attr
    {
        get
        {
            return mAttr;
        }
        set
        {
            mAttr = value;
        }
    }

    private void OnClick()
    {

    }
}
