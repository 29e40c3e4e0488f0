/*
 * A prop lying on a battle grid cell. A left click tries to place its attribute into the prop
 * panel; on success it hides itself and returns its cell to GameData.usableGridList, and on
 * failure it plays the error sound and shows a "prop bar full" toast for 3 seconds.
 */
using UnityEngine;

public class PropItem : GridBase{
    /// <summary>
    /// 道具数量，解析类型为PropType类型的整形数字
    /// </summary>
    public int num;
    public PropType propType;

    /// <summary>
    /// Returns null when propMap has no entry for the type, and that null is passed on to
    /// PropUIManager.SetPropPanel.
    /// </summary>
    public static PropAttribute GetPropAttrByType(PropType type)
    {
        if (GameData.propMap.ContainsKey(type))
        {
            return GameData.propMap[type];
        }

        return null;
    }

    /**
     * 当点击道具图标，将道具放入背包栏
     * 然后将该道具，设置为不可视
     **/
    public override void OnLeftClick() {
        Hero hero = Hero.GetInstance();
        if (hero)
        {
            if(!PropUIManager.SetPropPanel(GetPropAttrByType(propType), 0))
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                CommonTooltip.Instance.ShowToast(Localization.Localize("at_prop_full"), 3f); // "道具栏满了，无法放入更多道具。"
                
                return;
            }

            Singleton2Mono<AudioManager>.GetInstance().PlayPropGetSound();
            // Hiding happens only after the panel accepted the prop, so a full panel leaves the
            // item on its cell.
            gameObject.SetActive(false);

            GameData.usableGridList.Add(matrixPos);
        }
    }

    public override void OnRightClick() {
    }

    protected override void Start()
    {
        base.Start();
        // Registers this item's cell occupancy as soon as it starts.
        UpdateGrids(false, false);
    }

    public static PropItem GetScriptComponent(GameObject actor)
    {
        return ObjectBase.GetScriptComponent(actor, "PropItem") as PropItem;
    }
}
