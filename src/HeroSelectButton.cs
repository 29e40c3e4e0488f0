/*
 * Handles the back and confirm buttons, which both open a loading transition through
 * CommonTooltip.
 */
using UnityEngine;

public class HeroSelectButton : CommonClickButton
{
    public HeroAttrClone attr;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnBackClick()
    {
        Debug.Log("dddd");
        CommonTooltip.Instance.ShowLoading("main", true, true);
    }
    public void OnSelectClick()
    {
        // A null attr or id 0 skips saving the chosen hero, but loading still happens.
        if(attr != null && attr.id != 0)
        {
            HeroDatabase.UpdateConquerCheckPoint(GameData.uuid, attr.id);
        }
        CommonTooltip.Instance.ShowLoading("main", true, true);
    }
}
