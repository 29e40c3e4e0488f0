/*
 * Turns the slot that holds this prop into a copy of another active prop, chosen at random.
 * CheckIsTrigger refuses the clone unless at least one other prop panel exists. DoWork splits the
 * active panels into candidates of other types and the slot of this prop's own type. It then
 * copies a random candidate's attributes into that slot, re-initialises it and refreshes its
 * sprite.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClonePropSkill : PropSkillBase
{
    public ClonePropSkill() : base()
    {
        isTargetSelf = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if(!base.CheckIsTrigger(ref tips))
        {
            return false;
        }
        // Subtracting one leaves out this prop's own panel: with a count of 1 the result is 0, so
        // the clone is refused with a localized tip.
        if (PropUIManager.GetPropPanelCount() - 1 <= 0)
        {
            tips = Localization.Get("ppc_clone_prop");
            return false;
        }
        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        List<GameObject> validPropList = new List<GameObject>();
        GameObject cloneProp = null;

        foreach (GameObject prop in PropUIManager.propPanelList)
        {
            if (prop != null && prop.activeSelf)
            {
                PropUI item = prop.GetComponent<PropUI>();

                // Panels of another prop type become candidates to copy. A panel of this skill's
                // type becomes the slot to overwrite, and if several match, the last one wins.
                if (item.propType != attr.type)
                {
                    validPropList.Add(prop);
                }
                else
                {
                    cloneProp = prop;
                }
            }
        }

        if (validPropList.Count > 0)
        {
            // Random.Range with int arguments excludes the maximum, so with 3 candidates the index
            // is 0, 1 or 2.
            int index = Random.Range(0, validPropList.Count);

            GameObject sampleProp = validPropList[index];

            PropUI cloneItem = cloneProp.GetComponent<PropUI>();
            PropUI sampleItem = sampleProp.GetComponent<PropUI>();
            if (cloneItem != null && sampleItem != null)
            {
                // Init runs after the attributes are replaced so the slot rebuilds from the copied
                // prop, and the sprite name is then read from those new attributes.
                cloneItem.propAttr = sampleItem.propAttr;
                cloneItem.Init();
                UISprite spr = cloneProp.GetComponent<UISprite>();
                spr.spriteName = cloneItem.propAttr.spriteName;
                return true;
            }
        }
        // Reached when no other active prop exists to copy, or when either panel lacks a PropUI
        // component.
        return false;
    }

    /// <summary>
    /// Overridden with an empty body, so this skill does nothing when its work ends.
    /// </summary>
    public override void EndWork()
    {
    }
}
