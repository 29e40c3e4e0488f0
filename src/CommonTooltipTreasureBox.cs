/*
 * Lists a treasure box's loot in a grid: one cloned entry per equipment item, plus a coin entry
 * and a token entry when those amounts are above zero. Each entry gets a TreasureBoxButtons
 * component that points back at this panel, with type 0 for equipment, 1 for coins and 2 for
 * tokens. mTreasureBoxScript must be set before Show, and End destroys the entries.
 */
using UnityEngine;

public class CommonTooltipTreasureBox : CommonTooltipPanelBase {
    public UIGrid gridObj;
    public GameObject equipBase;
    public GameObject moneyBase;
    public GameObject tokenBase;
    public UILabel moneyLabel;
    public UILabel coinLabel;
	[HideInInspector]
    public TreasureBoxMainGame mTreasureBoxScript; 

    protected override void Begin()
    {
        base.Begin();
        // Clears entries left over from an earlier showing before new ones are added.
        foreach (Transform child in gridObj.transform)
        {
            NGUITools.Destroy(child.gameObject);
        }
        for (int i = 0; i < mTreasureBoxScript.attr.equipList.Count; i++)
        {
            
            GameObject go = Instantiate(equipBase) as GameObject;
            GameObject slot = go.transform.Find("equipSlot").gameObject;
            go.SetActive(true);
            BackpackItemSlot itemScript = slot.GetComponent<BackpackItemSlot>();
            itemScript.attr = mTreasureBoxScript.attr.equipList[i];
            // The attribute is assigned before the refresh, which draws the slot on the
            // equipment_grid_bg background.
            itemScript.RefreshSlotByEquipAttr(true, "equipment_grid_bg");
            // Setting the parent keeps the world scale, hence the reset of the local scale to one.
            go.transform.parent = gridObj.transform;
            go.transform.localScale = Vector3.one;
            go.name = "treasure_equip_" + i;
            string name;
            if (GameData.forceChinese)
            {
                name = itemScript.attr.name;
            }
            else
            {
                name = itemScript.attr.nameEn;
            }
            go.transform.FindChild("mission_equip_num").GetComponent<UILabel>().text = name;
            TreasureBoxButtons button = go.AddComponent<TreasureBoxButtons>();
            button.type = 0;
            button.equipAttr = itemScript.attr;
            button.alertView = this;
        }
        // Example: 2 items, 50 coins and 0 tokens give treasure_equip_0, treasure_equip_1 and one
        // coin entry, with no token entry.
        if (mTreasureBoxScript.attr.coinNum > 0)
        {
            
            // The label is written before the template is cloned, so if the label sits inside the
            // template, the copy carries the current amount.
            moneyLabel.text = mTreasureBoxScript.attr.coinNum.ToString();
            GameObject go = Instantiate(moneyBase) as GameObject;
            go.transform.parent = gridObj.transform;
            go.transform.localScale = Vector3.one;
            go.SetActive(true);
            TreasureBoxButtons button = go.AddComponent<TreasureBoxButtons>();
            button.type = 1;
            button.alertView = this;
        }
        if (mTreasureBoxScript.attr.tokenCoins > 0)
        {
            coinLabel.text = mTreasureBoxScript.attr.tokenCoins.ToString();
            GameObject go = Instantiate(tokenBase) as GameObject;
            go.transform.parent = gridObj.transform;
            go.transform.localScale = Vector3.one;
            go.SetActive(true);
            TreasureBoxButtons button = go.AddComponent<TreasureBoxButtons>();
            button.type = 2;
            button.alertView = this;
        }
        // Hides the equipment template; the clones were activated one by one.
        this.equipBase.SetActive(false);
        this.gridObj.Reposition();
    }

    protected override void End()
    {
        base.End();
        foreach (Transform child in gridObj.transform)
        {
            NGUITools.Destroy(child.gameObject);
        }
    }

    public override void OnBgMaskClick()
    {
        
    }
}
