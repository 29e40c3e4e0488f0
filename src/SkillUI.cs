  /*
   * Drives the hero's skill bar through static state shared by all slots: the list of slot
   * objects, a table of equipped skills keyed by SkillType, and the selected skill type and slot.
   * Initialize must run first, because the other static methods index the slot list. The equip
   * methods create a skill, wire it to its slot and the hero, set the button sprites and record it
   * in the table; ResetSlot undoes this. OnClick either casts a self-target skill or opens
   * targeting, and TapOnMonster then casts on or cancels the chosen monster.
   */
  using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillUI : SkillUIBase {
    protected static SkillType mSelectedSkillType = SkillType.eUnknow;  //当前右键选中的技能
    protected int mUnitIndex;   //技能图标自身的id，1开始编号
    protected static List<GameObject> s_skUnitList = null;  //技能单元的列表

    //已装备技能的缓存，缓存的key是skill type
    protected static Hashtable s_currNextSkillDict = new Hashtable();


    /// <summary>
    /// The slot whose targeted skill waits for a monster tap. OnClick sets it;
    /// CancelSelectAllMonster, Reset and NewRoundInit clear it.
    /// </summary>
    protected static SkillUI s_skillUIInst = null;

    public UISprite lockSprite;
    private bool mUnLock;
    /// <summary>
    /// Setting it shows the lock sprite exactly when the slot is locked.
    /// </summary>
    public bool UnLock {
        get {
            return mUnLock;
        }
        set {
            mUnLock = value;
            lockSprite.gameObject.SetActive( !value );
        }
    }



    /// <summary>
    /// 获取当前选中的技能的UI对象
    /// </summary>
    /// <returns></returns>
    public static SkillUI GetSelectedSkill() {
        return s_skillUIInst;
    }
    /// <summary>
    /// Resets the static variables
    /// </summary>
    public static void Reset() {
        // Dropping the list makes the next Initialize search the scene for the slot objects again.
        s_skUnitList = null;
        s_currNextSkillDict.Clear();
        s_skillUIInst = null;

        mSelectedSkillType = SkillType.eUnknow;
    }


    /// <summary>
    ///  Initialize the Skill UI.
    /// </summary>
    public static void Initialize() {
        // The list is built once, from objects named skill_1 to skill_<unitCount>; a name that is
        // not found is stored as null and skipped below. Later calls reuse the list and only
        // re-apply the slot state.
        if (s_skUnitList == null) {
            s_skUnitList = new List<GameObject>();
            for (int i = 1; i <= GameMacro.unitCount; i++) {
                GameObject skillObj = GameObject.Find("skill_" + i.ToString());
                s_skUnitList.Add(skillObj);
            }
        }
        s_currNextSkillDict.Clear();
        for (int i = 0; i < s_skUnitList.Count; i++) {
            GameObject skillUnitObj = s_skUnitList[i];
            if (skillUnitObj != null) {
                UIButton skillUnitButton = skillUnitObj.GetComponent<UIButton>();
                skillUnitButton.enabled = false;
                skillUnitButton.normalSprite = "skill_default";
                skillUnitButton.tweenTarget.GetComponent<UISprite>().enabled = false;

                SkillUI skUI = skillUnitObj.GetComponent<SkillUI>();
                skUI.skill = null;
                // mUnitIndex is the 0-based list position, so skill_1 gets 0. The same number
                // becomes the skill's stateIdx and indexes the hero's release-state and
                // unlock-level lists.
                skUI.mUnitIndex = i;
                // Slots unlock in order by learned-skill count: with 2 learned, slots 0 and 1
                // unlock and the rest show the lock.
                if (i < Hero.GetInstance().GetLearnedSkillCount()) {
                    skUI.UnLock = true;
                } else {
                    skUI.UnLock = false;
                }
            }
        }
    }

    /// <summary>
    /// Gets the null slot.
    /// </summary>
    /// <returns>The null slot.</returns>
    public static GameObject GetNullSlot() {
        // Returns the first slot in list order that is unlocked and empty, or null when none is
        // free.
        for (int i = 0; i < s_skUnitList.Count; i++) {
            GameObject skilObj = s_skUnitList[i];
            SkillUI skillUI = skilObj.GetComponent<SkillUI>();
            if (skillUI != null && skillUI.skill == null && skillUI.UnLock) {
                return skilObj;
            }
        }
        return null;
    }

    public static SkillUI GetSkillUI( int unitIndex ) {
        // An index past the end of the list returns null.
        if (unitIndex < s_skUnitList.Count) {
            SkillUI skillUI = s_skUnitList[unitIndex].GetComponent<SkillUI>();
            return skillUI;
        }
        return null;
    }

    public static int GetCountOfequippedSkill() {
        return s_currNextSkillDict.Count;
    }

    /// <summary>
    /// Always clears the button visuals. Only a slot holding a skill also drops its skill and the
    /// table entry for that skill's type.
    /// </summary>
    public static void ResetSlot(int index) {
        GameObject skillUnitObj = s_skUnitList[index];
        UIButton skillUnitButton = skillUnitObj.GetComponent<UIButton>();
        skillUnitButton.enabled = false;
        skillUnitButton.normalSprite = "skill_default";
        skillUnitButton.tweenTarget.GetComponent<UISprite>().enabled = false;

        SkillUI skUI = skillUnitObj.GetComponent<SkillUI>();
        if (skUI != null && skUI.skill != null) {
            SkillType oriType = ((HeroSkillAttribute)skUI.skill.attr).skillType;
            s_currNextSkillDict.Remove(oriType);
            skUI.skill = null;
        }
    }

    public static void RefreshSkillBarStatus() {
        for (int i = 0; i < s_skUnitList.Count; i++) {
            SkillUI skillUI = s_skUnitList[i].GetComponent<SkillUI>();
            if (i < Hero.GetInstance().GetLearnedSkillCount()) {
                skillUI.UnLock = true;
            } else {
                skillUI.UnLock = false;
            }
        }
    }

    /// <summary>
    /// Equipons the skill.当选择装备这个技能时，在这个skill slot装备某个skill？
    /// </summary>
    /// <param name="uiUnit">UI unit.</param>
    /// <param name="skill">Skill.</param>
    protected static void EquipOnSkill(GameObject skillSlt, HeroSkillAttribute skillAttr) {
        // A null slot changes nothing. If the factory returns no skill, only the slot's skill is
        // set to null.
        if (skillSlt) {
            SkillUI skUI = skillSlt.GetComponent<SkillUI>();
            skUI.skill = HeroSkillFactory.GenerateByType(skillAttr.skillType);
            if (skUI.skill != null) {
                // stateIdx ties the skill to this slot's index, which SimulateSkillButtonClicked
                // matches against.
                skUI.skill.stateIdx = skUI.mUnitIndex;
                skUI.skill.SetSkillAttr(skillAttr);
                skUI.skill.SetCoder(Hero.GetInstance());
                skUI.skill.isLearned = true;
                skUI.skill.skillUIBase = skUI;

                UIButton skillButton = skillSlt.GetComponent<UIButton>();
                skillButton.enabled = true;
                skillButton.normalSprite = skillAttr.NormalSprite;
                skillButton.hoverSprite = skillButton.pressedSprite = skillAttr.HoverSprite;
                skillButton.disabledSprite = skillAttr.DisableSprite;
                skillButton.tweenTarget.GetComponent<UISprite>().enabled = true;

                // Only the first skill of a type enters the table, so a second slot with the same
                // type is not counted as equipped.
                if(!s_currNextSkillDict.ContainsKey(skillAttr.skillType))
                    s_currNextSkillDict.Add(skillAttr.skillType, skUI.skill);
            }
        }
    }

    public static void EquipDefaultSkill() {
        Hero hero = Hero.GetInstance();
        if (hero == null) {
            return;
        }
        // Puts the hero's first skill in slot 0 without checking the lock, and appends one idle
        // release state for it.
        if (hero.skillList.Count > 0) {
            GameObject skillUnitObj = s_skUnitList[0];
            HeroSkillAttribute skill = (HeroSkillAttribute)(hero.skillList[0]);
            if (skillUnitObj != null) {
                if (skill != null && skill.skillType != SkillType.eUnknow && skill.IsCanBeLearned() ) {
                    EquipOnSkill(skillUnitObj, skill);
                    hero.skillReleaseStateList.Add(SkillReleaseState.eIdle);
                }
            }
        }
    }

    public static bool IsMatchThisSkillUI(SkillType type) {
        return s_currNextSkillDict.ContainsKey( type );
    }

    public static void EquipSkillOnNullSlot( HeroSkillAttribute skillAttr, bool force = false ) {
        GameObject skillSlot = GetNullSlot();
        if (skillSlot != null) {
            if (skillAttr != null && skillAttr.skillType != SkillType.eUnknow) {
                // force skips only the IsCanBeLearned check, not the null, unknown-type or
                // free-slot checks.
                if (force || skillAttr.IsCanBeLearned()) {
                    EquipOnSkill( skillSlot, skillAttr );
                    Hero.GetInstance().skillReleaseStateList.Add( SkillReleaseState.eIdle );
                }
            }
        }
        // The quest flag is raised here and lowered by the removal methods. The check runs even
        // when this call equipped nothing.
        if (GetCountOfequippedSkill() >= 2) {
            GameData.evcList[QuestEventCondType.eLearnedManySkill] = true;
        }
    }

    public static void RandomRemoveSlotSkills(int numberToRemove = 1) {
        List<SkillUI> candidates = new List<SkillUI>();
        // Candidates are the first unitCount slots that hold a skill, and each pick leaves the
        // list. With 3 equipped and numberToRemove 5, all three are cleared and the loop stops;
        // with numberToRemove 0, none is cleared.
        for (int i = 0; i < GameMacro.unitCount; i++) {
            GameObject skilObj = s_skUnitList[i];
            SkillUI skillUI = skilObj.GetComponent<SkillUI>();
            if (skillUI != null && skillUI.skill != null) {
                candidates.Add(skillUI);
            }
        }
        if (candidates.Count > 0) {
            for (int i = 0; i < numberToRemove; i++) {
                int index = UnityEngine.Random.Range(0, candidates.Count);
                SkillUI skillUI = candidates[index];
                ResetSlot(skillUI.mUnitIndex);
                candidates.Remove(skillUI);
                if (candidates.Count <= 0) {
                    break;
                }
            }
        }
        if (GetCountOfequippedSkill() < 2) {
            GameData.evcList[QuestEventCondType.eLearnedManySkill] = false;
        }
    }

    public static void RemoveAllSlotSkills() {
        for (int i = 0; i < GameMacro.unitCount; i++) {
            GameObject skilObj = s_skUnitList[i];
            SkillUI skillUI = skilObj.GetComponent<SkillUI>();
            if (skillUI != null && skillUI.skill != null) {
                ResetSlot(skillUI.mUnitIndex);
            }
        }
        if (GetCountOfequippedSkill() < 2) {
            GameData.evcList[QuestEventCondType.eLearnedManySkill] = false;
        }
    }
    #region >>校正实例加载后的参数

    #region >>Handlers

    public void OnClick() {
        // && binds tighter than ||, so the click is ignored when the backpack exists and is open,
        // or the hero is not idle, or monsters are inactive.
        if (BackpackInit.GetInstance() != null
            && BackpackInit.GetInstance().isOpen
            || !Hero.bIsIdelHero
            || !MonsterBase.IsActive
            ) {
                return ;
        }
        // A right-button release only shows the skill tip, with the cost appended in NGUI colour
        // markup; it never casts.
        if (Input.GetMouseButtonUp(1)) {
            if (skill != null
                && skill.attr != null) {
                CommonTooltip.Instance.ShowSkillTip(true,
                    skill.attr.skillName,
                    skill.attr.skillDetail + "\n[ffb30e]" + skill.attr.GetSkillCost() + "[-]",
                    skill.attr.NormalSprite, false);
            }
            return;
        }
        // Outside the tutorial, a click does nothing while GetCurrentTask() is 0 or below.
        if (GameData.curSceneType != SceneType.eTutorial) {
            if (GameData.GetCurrentTask() <= 0) {
                return;
            }
        }
        Hero hero = Hero.GetInstance();
        if (hero == null
            || !SkillBase.IsManaEnough(hero, skill, true)
            || !UIBase.isEnable) {
            // A locked slot shows a 3-second toast with the level from skillbarUnLockLevel at this
            // slot's index.
            if (!this.UnLock) {
                CommonTooltip.Instance.ShowToast( string.Format(
                  Localization.Get("at_reach_level_to_unlock_skill_bar"),
                  hero.skillbarUnLockLevel[mUnitIndex] ) , 3 );
            }
            return;
        }
        // The slot is marked as waiting for a target before either branch runs.
        hero.skillReleaseStateList[this.mUnitIndex] = SkillReleaseState.eWaitForSetTarget;

        // Self-target skills fire at once on the hero when not cooling down and CheckIsTrigger
        // passes; other skills go through the targeting flow.
        if (skill.isTargetSelf) {
            if (!skill.IsCoolDond()) 
            {
                SkillUIBase.actionObj = skill.target;
                if (skill.CheckIsTrigger( hero )) 
                {
                    skill.SetTarget( hero );
                    mSelectedSkillType = SkillType.eUnknow;
                }
                GameData.CheckIfHasMonster();
            }
        } else {
            // Clicking the slot whose skill type is already selected toggles it off and returns
            // the slot to idle.
            if (mSelectedSkillType ==
                            ((HeroSkillAttribute)skill.attr).skillType)
            {
                CancelSelectAllMonster();
                hero.skillReleaseStateList[mUnitIndex] = SkillReleaseState.eIdle;
            }
            else
            {
                // Otherwise the direction layer shows the candidate monsters on battleLayer2, and
                // this slot becomes the one TapOnMonster casts from.
                List<Monster> candidateMonsters = skill.CheckAvailableMonster();

                mSelectedSkillType = ((HeroSkillAttribute)skill.attr).skillType;
                s_skillUIInst = this;
                GameData.GetUiLayerDirSkill().BeginDirection(candidateMonsters, "battleLayer2");
            }
        }
    }

    #endregion

    public static void ClearSkillEffect() {
        foreach (SkillBase skillBase in s_currNextSkillDict.Values) {
            if (skillBase != null) {
                skillBase.ClearTargetEffect();
            }
        }
    }

    public static void RefreshAffectedTargetEffect() {
        foreach (SkillBase skillBase in s_currNextSkillDict.Values) {
            if (skillBase != null) {
                skillBase.RefreshAffectedTargetEffect();
            }
        }
    }

    public static void SimulateSkillButtonClicked( int skillShortcutKey ) {
        // skillShortcutKey starts from 1
        --skillShortcutKey;
        foreach (SkillBase skillBase in s_currNextSkillDict.Values) {
            if (skillBase.stateIdx == skillShortcutKey) {
                SkillUI skillUnit = (SkillUI)skillBase.skillUIBase;
                skillUnit.OnClick();
            }
        }
    }

    /// <summary>
    /// A new round (level or scene) starts with no skill selected.
    /// </summary>
    public static void NewRoundInit() {
        mSelectedSkillType = SkillType.eUnknow;
        s_skillUIInst = null;
    }

    // 技能冷却：每回合减一，换场景时清零
    public static void UpdateSkillDelay() {
        // Each equipped skill's cooldown advances through UpdateCoolDown; ResetSkillDelay below
        // calls ResetCoolDown on the same set.
        foreach (SkillBase skillBase in s_currNextSkillDict.Values) {
            if (skillBase != null) {
                skillBase.UpdateCoolDown();
            }
        }
    }

    public static void ResetSkillDelay() {
        foreach (SkillBase skillBase in s_currNextSkillDict.Values) {
            if (skillBase != null) {
                skillBase.ResetCoolDown();
            }
        }
    }

    /// <summary>
    /// Clears both selection fields and closes the direction layer. The toggle in OnClick and every
    /// path through TapOnMonster end here.
    /// </summary>
    public static void CancelSelectAllMonster() {
        mSelectedSkillType = SkillType.eUnknow;

        s_skillUIInst = null;

        GameData.GetUiLayerDirSkill().EndDirection();
    }

    /// <summary>
    /// Returns false when the monster is null or the pending skill was set on it. Returns true when
    /// a selected skill meets a sheep-debuffed monster, when the trigger check fails, or when no
    /// skill is pending.
    /// </summary>
    public static bool TapOnMonster( Monster monster ) {
        if (monster == null) {
            CancelSelectAllMonster();
            return false;
        }
        if (monster.HasDebuffState( ActorDebuffState.eSheep ) 
            && mSelectedSkillType != SkillType.eUnknow) {
            CancelSelectAllMonster();
            return true;
        }
        if (s_skillUIInst != null) {
            SkillUIBase.actionObj = monster;
            bool bCast;
            // The skill is used before CancelSelectAllMonster, because that call nulls
            // s_skillUIInst.
            if (s_skillUIInst.skill.CheckIsTrigger(monster)) {
                s_skillUIInst.skill.SetTarget(monster);
                GameData.CheckIfHasMonster();
                CancelSelectAllMonster();
                bCast = false;
            } else {
                CancelSelectAllMonster();
                bCast = true;
            }
            // OnCursorOn runs again if the cursor is still over the monster once the selection is
            // cleared.
            if (UICamera.hoveredObject == monster.gameObject) {
                monster.OnCursorOn();
            }
            return bCast;
        }
        CancelSelectAllMonster();
        return true;
    }

    public static string GetSkillsCSV() {
        string str = string.Empty;
        // Lists the skill types of active slots, separated by commas: skills X in slot 0 and Y in
        // slot 2 give "X,Y".
        for (int i = 0; i < s_skUnitList.Count; i++) {
            GameObject skillObj = s_skUnitList[i];
            if (skillObj != null && skillObj.activeSelf) {
                SkillUI skUI = skillObj.GetComponent<SkillUI>();
                if (skUI != null && skUI.skill != null) {
                    HeroSkillAttribute attr = (HeroSkillAttribute)skUI.skill.attr;
                    if (attr != null) {
                        if (i > 0) {
                            str += ",";
                        }
                        str += attr.skillType.ToString();
                    }
                }
            }
        }
        return str;
    }
    #endregion
}
