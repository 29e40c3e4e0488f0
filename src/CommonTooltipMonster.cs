/*
 * Fills a monster tooltip from a Monster: its name, avatar, type icon and combat stats, plus one
 * row per skill cloned from a hidden template into a table inside a scroll view. A caller stores
 * the monster in mMonsterAttr and the new-badge flag in mIsNew, then shows the panel. Begin passes
 * mMonsterAttr to the MonsterAttr setter, which rebuilds everything. Update resets the scroll view
 * once after each Begin, and End destroys the rows and may advance the tutorial one step.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonTooltipMonster : CommonTooltipPanelBase
{

    public GameObject newSprite;

    public GameObject skillBase;
    public UITable table;
    public UIScrollView scrollView;
    public UILabel nameLabel;
    public UISprite avatarSprite;
    public UISprite monsterTypeSprite;
    public UILabel attackLabel;
    public UILabel hpLabel;
    public UILabel armorLabel;
    public UILabel hitLabel;
    public UILabel dodgeLabel;
    public UILabel regisitLabel;
    private Monster monster;

    [HideInInspector]
    public Monster mMonsterAttr;
    [HideInInspector]
    public bool mIsNew;

    private bool hasScrollViewRefresh = false;

    /// <summary>
    /// Hides the row template so that only its clones appear; Instantiate copies the inactive
    /// state, which is why each clone is activated by hand.
    /// </summary>
    void Awake()
    {
        skillBase.gameObject.SetActive(false);
    }

    public Monster MonsterAttr
    {
        get
        {
            return monster;
        }
        set
        {
            monster = value;

            // Counts down from the last child so the indices stay valid while DestroyImmediate
            // removes children at once.
            for (int c = table.transform.childCount - 1; c >= 0; c--)
            {
                NGUITools.DestroyImmediate(table.transform.GetChild(c).gameObject);
            }

            if (value != null)
            {
                if (value.isSheep())
                {
                    nameLabel.text = Localization.Get("cm_sheep");
                }
                else if (value.monsterLvlType == MonsterLevelType.eElite)
                {
                    // Chinese mode appends the elite tag to the name; other languages put it in
                    // front, followed by two spaces.
                    if (GameData.forceChinese)
                    {
                        nameLabel.text = value.actorName + Localization.Get("cm_elite");
                    }
                    else
                    {
                        nameLabel.text = Localization.Get("cm_elite") + "  " + value.actorName;
                    }
                }
                else
                {
                    nameLabel.text = value.actorName;
                }

                avatarSprite.spriteName = value.monsterAvatarName;
                monsterTypeSprite.spriteName = MonsterBase.getMonsterType(value.monsterLvlType, value.monsterType);
                attackLabel.text = value.GetDamage().ToString();
                hpLabel.text = value.attrHpMax.ToString();
                armorLabel.text = value.curState.extAttr.armor.ToString();
                // The 0% format multiplies by 100 and rounds to a whole percent, so a ratio of 0.3
                // shows as 30%.
                hitLabel.text = string.Format("{0:0%}", value.monsterHitRatio);
                dodgeLabel.text = string.Format("{0:0%}", value.monsterDodgeRatio);
                regisitLabel.text = string.Format("{0:0%}", value.curState.extAttr.resistRate);

                List<CommonTooltipMonsterSkillAttribute> skillList = value.getSkillList();
                for (int i = 0; i < skillList.Count; i++)
                {
                    GameObject detailObj = Instantiate(skillBase) as GameObject;
                    if (detailObj)
                    {
                        // Setting the parent keeps the world scale, so the local scale is reset to
                        // one to match the table.
                        detailObj.name = "skill_detail_" + i;
                        detailObj.transform.parent = table.transform;
                        detailObj.transform.localScale = Vector3.one;
                        detailObj.SetActive(true);

                        CommonTooltipMonsterSkillAttribute skillAttr = skillList[i];
                        detailObj.transform.FindChild("skill_name").GetComponent<UILabel>().text = skillAttr.name;
                        UILabel detailLabel = detailObj.transform.FindChild("skill_detail").GetComponent<UILabel>();
                        detailLabel.text = skillAttr.detail;
                        // Updating the label now gives it its final size before the background
                        // anchors and the box collider are fitted to it.
                        detailLabel.Update();
                        UISprite sprite = detailObj.transform.FindChild("bg").GetComponent<UISprite>();
                        sprite.UpdateAnchors();
                        NGUITools.UpdateWidgetCollider(detailObj.GetComponent<BoxCollider>(), sprite);
                    }
                }

                // Positions the new rows one after another in the table.
                table.Reposition();
            }
        }
    }

    /// <summary>
    /// Shared by every monster tooltip: set it before closing to advance the tutorial once, and End
    /// clears it again.
    /// </summary>
    public static bool addTutorialIndexWhenClose = false;

    public void Update()
    {
        // Runs once per Begin, on the first frame after it, so the scroll view resets to its start
        // over the freshly built rows.
        if (!hasScrollViewRefresh)
        {
            hasScrollViewRefresh = true;
            scrollView.ResetPosition();
        }
    }

    protected override void Begin()
    {
        base.Begin();
        for (int c = table.transform.childCount - 1; c >= 0; c--)
        {
            NGUITools.DestroyImmediate(table.transform.GetChild(c).gameObject);
        }
        // mMonsterAttr must be set before Show; a null value just leaves the table empty.
        MonsterAttr = this.mMonsterAttr;
        newSprite.SetActive(mIsNew);

        hasScrollViewRefresh = false;
    }

    protected override void End()
    {
        base.End();
        for (int c = table.transform.childCount - 1; c >= 0; c--)
        {
            NGUITools.DestroyImmediate(table.transform.GetChild(c).gameObject);
        }

        if (GameData.curSceneType == SceneType.eTutorial && addTutorialIndexWhenClose)
        {
            addTutorialIndexWhenClose = false;
            TutorialTip.GetInstance().TutorialStepIndex++;
        }
    }

    /// <summary>
    /// Left empty so that a mask click does not close this panel, unlike the base class, which
    /// calls UnShow.
    /// </summary>
    public override void OnBgMaskClick()
    {

    }
}
