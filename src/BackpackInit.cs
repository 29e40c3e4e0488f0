/*
 * Holds the single backpack UI object, which persists across scenes, and switches it between the
 * backpack, shop, furnace, tattoo and skill screens. Show sets type, activates the panel for that
 * type and runs its Init. It then refreshes equipment, items, attributes and rune counts from Hero
 * and GameData, and moves the shared bag grid under the active panel. Close and Reset hide every
 * panel again. Equipment slots sit in equipSlotList at their slot-type index and item slots in
 * itemSlotList at their itemPosition, and Init builds both lists before any refresh indexes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BackpackInit : ObjectBase 
{
    public GameObject backColliderPanel;
    public GameObject backpackPanel;
    public GameObject personalPanel;
    public GameObject fxPanel;
    public BackpackFuranceEquipPanel furnaceEquipPanel;
    public BackpackFuranceRuneStonePanel runeStonePanel;
    public BackpackEquipShopPanel equipShopPanel;
    public BackpackPropShopPanel propShopPanel;
    public BackpackTatooPanel tatooPanel;
    public BackpackSkillShopPanel skillShop;
    public UILabel coinLabel;
    public UILabel keyLabel;
    public CommonTooltipEquipTip equipTip;
    public BackpackType type = BackpackType.eBackpack;
    public List<BackpackItemSlot> itemSlotList = new List<BackpackItemSlot>();
    public List<BackpackEquipSlot> equipSlotList = new List<BackpackEquipSlot>();
    public List<BackpackAttrbuite> attrList = new List<BackpackAttrbuite>();
    public List<RuneStoneInBackpack> runeStoneList = new List<RuneStoneInBackpack>();

    public GameObject bagScrollView;
    public List<GameObject> bags = new List<GameObject>();
    /// <summary>
    /// Index of the visible bag page; assign it through selectBag so the pages are toggled.
    /// </summary>
    private int currentBagNum;
    /// <summary>
    /// Activates only the page at the given index and deactivates the rest; a value outside bags
    /// hides every page.
    /// </summary>
    public int selectBag
    {
        set
        {
            currentBagNum = value;
            for (int i = 0; i < bags.Count; i++)
            {
                bags[i].SetActive(i == currentBagNum);
            }
        }
        get
        {
            return currentBagNum;
        }
    }

    public GameObject topBar;
    public UILabel topBarcoinLabel;
    public UILabel topBarKeyLabel;
    public UILabel topBarFloorLabel;
    public UISprite dungeonProgress;
    public UISprite unlockHero1;
    public UISprite unlockHero2;
    public UISprite maxLevelSprite;

    /// <summary>
    /// Set true by Show and false by Reset.
    /// </summary>
    [HideInInspector]
    public bool isOpen = false;

    #region static

    /// <summary>
    /// Top-bar progress widths read at level - 1, so the table covers levels 1 to 20.
    /// </summary>
    static int[] progressLengths = new int[20] { 3,6,9,12,15,18,21,24,27,
            32,37,41,45,48,54,57,60,64,68,71};
    /// <summary>
    /// X positions of the max-level marker read at GameData.MaxPastLevel, so that value must stay
    /// within 0 to 20.
    /// </summary>
    static int[] maxLevelPositionX = new int[21] { 27,30,33,36,39,42,45,48,51,54,
            60,64,68,72,75,80,84,87,91,95,101};


    protected static BackpackInit mInstance = null;

    /// <summary>
    /// Returns the current instance, or null, without creating one, unlike Instance.
    /// </summary>
    public static BackpackInit GetInstance()
    {
        return mInstance;
    }

    /// <summary>
    /// On first use, loads and instantiates the back_pack_new prefab and keeps it across scene
    /// loads. It then builds its slots with Init and hides everything, top bar included, with
    /// Reset(false).
    /// </summary>
    public static BackpackInit Instance
    {
        get
        {
            if (mInstance == null)
            {
                var backpackPrefab = Resources.Load(GameData.GetScriptLocation("back_pack_new"), typeof(GameObject)) as GameObject;
                var obj = GameObject.Instantiate(backpackPrefab) as GameObject;
                mInstance = obj.GetComponent<BackpackInit>();
                GameObject.DontDestroyOnLoad(obj);
                mInstance.Init();
                mInstance.Reset(false);
            }
            return mInstance;
        }
    }

    #endregion

    /// <summary>
    /// Keeps the first instance across scene loads and destroys any later copy, so a second
    /// backpack does not remain.
    /// </summary>
    private void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
            GameObject.DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            GameObject.Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Refreshes the top-bar coin and key labels every frame, so they follow changes made elsewhere
    /// without an explicit refresh.
    /// </summary>
    private void Update()
    {
        topBarcoinLabel.text = GameData.curUserProp.goldCoins.ToString();
        topBarKeyLabel.text = GameData.KeyCount.ToString();
    }

    /// <summary>
    /// withTopBar sets the top bar's visibility. All panels but the one for tp are deactivated, and
    /// the backpack type also shows the personal panel. The furnace equipment panel is shown
    /// without an Init call, and an unlisted type leaves the panels as they were.
    /// </summary>
    public void Show(BackpackType tp, bool withTopBar = true)
    {
        backColliderPanel.SetActive(true);
        type = tp;

        topBar.SetActive(withTopBar);

        switch (tp)
        {
            case BackpackType.eBackpack:
                backpackPanel.gameObject.SetActive(true);
                personalPanel.SetActive(true);
                furnaceEquipPanel.gameObject.SetActive(false);
                runeStonePanel.gameObject.SetActive(false);
                equipShopPanel.gameObject.SetActive(false);
                propShopPanel.gameObject.SetActive(false);
                tatooPanel.gameObject.SetActive(false);
                skillShop.gameObject.SetActive(false);
                for (int i = 0; i < runeStoneList.Count; i++)
                {
                    runeStoneList[i].FitByType();
                }
                break;
            case BackpackType.eEquipShop:
                backpackPanel.gameObject.SetActive(false);
                personalPanel.SetActive(false);
                furnaceEquipPanel.gameObject.SetActive(false);
                runeStonePanel.gameObject.SetActive(false);
                equipShopPanel.gameObject.SetActive(true);
                propShopPanel.gameObject.SetActive(false);
                tatooPanel.gameObject.SetActive(false);
                skillShop.gameObject.SetActive(false);
                equipShopPanel.Init();
                break;
            case BackpackType.ePropShop:
                backpackPanel.gameObject.SetActive(false);
                personalPanel.SetActive(false);
                furnaceEquipPanel.gameObject.SetActive(false);
                runeStonePanel.gameObject.SetActive(false);
                equipShopPanel.gameObject.SetActive(false);
                propShopPanel.gameObject.SetActive(true);
                tatooPanel.gameObject.SetActive(false);
                skillShop.gameObject.SetActive(false);
                propShopPanel.Init();
                break;
            case BackpackType.eFurnaceRuneStone:
                backpackPanel.gameObject.SetActive(false);
                personalPanel.SetActive(false);
                furnaceEquipPanel.gameObject.SetActive(false);
                runeStonePanel.gameObject.SetActive(true);
                equipShopPanel.gameObject.SetActive(false);
                propShopPanel.gameObject.SetActive(false);
                tatooPanel.gameObject.SetActive(false);
                skillShop.gameObject.SetActive(false);
                runeStonePanel.Init();
                break;
            case BackpackType.eFurnaceEquip:
                backpackPanel.gameObject.SetActive(false);
                personalPanel.SetActive(false);
                furnaceEquipPanel.gameObject.SetActive(true);
                runeStonePanel.gameObject.SetActive(false);
                equipShopPanel.gameObject.SetActive(false);
                propShopPanel.gameObject.SetActive(false);
                tatooPanel.gameObject.SetActive(false);
                skillShop.gameObject.SetActive(false);
                break;
            case BackpackType.eTatoo:
                backpackPanel.gameObject.SetActive(false);
                personalPanel.SetActive(false);
                furnaceEquipPanel.gameObject.SetActive(false);
                runeStonePanel.gameObject.SetActive(false);
                equipShopPanel.gameObject.SetActive(false);
                propShopPanel.gameObject.SetActive(false);
                tatooPanel.gameObject.SetActive(true);
                skillShop.gameObject.SetActive(false);
                tatooPanel.Init();
                break;
            case BackpackType.eSkillShop:
                backpackPanel.gameObject.SetActive(false);
                personalPanel.SetActive(false);
                furnaceEquipPanel.gameObject.SetActive(false);
                runeStonePanel.gameObject.SetActive(false);
                equipShopPanel.gameObject.SetActive(false);
                propShopPanel.gameObject.SetActive(false);
                tatooPanel.gameObject.SetActive(false);
                skillShop.gameObject.SetActive(true);
                skillShop.Init();
                break;
            default:
                break;
        }

        // The refreshes run after the panel switch so the active panel shows current data;
        // RefreshRuneStoneNumberByAttr runs after RefreshAll, so its update of the rune entries is
        // the last one applied.
        RefreshAll();
        RefreshRuneStoneNumberByAttr();
        AdjustBagPosition();
        isOpen = true;
        Hero.GetInstance().bagBtn.normalSprite = "bag_btn_close";
    }

    /// <summary>
    /// Plays the close sound and resets head UI state before hiding everything.
    /// </summary>
    public void Close(bool withTopBar)
    {
        Singleton2Mono<AudioManager>.GetInstance().PlayCloseBackpack();
        HeadUI.ResetUIState();
        Reset(withTopBar);
    }

    public void Reset(bool withTopBar)
    {
        isOpen = false;
        // The Hero check lets Reset run when no Hero instance exists, since Instance also calls it
        // when creating the backpack.
        if(Hero.GetInstance() != null)
        {
            Hero.GetInstance().bagBtn.normalSprite = "bag_btn";
        }

        backColliderPanel.SetActive(false);
        equipTip.gameObject.SetActive(false);
        // Clears the slot click selection so none is kept after closing.
        BackpackSlot.SetClickSlotNone();

        backpackPanel.gameObject.SetActive(false);
        personalPanel.SetActive(false);
        furnaceEquipPanel.gameObject.SetActive(false);
        runeStonePanel.gameObject.SetActive(false);
        equipShopPanel.gameObject.SetActive(false);
        propShopPanel.gameObject.SetActive(false);
        tatooPanel.gameObject.SetActive(false);
        skillShop.gameObject.SetActive(false);

        topBar.SetActive(withTopBar);
    }

    /// <summary>
    /// Builds the equipment and bag slot lists, which the refresh methods index, so it must run
    /// before them.
    /// </summary>
    public void Init()
    {
        backColliderPanel.SetActive(false);
        InitPersonalPanel();
        InitBags();
    }

    public void RefreshAttrbuite()
    {
        for (int i = 0; i < attrList.Count; i++)
        {
            attrList[i].FitByType(Hero.GetInstance());
        }
        // attrList entries are refitted from Hero first, then the rune counts and the coin and key
        // labels are updated.
        RefreshRuneStoneDisplayNumber();
        coinLabel.text = GameData.curUserProp.goldCoins.ToString();
        keyLabel.text = GameData.KeyCount.ToString();
    }
    
    /// <summary>
    /// Copies each Hero.equipList entry into the slot at the same index, skipping indexes with no
    /// slot.
    /// </summary>
    public void RefreshEquipList()
    {
        for (int i = 0; i < equipSlotList.Count; i++)
        {
            BackpackEquipSlot slot = equipSlotList[i];
            if (slot != null)
            {
                slot.attr = Hero.GetInstance().equipList[i] as EquipAttribute;
                slot.RefreshSlotByEquipAttr(true);
            }
        }
        // Index 6 is read directly, so equipSlotList must have more than six entries.
        BackpackEquipSlot tattoo = equipSlotList[6];
        if (tattoo != null)
        {
            tattoo.RefreshSlotByEquipAttr(true);
        }
    }

    /// <summary>
    /// Copies Hero.itemList into the first GameMacro.ItemCount item slots; slots past that count
    /// are not touched and keep the null attr set by InitBags.
    /// </summary>
    public void RefreshItemList()
    {
        for (int i = 0; i < itemSlotList.Count; i++)
        {
            if (i >= GameMacro.ItemCount)
            {
                break;
            }
            BackpackItemSlot slot = itemSlotList[i];
            slot.attr = Hero.GetInstance().itemList[i] as EquipAttribute;
            slot.RefreshSlotByEquipAttr(true);
        }
    }

    public void RefreshRuneStoneDisplayNumber()
    {
        for (int i = 0; i < runeStoneList.Count; i++)
        {
            runeStoneList[i].RefreshDisplayRuneNum();
        }
    }

    public void RefreshRuneStoneNumberByAttr()
    {
        for (int i = 0; i < runeStoneList.Count; i++)
        {
            runeStoneList[i].RefreshDisplayNumByAttr();
        }
    }

    public void RefreshAll()
    {
        RefreshEquipList();
        RefreshItemList();
        RefreshAttrbuite();
    }

    /// <summary>
    /// Pre-fills equipSlotList with nulls so each found slot can be stored at its slotType index
    /// whatever the child order. Children of equipPanel without a BackpackEquipSlot are skipped,
    /// and their indexes stay null.
    /// </summary>
    private void InitPersonalPanel()
    {
        equipSlotList.Clear();
        for (int i = 0; i < GameMacro.EquipSlotCount; i++)
        {
            equipSlotList.Add(null);
        }
        var equipPanel = personalPanel.transform.FindChild("equipPanel");

        for (int i = 0; i < equipPanel.childCount; i++)
        {
            Transform child = equipPanel.GetChild(i);
            BackpackEquipSlot slot = child.GetComponent<BackpackEquipSlot>();
            if (slot)
            {
                slot.backpack = this;
                int index = (int)slot.slotType;
                slot.attr = Hero.GetInstance().equipList[index] as EquipAttribute;
                slot.RefreshSlotByEquipAttr(true);
                equipSlotList[index] = slot;
            }
        }
        equipSlotList[6].RefreshSlotByEquipAttr(true); // fitby attr
    }

    /// <summary>
    /// Builds GameMacro.maxPage pages of rows * columns slots from the itemSlot prefab and files
    /// each at itemPosition = page * rows * columns + row * columns + column. With 3 rows and 4
    /// columns, page 1, row 2, column 3 gives 12 + 8 + 3 = 23. Only positions below
    /// GameMacro.ItemCount take an item from Hero.itemList; the rest get null.
    /// </summary>
    public void InitBags()
    {
        itemSlotList.Clear();
        for (int i = 0; i < (GameMacro.maxPage * GameMacro.bagRows * GameMacro.bagColumns); i++)
        {
            itemSlotList.Add(null);
        }

        Transform view = bagScrollView.transform;
        var itemSlotPrefab = Resources.Load(GameData.GetScriptLocation("itemSlot")) as GameObject;
        for (int i = 0; i < GameMacro.maxPage; i++)
        {
            GameObject bag = new GameObject("bag" + i);
            bag.transform.parent = view.transform;
            bag.transform.localScale = Vector3.one;
            bag.transform.localPosition = Vector3.zero;
            bags.Add(bag);
            for (int j = 0; j < GameMacro.bagRows; j++)
            {
                for (int k = 0; k < GameMacro.bagColumns; k++)
                {
                    var go = GameObject.Instantiate(itemSlotPrefab) as GameObject;
                    go.transform.parent = bag.transform;
                    go.transform.localScale = Vector3.one;
                    go.name = "itemSlot" + j.ToString() + k.ToString();

                    BackpackItemSlot slot = go.GetComponent<BackpackItemSlot>();
                    slot.itemPosition = i * GameMacro.bagRows * GameMacro.bagColumns + j * GameMacro.bagColumns + k;
                    slot.backpack = this;
                    if (slot.itemPosition < GameMacro.ItemCount)
                    {
                        slot.attr = Hero.GetInstance().itemList[slot.itemPosition] as EquipAttribute;
                    }
                    else
                    {
                        slot.attr = null;
                    }
                    slot.RefreshSlotByEquipAttr(true);
                    itemSlotList[slot.itemPosition] = slot;
                }
            }
        }
        // Starts with only the first page visible.
        selectBag = 0;
    }

    /// <summary>
    /// Reparents the shared bag grid under the active panel and lays out its slots with that
    /// panel's origin and cell size; the rune-stone, tattoo and skill types leave the grid where it
    /// was.
    /// </summary>
    private void AdjustBagPosition()
    {
        Transform view = bagScrollView.transform;
        switch (type)
        {
            case BackpackType.eBackpack:
                view.parent = backpackPanel.transform;
                view.localPosition = Vector3.zero;
                ItemSlotAdjust(-51, 40, 44, 42);
                break;
            case BackpackType.eEquipShop:
                view.parent = equipShopPanel.transform;
                view.localPosition = Vector3.zero;
                ItemSlotAdjust(-21, 54, 40, 40);
                break;
            case BackpackType.eFurnaceEquip:
                view.parent = furnaceEquipPanel.transform;
                view.localPosition = Vector3.zero;
                ItemSlotAdjust(107, 54, 40, 40);
                break;
            case BackpackType.ePropShop:
                view.parent = propShopPanel.transform;
                view.localPosition = Vector3.zero;
                ItemSlotAdjust(-21, 54, 40, 40);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Positions slots by their index within a page (i modulo rows * columns), so every page uses
    /// the same grid. Columns grow to the right and rows go down. With 4 columns, the backpack
    /// layout (-51, 40, 44, 42) puts index 6 at row 1, column 2, so x = -51 + 88 = 37 and y = 40 -
    /// 42 = -2.
    /// </summary>
    private void ItemSlotAdjust(float startX, float startY, float width, float height)
    {
        for (int i = 0; i < itemSlotList.Count; i++)
        {
            int trueSlotIndex = i % (GameMacro.bagRows * GameMacro.bagColumns);
            int rowIndex = trueSlotIndex / GameMacro.bagColumns;
            int columnIndex = trueSlotIndex % GameMacro.bagColumns;

            itemSlotList[i].transform.localPosition = new Vector3(startX + width * columnIndex, startY - height * rowIndex);
        }
    }

    /// <summary>
    /// The tip is shown only when SetEquipAttribute returns true; a hide request or a false result
    /// deactivates it.
    /// </summary>
    public void ShowEquipTip(bool show, EquipAttribute itemSlotAttr = null, EquipAttribute equipSlotAttr = null)
    {
        if (show)
        {
            if (equipTip.SetEquipAttribute(itemSlotAttr, equipSlotAttr))
            {
                equipTip.gameObject.SetActive(true);
            }
            else
            {
                equipTip.gameObject.SetActive(false);
            }
        }
        else
        {
            equipTip.gameObject.SetActive(false);
        }
    }

    public void OnTattooistClick()
    {
    }

    /// <summary>
    /// Highlights each equipment slot whose own type matches slotType or whose externalSlot list
    /// contains it, and clears the highlight on all others; null entries are skipped.
    /// </summary>
    public void CheckEquipTypeAvailable(EquipSlot slotType)
    {
        for (int i = 0; i < equipSlotList.Count; i++)
        {
            var equipSlot = equipSlotList[i];
            if (equipSlot)
            {
                if (equipSlot.slotType == slotType || equipSlot.externalSlot.Contains(slotType))
                {
                    equipSlot.selectSprite.gameObject.SetActive(true);
                }
                else
                {
                    equipSlot.selectSprite.gameObject.SetActive(false);
                }
            }
        }
    }

    public void SetEquipSlotSelectNone()
    {
        for (int i = 0; i < equipSlotList.Count; i++)
        {
            var equipSlot = equipSlotList[i];
            if (equipSlot)
            { 
                equipSlot.selectSprite.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// A level of 0 or below hides the progress bar and both unlock icons. Otherwise the bar width
    /// is progressLengths[level - 1]; level 15 and up turns on unlockHero2, and 10 to 14 turns on
    /// unlockHero1. Level 12, for example, gives width 41 and shows unlockHero1.
    /// </summary>
    public void SetLevel(int level)
    {
        topBarFloorLabel.text = level.ToString();

        if (level <= 0)
        {
            dungeonProgress.gameObject.SetActive(false);
            unlockHero1.gameObject.SetActive(false);
            unlockHero2.gameObject.SetActive(false);
        }
        else
        {
            dungeonProgress.gameObject.SetActive(true);
            dungeonProgress.width = progressLengths[level - 1];
            if (level >= 15)
            {
                unlockHero2.gameObject.SetActive(true);
            }
            else if (level >= 10)
            {
                unlockHero1.gameObject.SetActive(true);
            }
        }
        // The max-level marker is placed for every level, including 0 or below.
        maxLevelSprite.transform.localPosition = new Vector3(maxLevelPositionX[GameData.MaxPastLevel],
            maxLevelSprite.transform.localPosition.y, 0);
    }
}
