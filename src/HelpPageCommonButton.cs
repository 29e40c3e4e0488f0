/*
 * Close button that destroys the help page object assigned to helpPage.
 */
using UnityEngine;

public class HelpPageCommonButton : CommonClickButton 
{
    //--fields
    public GameObject helpPage;

    public void OnCloseBtnClick()
    {
        NGUITools.Destroy(helpPage);
    }
}
