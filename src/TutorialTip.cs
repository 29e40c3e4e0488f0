/*
 * Drives a step-by-step tutorial. Init collects the TutorialStep children of stepObj, sorts them
 * by object name, hides them all and shows the first. Advancing goes through TutorialStepIndex,
 * which hides the old step, shows the new one and reopens the panel. The click handlers replay
 * right or left clicks on skills, props, a mask cell and the first monster, then mostly hide the
 * panel. Awake must run before GetInstance returns anything, and Init must run before the index
 * setter, which reads mSteps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TutorialTip : MonoBehaviour
{
    /// <summary>
    /// Holds the last awakened instance; each Awake overwrites it, so only one tip is reachable.
    /// </summary>
    static private TutorialTip mInstance;

    //代替按钮箭头班
    public GameObject stepObj;
    public UIButton nextBtn;
    public UILabel detailLabel;
    public UISprite detailLabelBg;
    public GameObject detailObj;
    public UIPanel panel;

    public TutorialMonster firstMonster;

    private List<TutorialStep> mSteps = new List<TutorialStep>();

    /// <summary>
    /// Set by SetNextBtnClose; the next button press then closes the panel once instead of
    /// advancing.
    /// </summary>
    private bool mNextBtnClose;
    private int mTutorialIndex;

    public List<TutorialStep> GetSteps()
    {
        return mSteps;
    }

    public int TutorialStepIndex
    {
        get
        {
            return mTutorialIndex;
        }
        set
        {
            // Out-of-range or unchanged values are ignored, so incrementing past the last step
            // does nothing.
            if (value >= 0 && value < mSteps.Count)
            {
                if (mTutorialIndex != value)
                {
                    //取消上一步的展示
                    mSteps[mTutorialIndex].UnShow();
                    mTutorialIndex = value;
                    TutorialStep step = mSteps[value];
                    step.Show();
                    ShowPanel(true);
                }
            }
        }
    }

    public void OnNextBtnClick()
    {
        // After SetNextBtnClose, the first click hides the panel and clears the flag, and the
        // second click advances a step.
        if (mNextBtnClose)
        {
            mNextBtnClose = false;
            ShowPanel(false);
        }
        else
        {
            TutorialStepIndex++;
        }
    }

    static public TutorialTip GetInstance()
    {
        return mInstance;
    }

    void Awake()
    {
        mInstance = this;
    }

    public void Init()
    {
        LoadSteps();
        for (int i = 0; i < mSteps.Count; i++)
        {
            mSteps[i].gameObject.SetActive(false);
        }
        mTutorialIndex = 0;
        // Throws when stepObj has no TutorialStep children, because index 0 is read directly.
        TutorialStep step = mSteps[0];
        step.Show();
    }
    
    private void LoadSteps()
    {
        mSteps.Clear();
        foreach(Transform child in stepObj.transform)
        {
            TutorialStep step = child.GetComponent<TutorialStep>();
            if (step != null)
            {
                mSteps.Add(step);
                // Gives each step a back-reference to this tip.
                step.tip = this;
            }
        }
        mSteps.Sort(SortByName);
    }

    /// <summary>
    /// 序号排序
    /// </summary>
    public static int SortByName(TutorialStep a, TutorialStep b)
    {
        // Uses plain string order, so "Step10" sorts before "Step2"; names need equal-width
        // numbers to keep their sequence.
        return string.Compare(a.gameObject.name, b.gameObject.name);
    }
    /// <summary>
    /// 显示面板描述文字
    /// </summary>
    public void ShowDetail(bool show, string detailText)
    {
        detailLabelBg.gameObject.SetActive(show);
        // The text is set even when hiding; only the background object is toggled.
        detailLabel.text = detailText;
    }
    /// <summary>
    /// 是否显示遮罩
    /// </summary>
    public void ShowNextBtn(bool show)
    {
        nextBtn.gameObject.SetActive(show);
    }
    /// <summary>
    /// 提示界面
    /// </summary>
    public void ShowPanel(bool show)
    {
        panel.gameObject.SetActive(show);
    }

    public void OnTutorialOverBtnClick()
    {
        // A finished guide just returns to the main scene. Otherwise the hero and mission are
        // rebuilt, the guide flags are set, and dungeon 1 starts.
        if (GameData.isGuideFinished)
        {
            BackpackInit.Instance.Close(false);
            Loading.QuitAll();
            Loading.GotoMainScene();
        }
        else
        {
            Hero.DestroyHeroAndMission(false);
            MainScene.MainSceneHeroDataInit();
            DiabloScene.isFirstEnterScene = true;
            int heroID = HeroDatabase.GetCurrentActiveHeroId(GameData.uuid);
            // Hero data is read before ResetProps and added back afterwards.
            HeroAttrClone attr = HeroDatabase.GetHeroWithHeroId(heroID);
            DataFactory.ResetProps();
            HeroDatabase.AddHero(attr);
            GameData.isGuideFinished = true;
            GameData.HAS_TUTORIAL_IN_PROCESS = false;
            GameData.curSceneType = SceneType.eMain;
            DiabloScene.StartRandomDungeon(1);
        }
    }

    public void OnSkillRightClick()
    {
        // Acts only on the frame the right button is released, so a left click on the same control
        // is ignored.
        if(Input.GetMouseButtonUp(1))
        {
            CommonTooltipSkill.addTutorialIndexWhenClose = true;
            SkillUI skillUI = SkillUI.GetSkillUI(0);
            skillUI.OnClick();
            ShowPanel(false);
        }
    }

    public void OnPropRightClick()
    {
        if (Input.GetMouseButtonUp(1))
        {
            CommonTooltipProp.addTutorialIndexWhenClose = true;
            GameObject propIcon = PropUIManager.GetPropPanel(0);
            propIcon.GetComponent<PropUI>().OnClick();
            ShowPanel(false);
        }
    }

    public void OnFirstMaskClick()
    {
        // Clicks the mask grid at the fixed position (1, 4), then runs the next-button logic, so a
        // pending close flag hides the panel instead of advancing.
        MaskGrid mask = MaskGrid.GetMaskGridAtPos(1, 4);
        mask.OnLeftClick();
        OnNextBtnClick();
    }

    public void OnMonsterRightClick()
    {
        if (Input.GetMouseButtonUp(1))
        {
            CommonTooltipMonster.addTutorialIndexWhenClose = true;
            firstMonster.OnRightClick();
            ShowPanel(false);
        }
    }

    public void OnMonsterLeftClick()
    {
        // Responds only to a left-button release; unlike the other handlers, it leaves the panel
        // shown.
        if(Input.GetMouseButtonUp(0))
        {
            firstMonster.addTutorialIndexWhenClose = true;
            firstMonster.OnLeftClick();
        }
    }

    public void OnSkillLeftClick()
    {
        if (Input.GetMouseButtonUp(0))
        {
            SkillUI skillUI = SkillUI.GetSkillUI(0);
            skillUI.OnClick();
            ShowPanel(false);
        }
    }

    public void OnPropLeftClick()
    {
        // Works like OnSkillLeftClick but on the first prop panel.
        if (Input.GetMouseButtonUp(0))
        {
            GameObject propIcon = PropUIManager.GetPropPanel(0);
            propIcon.GetComponent<PropUI>().OnClick();
            ShowPanel(false);
        }
    }

    public void SetNextBtnClose()
    {
        // This flag is consumed by the next OnNextBtnClick.
        mNextBtnClose = true;
    }
}
