/*
 * When it starts, scrolls the help page's scroll view back to its start, if one is assigned.
 */
using UnityEngine;

public class HelpPageInit : MonoBehaviour 
{
    //--fields
    public UIScrollView dragPanel;

    protected void Start()
    {
        //重置滑动位置
        if (dragPanel != null)
        {
            dragPanel.ResetPosition();
        }
    }
}
