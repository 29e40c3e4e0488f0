/*
 * Holds the furnace's equipment input slots and rune stone slots and the chance of a successful
 * forge. CalculateFuranceRate sums a fixed amount per input quality and caps it at 1, and a token
 * forces it to 1. RefreshFurnacePanel redraws the slots and detaches them from their backpack
 * positions. Reset calls it, recomputes the rate and hides both result views.
 */
using System.Collections.Generic;
using UnityEngine;

#region BackpackFuranceEquipPanel
public class BackpackFuranceEquipPanel : ObjectBase
{
	public List<BackpackFuranceSlot> slotList = new List<BackpackFuranceSlot>();
    public List<BackpackFuranceRuneStoneSlot> runeSlotList = new List<BackpackFuranceRuneStoneSlot>();
	public BackpackInit backpack;
    private bool isAddedToken;
    [HideInInspector]
    public float furanceRate;
    public GameObject furanceBtn;
    public GameObject furanceNewRuneStoneBtn;
    public UISprite newRuneStoneBg;
    public UISprite newRuneStoneIcon;
    
    public UISprite resultSprite;
    [HideInInspector]
    public PropAttribute furancedProp;
    public bool HasToken
    {
        get { return isAddedToken; }
        set { isAddedToken = value; }
    }

	private void Start () 
	{
        HasToken = false;
		Reset();
	}

    public bool ContainsItem(EquipAttribute attr)
    {
        for(int i = 0; i < slotList.Count; i++)
        {
            BackpackFuranceSlot slot = slotList[i];
            // Matches by reference, so only the same attribute object counts as contained, not an
            // equal copy.
            if (BackpackSlot.IsEquipExist(slot.attr) && slot.attr == attr)
            {
                return true;
            }
        }
        return false;
    }

    public void CalculateFuranceRate()
    {
        // Example: two eNormal inputs and one eRare give 0.12 + 0.12 + 0.33 = 0.57. Empty slots
        // add nothing.
        furanceRate = 0f;
        for (int i = 0; i < slotList.Count; i++)
        {
            EquipAttribute attr = slotList[i].attr;
            if (BackpackSlot.IsEquipExist(attr))
            {
                switch (attr.quality)
                {
                    case EquipQuality.eNormal:
                        furanceRate += 0.12f;
                        break;
                    case EquipQuality.eMagic:
                        furanceRate += 0.22f;
                        break;
                    case EquipQuality.eRare:
                        furanceRate += 0.33f;
                        break;
                    case EquipQuality.eUnique:
                        furanceRate += 0.5f;
                        break;
                }
            }
        }

        // A token forces certain success, and sums above 1 are clamped, so the rate stays between
        // 0 and 1.
        if (HasToken || furanceRate > 1)
        {
            furanceRate = 1;
        }
    }
    
    public void RefreshFurnacePanel()
	{
        for (int i = 0; i < slotList.Count; i++)
        {
            BackpackFuranceSlot slot = slotList[i];
            slot.RefreshSlotByEquipAttr(true);
            // originPosition -1 marks a slot as no longer tied to a backpack position.
            slot.originPosition = -1;
            slot.backpack = backpack;
        }
        for (int i = 0; i < runeSlotList.Count; i++)
        {
            BackpackFuranceRuneStoneSlot slot = runeSlotList[i];
            slot.RuneSlot = null;
            slot.backpack = backpack;
        }
    }

    public void Reset()
    {
        // The slots are redrawn first so the rate is computed from the current inputs.
        RefreshFurnacePanel();
        CalculateFuranceRate();

        resultSprite.transform.parent.gameObject.SetActive(false);
        furanceBtn.gameObject.SetActive(true);
        furancedProp = null;


        newRuneStoneBg.transform.parent.gameObject.SetActive(false);
        furanceNewRuneStoneBtn.SetActive(true);
    }

    public void OnExitBtnClick()
    {
        BackpackInit.Instance.Close(true);
    }
}
#endregion
