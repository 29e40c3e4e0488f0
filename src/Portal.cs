/*
 * An exit door on the board that takes the player to the next dungeon. Start sets the door's look
 * from isLocked and claims its cells, except on task 0, where it only hides the lock animation. A
 * left click is ignored unless isEnable and both idle flags are set. Task 7 shows a closing hint
 * and task 0 starts dungeon 1. Otherwise an exit door either spends a key to unlock or, once
 * unlocked or after the boss is killed, records the level and starts the next dungeon.
 */
using UnityEngine;
using System.Collections.Generic;

public class Portal : GridBase
{
    /// <summary>
    /// Static, so it turns off clicks on every portal at once.
    /// </summary>
    public static bool isEnable = true;
    public DoorType portalType;
    public bool isLocked = false;
    public UISpriteAnimation normalDoorAni;
    public GameObject fxObj;

    protected List<Vector2> usedGridsList = new List<Vector2>();
    public static string GetPortalObjName(int row, int col)
    {
        string objName = "portal_" + row + col;
        return objName;
    }

    protected override void Awake()
    {
        // Coexist occupancy lets the portal share its cell with other items.
        occupancyType = GridOccupancyType.eOccupancyCoexist;
    }
    protected override void Start()
    {
        // Returning early on task 0 also skips destroying fxObj and calling UpdateGrids.
        if (GameData.GetCurrentTask() == 0)
        {
            normalDoorAni.gameObject.SetActive(false);
            return;
        }
        if (isLocked)
        {
            normalDoorAni.gameObject.SetActive(true);
        }
        else
        {
            normalDoorAni.gameObject.SetActive(false);
            UISprite sp = GetComponent<UISprite>();
            sp.spriteName = "exit";
            SkillFxManager.PlayPortalAppear(this.transform.localPosition);
        }
        NGUITools.Destroy(fxObj);
        UpdateGrids(false, false, false);
    }

    public void SetType(DoorType type)
    {
        portalType = type;
        string spriteName;
        // Every door type gets the same sprite; only portalType differs.
        spriteName = "exit";

        UISprite sprite = GetComponent<UISprite>();
        if (sprite)
        {
            sprite.spriteName = spriteName;
        }
    }
    #region 帮助按钮
    //帮助按钮事件
    public void OnHintButtonClick(int index)
    {
        // Only index 0 acts. The score from all statistics gathered so far is given to the hero as
        // an award, both shops are marked for refresh, and the hero is saved.
        if (index == 0)
        {
            int score = DataStatistics.total.CalculateScores();//获取全部统计价值的积累

            Hero.GetInstance().UserEarningAward(score);//给予奖励

            BackpackEquipShopPanel.SetRefresh(true);
            BackpackPropShopPanel.SetRefresh(true);
            Hero.SaveHero(true);
        }
    }
    #endregion

    public override void OnLeftClick()
    {
        if (!isEnable || Hero.bIsIdelHero == false || MonsterBase.isActorIdle == false)
        {
            return;
        }
        if (GameData.GetCurrentTask() == 7)
        {   //通过大地之门的副本是关卡结束关
            CommonTooltip.Instance.ShowHintTip(true, "提示", "恭喜你完成本次测试", "确定", null, this);
            return;
        }
        if (GameData.GetCurrentTask() == 0)
        {
            DiabloScene.StartRandomDungeon(GameData.GetCurrentTask() + 1);
            return;
        }
        if (portalType == DoorType.eExit)
        {
            // Unlocking uses up the whole click: a key is spent and isLocked is cleared, but the
            // next dungeon starts only on a later click. With no key, the wrong sound and a toast
            // play instead.
            if (isLocked && !GameData.isKilledBoss)
            {
                if (GameData.KeyCount <= 0)
                {
                    Singleton2Mono<AudioManager>.GetInstance().PlayWrong();

                    CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_key"), 3f);
                    return;
                }
                GameData.KeyCount -= 1;
                normalDoorAni.enabled = true;
                SkillFxManager.PlayPortalAppear(this.transform.localPosition);
                isLocked = false;
            }
            else
            {
                // The finished level and the hero's level are recorded before the next dungeon
                // loads.
                Hero curHero = Hero.GetInstance();
                if (curHero != null)
                {
                    LevelInfo levelInfo = new LevelInfo();
                    levelInfo.levelIndex = GameData.GetCurrentTask();
                    levelInfo.heroLevel = curHero.level;
                    DataStatistics.data.levelInfo.Add(levelInfo);
                }
                Singleton2Mono<AudioManager>.GetInstance().PlayDownStare();
                DiabloScene.StartRandomDungeon(GameData.GetCurrentTask() + 1);
            }
        }
    }

    public override void OnRightClick()
    {
    }

    public static Portal GetScriptComponent(GameObject actor)
    {
        return ObjectBase.GetScriptComponent(actor, "Portal") as Portal;
    }
}
