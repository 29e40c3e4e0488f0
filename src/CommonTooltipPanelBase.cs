/*
 * Keeps a static queue of tooltip panels in which only the head is shown. Show appends a panel and
 * begins it only when it is alone, and UnShow ends the head and begins the next one. For example,
 * A.Show and then B.Show leaves B waiting; A.UnShow then ends A and begins B.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CommonTooltipPanelBase : MonoBehaviour
{
    public static List<CommonTooltipPanelBase> list = new List<CommonTooltipPanelBase>();

    public void Show()
    {
        list.Add(this);
        if (list.Count == 1)
        {
            Begin();
        }
    }

    protected virtual void Begin()
    {
        CommonTooltip.Instance.ShowMask(true);
        this.gameObject.SetActive(true);
    }

    protected virtual void End()
    {
        this.gameObject.SetActive(false);
        CommonTooltip.Instance.ShowMask(false);
    }

    public void UnShow()
    {
        // A panel that is queued but not yet shown is just dropped, without End. A panel that is
        // not in the list also lands here, and nothing changes.
        if (list.IndexOf(this) == 0)
        {
            list.Remove(this);
            End();
            if (list.Count > 0)
            {
                list[0].Begin();
            }
        }
        else
        {
            list.Remove(this);
        }
    }

    public virtual void OnBgMaskClick()
    {
        UnShow();
    }

    /// <summary>
    /// Empties the queue without calling End on any panel.
    /// </summary>
    public static void Clear()
    {
        CommonTooltip.Instance.ClearPanelBases();
        list.Clear();
    }
}
