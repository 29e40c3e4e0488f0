/*
 * Runs one prop slot button in the battle UI and the shared targeting state for prop skills. Each
 * slot registers itself with PropUIManager by index, builds its own skill in Init and shows the
 * remaining uses every frame. A left click either fires at once or stores the skill and this
 * object in static fields and starts direction selection. SetMonster or SetGrid later receives the
 * chosen target, and ClearSelectProp ends the selection. PropHotKey maps number keys to slots and
 * can toggle a pending selection off.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropUI : ObjectBase {

    public int propIndex;
    public PropType propType;
    public PropAttribute propAttr;
    public UILabel leftUseCountLabel;

    public UISprite sprite;
    /// <summary>
    /// Per-slot skill created in Init; null until Init runs or when the factory knows no skill for
    /// the type.
    /// </summary>
    protected PropSkillBase propSkill;
    /// <summary>
    /// Only one prop skill can wait for a target at a time; it is set in OnClick and cleared by
    /// ClearSelectProp.
    /// </summary>
    protected static PropSkillBase currentSkill;       // 全局唯一道具技能对象
    protected static GameObject currentObj = null;     //记录当前选中的道具对象
    protected ConvertDeal convertDeal;

    public static PropSkillBase GetCurrentSkill()
    {
        return currentSkill;
    }

    public static PropUI GetCurrentProp()
    {
        if(currentObj == null)
        {
            return null;
        }

        return currentObj.GetComponent<PropUI>();
    }

    public PropSkillBase GetPropSkill()
    {
        return propSkill;
    }

    /// <summary>
    /// Registering in Awake and then deactivating lets the manager find every slot even while it is
    /// hidden.
    /// </summary>
    protected override void Awake()
    {
        PropUIManager.AddPropPanel(propIndex, this.gameObject);
        this.gameObject.SetActive(false);
    }

    protected override void Update()
    {
        if (propSkill != null)
        {
            leftUseCountLabel.text = propSkill.GetLeftUseCount().ToString();
        }
    }


    /// <summary>
    /// White when the prop's full cost fits within MagicBltUI.MagicVal(), otherwise dark grey
    /// (0.125 per channel); an empty or unknown prop is always grey.
    /// </summary>
    public void CheckSoulEnough()
    {
        if (propAttr != null && (propAttr.type != PropType.eUnknow) && propAttr.GetFullCost() <= MagicBltUI.MagicVal()) {
            sprite.color = Color.white;
        }
        else { //少于磁暴消耗
            sprite.color = new Color(0.125f, 0.125f, 0.125f);
        }
    }

    public void OnClick() {
        Debug.Log("click");
        // When either hero or monster physical attacks are disabled, prop clicks are ignored
        // entirely.
        if (!Hero.physicalAttackEnable || !MonsterBase.physicalAttackEnable) {
            return;
        }


        // A right click shows the prop tooltip when there is no backpack, it is closed, or it is
        // open as a prop shop; in any other backpack mode nothing is shown. Either way the click
        // never uses the prop.
        if (Input.GetMouseButtonUp(1))
        {
             bool isShowTips = false;
             //显示内容为：道具的名称，
             //详细属性包含：效果标签、释放消耗（磁暴标签+消耗数字+逗号+释放次数+“/”+使用次数）、描述
             //无显示方式为：名称为当前道具图片名称向右偏移一个图片宽度，详细属性为：无消耗，释放次数+使用次数，描述
             if (BackpackInit.GetInstance() == null)
             {
                 isShowTips = true;
             }
             else if(!BackpackInit.GetInstance().isOpen )
             {
                isShowTips = true;
             }
             else if(BackpackInit.GetInstance().isOpen
                 && BackpackInit.GetInstance().type == BackpackType.ePropShop)
             {
                 isShowTips = true;
             }
             else
             {
                 isShowTips = false;
             }
        //修改点击消化功能，只提示说明信息 2015-09-11
            if (isShowTips) {
                CommonTooltip.Instance.ShowPropTip(true, propAttr, propIndex, propSkill.GetLeftUseCount());
            }
             return;
         }

       #region 教程模式
        /*设置了教学模式的道具使用判断*/
        if (GameData.curSceneType != SceneType.eTutorial)
        {
            // Outside the tutorial a prop cannot be used before the first task or without a skill.
            if (GameData.GetCurrentTask() <= 0 || propSkill == null)
            {
                return;
            }
        }
       #endregion


        //道具数量为0不能选择
        string alertStr = string.Empty;
        // CheckIsTrigger fills alertStr with the reason shown in the 3-second toast when the prop
        // cannot be used.
        if (!propSkill.CheckIsTrigger(ref alertStr))
        {
            CommonTooltip.Instance.ShowToast(alertStr, 3.0f);
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            return;
        }

        // Self and all-target skills are applied immediately; grid and monster skills are stored
        // as currentSkill and wait for SetGrid or SetMonster.
        if (propSkill.isTargetSelf)
        {
            propSkill.SetTarget(propSkill.owner);
            GameData.stateChange = true;
        }
        else if (propSkill.isTargetAll)
        {
            propSkill.SetTarget(null);
            GameData.stateChange = true;
        }
        else if (propSkill.isTargetGrid) {
            currentSkill = propSkill;
            currentObj = this.gameObject;
            // Grid targeting offers usable tile grids on battleLayer0, while monster targeting
            // below offers the skill's available monsters on battleLayer2.
            GameData.GetUiLayerDirSkill().BeginDirection(TileGrid.GetUsableTileGridList(), "battleLayer0");
        }
        else
        {
            List<Monster> monsterList = propSkill.CheckAvailableMonster();
            currentSkill = propSkill;
            currentObj = this.gameObject;
            GameData.GetUiLayerDirSkill().BeginDirection(monsterList, "battleLayer2");
        }
    }

    /// <summary>
    /// Call after propAttr is set; the skill receives this slot, the prop's attribute and the hero
    /// as owner.
    /// </summary>
    public void Init() {
        propSkill = PropSkillFactory.GenerateByType(propAttr.type);
        if (propSkill != null)
        {
            //这个propSkill是被创建出来的出来道具，每个道具都会创建属于它自己的技能
            //给这个道具配一种类型的技能
            propSkill.btnObj = this;
            propSkill.SetSkillAttr(propAttr);
            propSkill.SetOwner(Hero.GetInstance());
        }
    }

    /// <summary>
    /// A null monster cancels the pending selection and returns false. Otherwise it returns false
    /// when the stored skill accepts the monster (selection cleared, state change flagged) and true
    /// when the monster is rejected or no skill is pending. The hovered monster's cursor state is
    /// refreshed either way.
    /// </summary>
    public static bool SetMonster(Monster monster) {
        if (monster == null) {
            ClearSelectProp();
            return false;
        }
        if (currentSkill != null)
        {
            bool isReturn = true;

            if (currentSkill.SetTarget(monster)){
                ClearSelectProp();
                GameData.stateChange = true;
                isReturn = false;
            }

            if (UICamera.hoveredObject == monster.gameObject)
            {
                monster.OnCursorOn();
            }
            return isReturn;
        }

        return true;
    }

    /// <summary>
    /// Same contract as SetMonster for grid targets, but without any hover refresh.
    /// </summary>
    public static bool SetGrid(GridBase grid) {
        if (grid == null) {
            ClearSelectProp();
            return false;
        }
        if (currentSkill != null) {
            if (currentSkill.SetGrid(grid)) {
                ClearSelectProp();
                GameData.stateChange = true;
                return false;
            }
        }
        return true;
    }

    /***********************************************
     *  功能：弹出框ConvertDeal 监听
     *  输入：适用于无限领域中的子弹按钮点击
     *  输出：void
     *********************************************/
    public void OnAlertViewBtnClick(AlertViewButton btn)
    {
        // Button 0 triggers SkillFxManager.UseAnger or UseTears with an even chance; other buttons
        // do nothing.
        if (btn.index == 0)
        {
            Hero hero = Hero.GetInstance();
            if (UnityEngine.Random.Range(0, 1.0f) <= 0.5f)
            {
                SkillFxManager.UseAnger();
            }
            else
            {
                SkillFxManager.UseTears();
            }
        }
    }


    public static void ClearSelectProp() {
        currentSkill = null;
        // Ends the direction display as well, so a cancelled selection leaves no targeting
        // indicators.
        GameData.GetUiLayerDirSkill().EndDirection();
        currentObj = null;
    }

    public static void PropHotKey(int index) {
        // Hotkeys are 1-based and slots 0-based: key 1 selects propIndex 0.
        index--;
        foreach (GameObject btnObj in PropUIManager.propPanelList)
        {
            if (btnObj != null && btnObj.activeSelf)
            {
                PropUI info = btnObj.GetComponent<PropUI>();
                if (info.propIndex == index)
                {
                    // Pressing the hotkey of the prop already waiting for a target cancels it; any
                    // other visible slot clears the previous selection and is clicked.
                    if (info.propSkill != currentSkill)
                    {
                        ClearSelectProp();
                        info.OnClick();
                    }
                    else
                    {
                        ClearSelectProp();
                    }
                }
            }
        }
    }
}
