/*
 * Represents the player-controlled actor across a run. A single Hero registers itself in a static
 * field at Awake, and most static helpers reach it through GetInstance(). Equipment sits in twelve
 * indexed slots, with a parallel backup set whose slots 6 and 8 can be swapped in. The hero tracks
 * experience and levels, turns dexterity and intelligence into hit, dodge and resist rates, and
 * adds flat damage buffs and taken-damage debuffs. Its combat overrides send hits to the first
 * puppet while GameData.puppetList has entries. Update redraws the HUD every frame, and the stash
 * is written to PlayerPrefs by ih() and read back in Start for death, revive and restart flows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataMarshal;
using UnityEngine;


/// <summary>
/// The Awake, Start and Update overrides of Actor drive the lifecycle. The short-named methods hold
/// the logic, and the regions at the end wrap them under readable names. Several static helpers
/// (iu, ho, RefreshHeroArmor) call members on GetInstance() without a null check, so they need a
/// live hero.
/// </summary>
public class Hero : Actor
{
    /// <summary>
    /// Database id of this hero, passed to EquipDatabase.AddItem whenever equipment is registered
    /// to it.
    /// </summary>
    public int userHeroId;

    public HeroType heroType;
    public List<int> baseEquipList = new List<int>();

    public int exp;  // current experience

    /// <summary>
    /// hn(int) refuses experience and ChangeLevel refuses to level once level reaches this cap;
    /// ForceLevelUp does not check it.
    /// </summary>
    public int lvlMax = 10;    //最大等级
    /// <summary>
    /// Written only by UpdateAttr from HeroDatabase for the current level, and exposed through ave
    /// and levelStartExp.
    /// </summary>
    private int minExp;  // next min experience 

    /// <summary>
    /// Experience at which the current level ends, from HeroDatabase.GetMaxExpByLevel; ForceLevelUp
    /// sets exp one above it to force a level up.
    /// </summary>
    private int maxExp;
    /// <summary>
    /// Raised by GetAttrPointsPerLevel() on each ChangeLevel, refunded by ClearPointForFree, and
    /// zeroed by ResetHeroProgress.
    /// </summary>
    public int attrPoints;
    /// <summary>
    /// One point is gained per level and per GetSkillPoint call, and ResetHeroProgress zeroes it.
    /// </summary>
    public int geniusPoints;

    public int storageSlotNums;

    public string avatarName;

    /// <summary>
    /// Hit points per stamina point, returned through awk()/GetStaminaOfBlood(); Start multiplies
    /// stamina by it to set the blood item's base value.
    /// </summary>
    public int stamina2Hp;

    /// <summary>
    /// Minimum levels at which 1, 2 and 3 skill bar slots open; hn() scans from the end, so the
    /// table must stay in ascending order.
    /// </summary>
    public int[] skillbarUnLockLevel = new int[] { 0, 3, 7 };

    /// <summary>
    /// IsUnLock() compares the level against this; with 0, any level of 0 or more counts as
    /// unlocked.
    /// </summary>
    public int unlockLvl = 0;
    public bool isHelpSlotEnabled = true;

    /// <summary>
    /// Backpack contents, where a null entry is a free slot. Nothing here appends to the list, so
    /// its capacity is its existing length: hj(EquipAttribute) fills the first null, and removals
    /// write null back.
    /// </summary>
    public ArrayList itemList = new ArrayList();

    /// <summary>
    /// Filled with twelve nulls in Awake to mirror equipList. Only slots 6 and 8 are exchanged with
    /// the active set, by hj(bool).
    /// </summary>
    public ArrayList backupEquipList = new ArrayList();

    /// <summary>
    /// While set, Update refills HP and MP to full each frame, and both Update and UpdateDiedState
    /// force the state back to alive.
    /// </summary>
    public bool isGodMode = false;

    public bool isKillerMode = false;

    /// <summary>
    /// Gates both hn(int) and ForceLevelUp; when false, neither experience gain nor forced level
    /// ups change anything.
    /// </summary>
    public bool isCanUpgrade = true;

    /// <summary>
    /// Flat outgoing-damage bonuses: dmgAllBuff applies to every attack, and the physical or magic
    /// one is chosen by attack mode in CalcDamage and CalcScaledAttack. They are saved in the stash
    /// and restored from it.
    /// </summary>
    public int dmgAllBuff = 0;

    public int dmgPhyBuff = 0;

    public int dmgMagBuff = 0;

    /// <summary>
    /// Flat amounts added to incoming damage by ModifyIncomingDamage: the all value always, and the
    /// physical or magic one by mode. They are persisted with the stash.
    /// </summary>
    public int takeDmgAllDebuff = 0;
    public int takeDmgPhyDeuff = 0;
    public int takeDmgMagDebuff = 0;

    public static int skillCostBuff;

    /// <summary>
    /// Clones of the learned geniuses, added in Start; RefreshGeniusInfo turns each into an affix
    /// kept in geniusAffixSkillList.
    /// </summary>
    public ArrayList geniusList = new ArrayList();
    public ArrayList geniusAffixSkillList = new ArrayList();

    /// <summary>
    /// Flipped by each real swap in hj(bool). It picks the switch button sprite in Update and is
    /// stored with each worn item by EquipDatabase.SetEquipState.
    /// </summary>
    public bool isUsingBackupEquip = false;
    /// <summary>
    /// Backing field of bIsIdelHero. Being static, it keeps its value across hero instances and
    /// scene loads.
    /// </summary>
    public static bool hf = true;

    /// <summary>
    /// HUD widgets refreshed by Update each frame; hpLabel's text also works as a cache that
    /// decides when hpBar is recomputed.
    /// </summary>
    public UILabel hpLabel;

    public UILabel mpLabel;

    public UISlider mpBar;

    public UILabel attackLabel;

    public UILabel armorLabel;

    public UISlider hpBar;

    public Transform layer3;

    public UISprite expBar;

    public UISprite levelBgSprite;
    public UILabel tipsLabel;
    public UISprite avatarSprite;

    /// <summary>
    /// Shows the item in slot 6 after each weapon swap.
    /// </summary>
    public BattlePageSwitchWeaponDisplay switchDisplay;

    public UIButton switchWeaponBtn;

    public UIButton bagBtn;

    /// <summary>
    /// Token-coin price of the next revive. It starts at 2 and awg() doubles it after each
    /// successful revive (2, 4, 8, …), and OnDied offers the dying panel only while the balance
    /// covers it.
    /// </summary>
    protected int reliveTokenCoin = 2;

    public GameObject buffGrid;

    public GameObject debuffGrid;

    public GameObject buffIconBase;

    public HeroPassiveSkillAttribute passiveSkill;

    /// <summary>
    /// Per-frame counter. When it is above 24 it resets to 0 before the increment, so after each
    /// Update it cycles through 1..25.
    /// </summary>
    public int heroFrameCount = 0;

    public static Hero instance;

    /// <summary>
    /// Coordinate space into which ShowBeAttackStatus converts the armor label's position for armor
    /// damage popups.
    /// </summary>
    public GameObject battleLayer3;

    /// <summary>
    /// Same value as tokenNum: the current revive price.
    /// </summary>
    public int avd { get { return this.reliveTokenCoin; } }

    /// <summary>
    /// With a start of 2 that is only ever doubled by awg(), this stays true unless the price is
    /// set below 2 some other way.
    /// </summary>
    public bool HasRelivePrice()
    {
        return reliveTokenCoin > 1;
    }

    /// <summary>
    /// Exposes minExp, the same value as levelStartExp.
    /// </summary>
    public int ave
    {
        get
        {
            return this.minExp;
        }
    }

    /// <summary>
    /// Exposes maxExp, the same value as levelUpExp.
    /// </summary>
    public int avf
    {
        get
        {
            return this.maxExp;
        }
    }

    public int magicFind
    {
        get
        {
            // Reads mf from the current extended attributes, so it reflects every modifier applied
            // by the last attribute update.
            return this.curAttr.extAttr.mf;
        }
    }
    /// <summary>
    /// God-related affix lists. Each is emptied by its own clear method, which first calls
    /// RemoveTarget on every entry so its effect is undone before the reference is dropped.
    /// </summary>
    public List<AffixSkillBase> godBuffSkillList = new List<AffixSkillBase>();

    public List<AffixSkillBase> godLearnedSkillList = new List<AffixSkillBase>();

    public List<AffixSkillBase> godDebuffSkillList = new List<AffixSkillBase>();

    /// <summary>
    /// Set in Start only when PlayerPrefs holds a non-empty "HeroStash". RestoreStashProps and
    /// RestoreStashSkills dereference it whenever GameData.didRestore is true, so that flag assumes
    /// a stored stash.
    /// </summary>
    protected HeroStashInfo stashInfo;

    /// <summary>
    /// Called first in Awake, so GetInstance() works from then on; ClearInstance undoes it.
    /// </summary>
    public static void SetInstance(Hero hero)
    {
        Hero.instance = hero;
    }

    public static Hero awb()
    {
        // Both branches return the same value: null when no hero is registered, otherwise the
        // instance.
        if (Hero.instance == null)
        {
            return null;
        }
        return Hero.instance;
    }

    public static Hero GetInstance()
    {
        return Hero.awb();
    }

    /// <summary>
    /// After this, GetInstance() returns null, and static helpers that skip the null check will
    /// fail.
    /// </summary>
    public static void ClearInstance()
    {
        Hero.instance = null;
    }

    /// <summary>
    /// Swaps the items in slots 6 and 8 between the active and backup sets. The current items come
    /// off, the backups go on, and the references are exchanged. A request for the set already in
    /// use returns at once, so repeated clicks cannot double-apply the items.
    /// </summary>
    public void hj(bool useBackup)
    {
        if (useBackup == isUsingBackupEquip)
        {
            return;
        }
        // Both current items are taken off before either backup is put on, so the old stats are
        // removed before the new ones are added.
        EquipAttribute equipAttribute = this.equipList[6] as EquipAttribute;
        EquipAttribute equipAttribute2 = this.equipList[8] as EquipAttribute;
        if (equipAttribute != null)
        {
            equipAttribute.GetOff(true);
        }
        if (equipAttribute2 != null)
        {
            equipAttribute2.GetOff(true);
        }
        // Backup entries may be null; a null is put on nothing but still moves into the active
        // slot below, leaving that slot empty.
        EquipAttribute equipAttribute3 = this.backupEquipList[6] as EquipAttribute;
        EquipAttribute equipAttribute4 = this.backupEquipList[8] as EquipAttribute;
        if (equipAttribute3 != null)
        {
            equipAttribute3.PutOn(true);
        }
        if (equipAttribute4 != null)
        {
            equipAttribute4.PutOn(true);
        }
        // After the exchange, the old active items sit in the backup slots, so a second call
        // brings them back.
        this.equipList[6] = equipAttribute3;
        this.equipList[8] = equipAttribute4;
        this.backupEquipList[6] = equipAttribute;
        this.backupEquipList[8] = equipAttribute2;
        // Both branches together simply negate the flag.
        if (this.isUsingBackupEquip)
        {
            this.isUsingBackupEquip = false;
        }
        else
        {
            this.isUsingBackupEquip = true;
        }
        // Persists the hero after the swap, shows the new slot-6 item, and then recomputes dual
        // wielding from the new slot-8 item.
        HeroDatabase.UpdateHero(this);
        this.switchDisplay.Show(this.equipList[6] as EquipAttribute);
        this.UpdateDualWieldFlag();
    }

    /// <summary>
    /// Registers this hero as the shared instance before anything else runs, so later code can
    /// reach it through GetInstance().
    /// </summary>
    protected override void Awake()
    {
        Hero.SetInstance(this);
        this.isExistForever = true;
        // Twelve null slots give both lists fixed indices 0–11. The indexed writes (6, 8 and
        // (int)slot) need these entries to exist.
        for (int i = 0; i < 12; i++)
        {
            this.equipList.Add(null);
            this.backupEquipList.Add(null);
        }
        // The hero's stored data is loaded for the current user before base.Awake runs.
        HeroDatabase.LoadHero(GameData.uuid);
        base.Awake();
        // Rates are clamped after base.Awake builds curAttr, so loaded values start within their
        // ranges.
        this.curAttr = (ActorAttribute)this.ClampAttrRates(this.curAttr);
        // SkillUI and passive skills are set up after the instance is registered, since they reach
        // the hero through it.
        SkillUI.Initialize();
        PassiveSkillUI.CheckPassiveSkill();
    }

    /// <summary>
    /// Counts the unlocked skill bar slots by finding the highest entry whose level requirement is
    /// met. With {0,3,7}, level 5 fails 7, meets 3 and returns 2, while level 8 returns 3. A level
    /// below every entry also returns 1.
    /// </summary>
    public int hn()
    {
        for (int i = this.skillbarUnLockLevel.Length - 1; i >= 0; i--)
        {
            if (this.level >= this.skillbarUnLockLevel[i])
            {
                return i + 1;
            }
        }
        return 1;
    }

    public override void UpdateDiedState()
    {
        // base decides death first, and god mode then overrides it, so a god-mode hero never
        // reaches the relive call.
        base.UpdateDiedState();
        if (this.isGodMode)
        {
            this.state = ActorState.eAlive;
        }
        // Update calls this every frame, so AltarAuxiliary.Relive() runs on each frame in which
        // the state is still eDied.
        if (this.state == ActorState.eDied)
        {
            AltarAuxiliary.Relive();
        }
    }

    protected override void Start()
    {
        // Reuses an existing HelpBehavior or adds one, then registers it, so Start can run on an
        // object that already carries the component.
        HelpBehavior helpBehavior = base.gameObject.GetComponent<HelpBehavior>();
        if (helpBehavior == null)
        {
            helpBehavior = base.gameObject.AddComponent<HelpBehavior>();
        }
        HelpBehavior.SetInstance(helpBehavior);
        // base.Start runs before the stash is applied, so the restored values land on attributes
        // that are already initialised.
        base.Start();
        if (GameData.curSceneType != SceneType.eTutorial)
        {
            // GetString returns an empty string when the key is missing, and an empty value leaves
            // stashInfo null.
            string temp = PlayerPrefs.GetString("HeroStash");
            if (temp.Length > 0)
            {
                stashInfo = XmlWork.Convert2Obj<HeroStashInfo>(temp);
            }
            // A fresh start (no saved run, GamePause 0) wipes the stash instead of restoring it. In
            // both cases RestoreStashProps() runs next and returns early on a fresh start.
            if (GameData.didRestore)
            {
                // The god stash is restored after the hero stash, so the affix statics set in
                // RestoreStashInfo are in place when Sati runs.
                this.RestoreStashInfo();
                this.RestoreGodStash();
            }
            else
            {
                Hero.ClearCurrentData();
            }
            this.RestoreStashProps();
        }
        // RestoreStashSkills() runs in every scene: it restores saved skills, or on a fresh start
        // takes the SkillUI.EquipDefaultSkill() path.
        this.RestoreStashSkills();
        // Quest conditions: all four hero flags are cleared first, then the current type sets its
        // own. Adventurer and Vampire both set eHeroAdventurerOrVampire, and Barbarian and Robbers
        // leave all four false.
        tipsLabel.text = string.Empty;
        avatarSprite.spriteName = this.avatarName;
        GameData.SetEvc(QuestEventCondType.eHeroAdventurer, false);
        GameData.SetEvc(QuestEventCondType.eHeroWitch, false);
        GameData.SetEvc(QuestEventCondType.eHeroVampire, false);
        GameData.SetEvc(QuestEventCondType.eHeroAdventurerOrVampire, false);
        switch (this.heroType)
        {
            case HeroType.eAdventurer:
                GameData.SetEvc(QuestEventCondType.eHeroAdventurer, true);
                GameData.SetEvc(QuestEventCondType.eHeroAdventurerOrVampire, true);
                break;

            case HeroType.eWitch:
                GameData.SetEvc(QuestEventCondType.eHeroWitch, true);
                break;

            case HeroType.eVampire:
                GameData.SetEvc(QuestEventCondType.eHeroVampire, true);
                GameData.SetEvc(QuestEventCondType.eHeroAdventurerOrVampire, true);
                break;
        }
        RuneStoneManager.CheckHasSpecialStar();
        // The geniuses the user learned (user_genius) work for the hero of every run.
        foreach (GeniusAttribute genius in GameData.geniusDictionary.Values)
        {
            if (genius.isLearned)
            {
                // A clone of each learned genius is stored, not the dictionary entry itself.
                this.geniusList.Add(genius.DeepClone() as GeniusAttribute);
            }
        }
        // Must follow the loop, since RefreshGeniusInfo builds its affixes from geniusList.
        this.RefreshGeniusInfo();
        this.OnAppear();
        // isInit is set only after OnAppear, once every step above has finished.
        this.isInit = true;
        // The blood item's base value is stamina times stamina2Hp, truncated to int. For example,
        // stamina 12 with stamina2Hp 5 gives 60.
        BloodItem.SetBaseVal((int)(this.curAttr.stamina * this.GetStaminaOfBlood()));
    }

    public override void OnAppear()
    {
        base.OnAppear();
        // The check only prevents rewriting true; the result is the same as setting the flag
        // unconditionally.
        if (!this.isFirstAppeard)
        {
            this.isFirstAppeard = true;
        }
    }

    protected void RestoreStashInfo()
    {
        // With no stash, nothing is restored and the fresh attributes stay.
        if (this.stashInfo != null)
        {
            // A saved rate of exactly 0 is treated as absent and leaves HP as it is. Otherwise HP
            // is scaled and rounded up: 120 HP at rate 0.35 gives 42.
            if (this.stashInfo.hpRate != 0f)
            {
                this.curAttr.hp = Mathf.CeilToInt((float)this.curAttr.hp * this.stashInfo.hpRate);
            }
            if (this.stashInfo.mpRate != 0f)
            {
                this.curAttr.magic = Mathf.CeilToInt((float)this.curAttr.magic * this.stashInfo.mpRate);
            }
            // The saved soul value is added to the current value, not assigned.
            MagicBltUI.IncreaseVal(this.stashInfo.soulVal);
            this.curArmor = this.stashInfo.curArmor;
            this.exp = this.stashInfo.exp;
            this.dmgAllBuff = this.stashInfo.dmgAllBuff;
            this.dmgPhyBuff = this.stashInfo.dmgPhyBuff;
            this.dmgMagBuff = this.stashInfo.dmgMagBuff;
            this.takeDmgAllDebuff = this.stashInfo.takeDmgAllDebuff;
            this.takeDmgPhyDeuff = this.stashInfo.takeDmgPhyDeuff;
            this.takeDmgMagDebuff = this.stashInfo.takeDmgMagDebuff;

            // Curse, etch and weaken keep their state in static fields, so restoring them affects
            // every user of those affixes. Only the curse is re-initialised afterwards, through
            // ForceInit.
            CurseAffix.curseVal = this.stashInfo.curseVal;
            CurseAffix.overlapCount = this.stashInfo.curseOverlapCount;
            CurseAffix.ForceInit();

            EtchAffix.etchVal = this.stashInfo.etchVal;
            EtchAffix.overlapCount = this.stashInfo.etchOverlapCount;

            WeakenAffix.weakenVal = this.stashInfo.weakenVal;
            WeakenAffix.overlapCount = this.stashInfo.weakenOverlapCount;

            GodAttribute.betrayalCounts = this.stashInfo.betrayalCounts;
            // A missing statistics object keeps the current DataStatistics.total.
            if (stashInfo.statisticsObj != null)
            {
                DataStatistics.total = stashInfo.statisticsObj;
            }
        }
    }

    protected void RestoreStashProps()
    {
        // With no restored run there are no saved props to read, so the method exits before
        // stashInfo is touched.
        if (!GameData.didRestore)
        {
            return;
        }
        // The two comma-separated strings run in parallel, so entry i of the counts belongs to
        // entry i of the types. For example, types "A,B" with counts "3,1" set A to 3 and B to 1.
        string temp = this.stashInfo.propTypeStr;
        string temp2 = this.stashInfo.propLeftCountStr;
        if (temp.Length > 0)
        {
            string[] typeArr = temp.Split(new char[]
            {
                ','
            });
            string[] countArr = temp2.Split(new char[]
            {
                ','
            });
            for (int i = 0; i < typeArr.Length; i++)
            {
                string typeTemp = typeArr[i];
                // Empty entries, such as one left by a trailing comma, are skipped, but their
                // index still lines up with the counts string.
                if (typeTemp != null && typeTemp.Length > 0)
                {
                    // Enum.Parse accepts an enum name or a numeric string and throws
                    // ArgumentException when nothing matches, which stops the rest of the restore.
                    PropType type = (PropType)((int)Enum.Parse(typeof(PropType), typeTemp));
                    PropUIManager.SetPropPanel(PropItem.GetPropAttrByType(type), int.Parse(countArr[i]));
                }
            }
        }
    }

    protected void RestoreStashSkills()
    {
        if (GameData.didRestore)
        {
            // Saved skills are equipped in saved order, each on the first empty slot, so the slot
            // order depends on the order of the CSV.
            string temp = this.stashInfo.learnedSkillTypeStr;
            if (temp.Length > 0)
            {
                string[] typeArr = temp.Split(new char[]
                {
                    ','
                });
                foreach (string typeTemp in typeArr)
                {
                    if (typeTemp != null && typeTemp.Length > 0)
                    {
                        var type = (SkillType)((int)Enum.Parse(typeof(SkillType), typeTemp));
                        SkillUI.EquipSkillOnNullSlot(HeroSkillTemplete.GetSkillByType(type), true);
                    }
                }
            }
        }
        else
        {
            SkillUI.EquipDefaultSkill();
        }
    }

    public void RestoreGodStash()
    {
        // eUnkonw means no god was current when the run was saved, including after
        // ClearCurrentData, and then no god state is restored.
        GodType godType = GameData.GetOriginGodType();
        if (godType == GodType.eUnkonw)
        {
            return;
        }
        foreach (GodType it in GameData.godMap.Keys)
        {
            // Each god's stash is stored under the enum name's ToString(), the same key ih()
            // writes.
            string temp = PlayerPrefs.GetString(it.ToString());
            if (temp == null || temp.Length == 0)
            {
                continue;
            }
            var stashObj = XmlWork.Convert2Obj<GodStashInfo>(temp);
            if (stashObj != null)
            {
                // The god that was current at save time gets unlock level 0 and Sati(true); every
                // other god gets level 1 and Sati(false).
                int targetLv = 1;
                bool deBuff = false;
                if (godType == it)
                {
                    targetLv = 0;
                    deBuff = true;
                }
                GodAttribute attr = GameData.godMap[it];
                attr.isBetrayal = stashObj.isBetrayal;
                // The betrayal flag is restored before this check, so gods below level 2 keep
                // their flag but get no level replay.
                if (stashObj.curLvl < 2)
                {
                    continue;
                }
                attr.SetUnLockLevel(targetLv);
                // Levels are replayed one Sati call at a time: curLvl 3 gives three calls, and the
                // tattoo panel refreshes after each one.
                for (int i = 0; i < stashObj.curLvl; i++)
                {
                    attr.Sati(deBuff);
                    BackpackInit.GetInstance().tatooPanel.RefreshView();
                }
            }
        }
    }

    protected override void Update()
    {
        // Keeps the counter within 1..25, as described at its field.
        if (this.heroFrameCount > 24)
        {
            this.heroFrameCount = 0;
        }
        this.heroFrameCount++;
        if (this.isGodMode)
        {
            // The refill happens before UpdateDiedState, so a god-mode hero is back at full HP
            // before death is checked.
            this.curAttr.hp = this.fullAttr.GetFullHp();
            this.curAttr.magic = this.fullAttr.GetFullMp();
            this.state = ActorState.eAlive;
        }
        this.UpdateDiedState();
        // Dying in the sub-arena while ArenaScene.IsPayDeposit() holds is not a real death: the
        // deposit is spent, the hero is revived with 1 HP and the scene switches back to the main scene.
        if (this.state == ActorState.eDied && GameData.curSceneType == SceneType.eSubArena && ArenaScene.IsPayDeposit())
        {
            // The deposit flag is cleared first, so a second death in the sub-arena counts as
            // real.
            ArenaScene.isPayDeposit = false;
            state = ActorState.eAlive;
            this.RestoreHp(1);
            // curSceneObject is read again after SwitchScene, so the object activated is whatever
            // the switch stored there.
            GameData.curSceneObject.SetActive(false);
            GameData.SwitchScene(SceneType.eMain);
            GameData.curSceneObject.SetActive(true);
        }
        base.Update();
        var attackDisplay = "";
        // When slot 8 holds an offensive item, the label shows main-hand and off-hand attack as
        // "main/help", for example "12/7"; otherwise it shows the main-hand value alone.
        var weapon = this.equipList[8] as EquipAttribute;
        if (weapon != null && weapon.type == EquipType.eOffensive)
        {
            attackDisplay = String.Format("{0}/{1}", this.CalcAtkRangeByEquipSlot(EquipSlot.eMainHand, true, AttrOperateAction.eGetAll), this.CalcAtkRangeByEquipSlot(EquipSlot.eHelpHand, true, AttrOperateAction.eGetAll));
        }
        else
        {
            attackDisplay = this.CalcAtkRangeByEquipSlot(EquipSlot.eMainHand, true, AttrOperateAction.eGetAll).ToString();
        }
        this.attackLabel.text = attackDisplay;
        string strHp = this.curAttr.hp.ToString();
        // The HP bar is recomputed only when the displayed HP text changes, while the MP label and
        // bar below are rewritten every frame.
        if (this.hpLabel.text != strHp)
        {
            this.hpLabel.text = strHp;
            this.hpBar.value = 1f * this.curAttr.hp / this.fullAttr.GetFullHp();
        }
        string strArmor = this.curArmor.ToString();
        if (this.armorLabel.text != strArmor)
        {
            this.armorLabel.text = strArmor;
        }
        this.mpLabel.text = this.curAttr.magic.ToString();
        this.mpBar.value = 1f * this.curAttr.magic / this.fullAttr.GetFullMp();
        // The sprite name is built from the level, for example "lv_bg_back_3", so the atlas needs
        // one sprite for each reachable level.
        this.levelBgSprite.spriteName = "lv_bg_back_" + this.level;
        this.expBar.fillAmount = this.GetExpProgress();
        this.switchWeaponBtn.normalSprite = (this.isUsingBackupEquip ? "shift_btn_2_addtive" : "shift_btn_1_addtive");
        // The heartbeat volume is 1 only while alive at 30% HP or less, together with the danger
        // tooltip. Death mutes it without touching the tooltip, and higher HP mutes it and hides
        // the tooltip.
        var bg = Singleton2Mono<AudioManager>.GetInstance().GetHeartBg();
        if (this.state == ActorState.eDied)
        {
            if (bg != null)
            {
                bg.originVolume = 0;
            }
        }
        else if (this.attrHpPercent <= 0.3f)
        {
            CommonTooltip.Instance.ShowDangerous(true);
            if (bg != null)
            {
                bg.originVolume = 1;
            }
        }
        else
        {
            CommonTooltip.Instance.ShowDangerous(false);
            if (bg != null)
            {
                bg.originVolume = 0;
            }
        }
    }

    public override void OnDied()
    {
        // The dialogue is ended before base.OnDied, and HP is then forced to 0 in case base leaves
        // a different value.
        Singleton2Mono<EventDispatcher>.GetInstance().OnDialogueEnd();
        base.OnDied();
        this.curAttr.hp = 0;
        // Every mask opens unless the boss was already killed, while active mask grids open in
        // both cases.
        if (!GameData.isKilledBoss)
        {
            MaskControl.instance.OpenAllMask();
        }
        for (int i = 0; i < GameData.maskGridList.Count; i++)
        {
            MaskGrid maskGrid = GameData.maskGridList[i];
            if (maskGrid.gameObject.activeSelf)
            {
                maskGrid.OnlyOpenGrid();
            }
        }
        // The saved run is cleared before the relive choice, so neither a revive nor giving up can
        // bring the stash back.
        Hero.ClearCurrentData();
        // A hero who can pay the relive price gets the dying panel, whose buttons revive
        // (TryReborn) or give up (OnAlertViewBtnClick) and whose count down ends in game over; one
        // who can't goes to game over.
        if (GameData.curUserProp.tokenCoins >= this.reliveTokenCoin)
        {
            // The panel is loaded from Resources and parented under the battle page root, and its
            // AlertViewButton targets this hero so its clicks reach OnAlertViewBtnClick.
            GameObject panel = GameObject.Instantiate(Resources.Load(GameData.GetRootLocation("deading_panel"))) as GameObject;
            panel.transform.parent = BattlePage.battlePage.root.transform;
            panel.GetComponentInChildren<AlertViewButton>().target = this;
        }
        else
        {
            CommonTooltip.Instance.ShowGameOver(true, false);
        }
        // Both shops are flagged to refresh after a death, whichever branch ran.
        BackpackEquipShopPanel.SetRefresh(true);
        BackpackPropShopPanel.SetRefresh(true);
    }

    protected void hs()
    {
        // Writes the end-of-run fields of the statistics; the end time uses DateTime.Now in the
        // current culture's format.
        DataStatistics.data.endTime = DateTime.Now.ToString();
        DataStatistics.data.avatarName = base.actorName;
        DataStatistics.data.finalLvl = this.level;
        DataStatistics.data.finalFloor = GameData.GetCurrentTask();
    }

    /// <summary>
    /// Returns the hero to a fresh level-1 state: affixes are cleared, base HP and stats are copied
    /// back from the matching clone entry, and attribute and talent points are reset.
    /// DataFactory.SaveBattleScores(5) is skipped in the tutorial.
    /// </summary>
    private void ResetHeroProgress()
    {
        // Equipment, prop pool ratio and affixes are reset before level and stats, so nothing
        // equipped adds to the stats copied back below.
        DataFactory.ResetHeroEquips();
        PropPool.randomRatioAdd = 0;
        this.ClearAllAffixes();
        this.level = 1;
        this.exp = 0;
        // The template is found by matching id; if none matches, the base stats keep their current
        // values.
        for (int i = 0; i < GameData.heroList.Count; i++)
        {
            HeroAttrClone clone = GameData.heroList[i];
            if (clone.id == this.id)
            {
                this.baseAttr.hp = clone.baseAttr.hp;
                this.baseAttr.strength = clone.baseAttr.strength;
                this.baseAttr.dex = clone.baseAttr.dex;
                this.baseAttr.intelligence = clone.baseAttr.intelligence;
                this.baseAttr.stamina = clone.baseAttr.stamina;
                break;
            }
        }
        this.attrPoints = 0;
        this.geniusPoints = 0;
        // Saved, as the next run loads the hero from the database.
        HeroDatabase.UpdateHero(this);
        if (GameData.curSceneType != SceneType.eTutorial)
        {
            DataFactory.SaveBattleScores(5);
        }
        // Records level 0 as the user's current level, and the run statistics and props are reset
        // after it.
        UserPlayInfoAttribute.UpdateCurrentLvl(GameData.uuid, 0);
        DataStatistics.Reset();
        DataFactory.ResetProps();
    }

    /// <summary>
    /// Death exit path. The gift for the next run is built from the equipment before
    /// ResetHeroProgress clears anything, and the statistics are saved (and uploaded) before the
    /// reset as well.
    /// </summary>
    public void hu()
    {
        // Stores the floor of death under "diedLevel" before anything is reset.
        PlayerPrefs.SetInt("diedLevel", GameData.GetCurrentTask());
        this.SaveHeroGift();
        LevelInfo level = new LevelInfo();
        level.levelIndex = GameData.GetCurrentTask();
        level.heroLevel = this.level;
        DataStatistics.data.levelInfo.Add(level);
        // DataStatistics.Save returns a path. StartCoroutine runs UploadStatistics at once up to
        // its first yield, so the file is read and the request sent before ResetHeroProgress
        // changes anything.
        string strData = DataStatistics.Save();
        base.StartCoroutine(this.UploadStatistics(strData));
        this.ResetHeroProgress();
        Hero.ClearCurrentData();
        this.ClearAffixes();
        Analytics.Die();
        // All loaded content is quit before the main scene loads, as in ho().
        Loading.QuitAll();
        Loading.GotoMainScene();
    }

    /// <summary>
    /// Reads the saved statistics file and posts it as JSON with dir_path, file_name and file_data.
    /// The file name is "DataStatistics_", the external IP, "_", a 14-digit local timestamp, and
    /// ".xml". The file's bytes are decoded with Encoding.Default and the whole body is re-encoded
    /// as UTF-8.
    /// </summary>
    protected IEnumerator UploadStatistics(string filePath)
    {
        var fileData = System.IO.File.ReadAllBytes(filePath);
        var jsonsend = new System.Net.Json.JsonObjectCollection();
        jsonsend.Add(new System.Net.Json.JsonStringValue("dir_path", "/testing"));
        jsonsend.Add(new System.Net.Json.JsonStringValue("file_name", "DataStatistics_" + DataStatistics.total.outerIp + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml"));
        jsonsend.Add(new System.Net.Json.JsonStringValue("file_data", System.Text.Encoding.Default.GetString(fileData)));
        byte[] send = System.Text.Encoding.UTF8.GetBytes(jsonsend.ToString());
        // The host part of the fixed path template is replaced with DataStatistics.uploadHost.
        // Giving WWW a byte body makes it send a POST.
        WWW w = new WWW("203.0.113.10:8008/file/file_add/2/runekeeper".Replace("203.0.113.10:8008", DataStatistics.uploadHost), send);
        yield return w;
        // The response or error is only logged, and nothing is retried.
        if (w.error == null)
        {
            Debug.Log(w.text);
        }
        else
        {
            Debug.Log(w.error);
        }
        yield return 0;
    }

    public bool awg()
    {
        // A negative token change fails without effect when the balance would drop below 0, which
        // sends the flow to the game-over branch.
        if (this.AddTokenCoins(-this.reliveTokenCoin))
        {
            // Updates the stored user props after the token spend, which awq itself does not do.
            GameData.curUserProp.updateInstanceMy(null, null);
            this.state = ActorState.eAlive;
            // Every skill release state returns to idle, so no skill stays mid-cast after the
            // revive.
            for (int i = 0; i < base.skillReleaseStateList.Count; i++)
            {
                base.skillReleaseStateList[i] = SkillReleaseState.eIdle;
            }
            base.gameObject.SetActive(true);
            base.StartCoroutine(ShowInfoQueue(false));
            // The revive gives back full HP, a rate of 1.
            this.Revive(1f);
            this.RestoreFullMp();
            GameData.IncreaseDiedCount();
            // The doubling comes after the revive, so the next one costs twice as much: 2, then 4,
            // then 8.
            this.reliveTokenCoin *= 2;
            OnRelived();
            SkillUI.CancelSelectAllMonster();
            SkillUI.RefreshSkillBarStatus();
            SkillFxManager.PlayRelive();
            return true;
        }
        Debug.Log("No enough token coin");
        Singleton2Mono<AudioManager>.GetInstance().PlayHeroDie();
        CommonTooltip.Instance.ShowGameOver(true, false);
        return false;
    }

    public void OnAlertViewBtnClick(AlertViewButton btn)
    {
        // Button 0 tries to revive, and button 1 records the end-of-run statistics and shows game
        // over; any other index does nothing.
        if (btn.index == 0)
        {
            this.TryReborn();
            return;
        }
        if (btn.index == 1)
        {
            this.OnGameOver();
            Singleton2Mono<AudioManager>.GetInstance().PlayHeroDie();
            CommonTooltip.Instance.ShowGameOver(true, false);
        }
    }

    /// <summary>
    /// Empty hook called at the end of a successful revive in awg().
    /// </summary>
    public void OnRelived()
    {
    }

    protected override void AddEnhanceAttr()
    {
        // Range mode is taken from the slot-6 item before base adds the enhancements; an empty
        // slot keeps the previous mode.
        EquipAttribute equipAttribute = (EquipAttribute)this.equipList[6];
        if (equipAttribute != null)
        {
            this.rangeMode = equipAttribute.attackRange;
        }
        base.AddEnhanceAttr();
    }

    protected void hw()
    {
        // GameObject.Find returns null when no "hero_info" object is active, and then nothing is
        // updated.
        GameObject gameObject = GameObject.Find("hero_info");
        if (gameObject != null)
        {
            foreach (Transform transform in gameObject.transform)
            {
                GameObject gameObject2 = transform.gameObject;
                string text = null;
                UILabel component = gameObject2.GetComponent<UILabel>();
                // Children are matched by name. Only those with a UILabel get text, but "hero_hp"
                // refreshes hpBar even without one.
                if (gameObject2.name == "hero_lvl")
                {
                    text = this.level.ToString();
                }
                if (gameObject2.name == "hero_hp")
                {
                    text = this.curAttr.hp.ToString();
                    this.hpBar.value = 1f * this.curAttr.hp / this.fullAttr.GetFullHp();
                }
                if (gameObject2.name == "hero_mp")
                {
                    text = this.curAttr.magic.ToString();
                }
                if (component && text != null)
                {
                    component.text = text;
                }
            }
        }
    }

    /// <summary>
    /// Base damage grows by 1 every 5 levels: levels 1–5 give 1, 6–10 give 2 (10 more in the tutorial).
    /// </summary>
    public override void UpdateAttr(bool first, bool second, bool reapplyDerived = false)
    {
        this.baseAttr.damage = 1 + (level - 1) / 5;
        // The tutorial adds 10 damage to the base on each recalculation, so the bonus shows at
        // once and also survives it.
        if (GameData.curSceneType == SceneType.eTutorial)
        {
            this.baseAttr.damage += 10;
        }
        // Adding the dex and intelligence rates here without removing them first would count them
        // twice; InitCurrentAttr removes them.
        if (reapplyDerived)
        {
            this.AddDexBonus();
            this.AddIntelligenceBonus();
        }
        // base always receives false, so the stat-derived bonuses are added only once, by this
        // override.
        base.UpdateAttr(first, second, false);
        // minExp and maxExp bound the current level and feed the exp bar fraction in
        // GetExpProgress().
        this.minExp = HeroDatabase.GetMinExpByLevel(level);
        this.maxExp = HeroDatabase.GetMaxExpByLevel(level);
        // Re-clamps after every recompute, applying the dual-wield hit penalty to the fresh
        // values.
        this.curAttr = (ActorAttribute)this.ClampAttrRates(this.curAttr);
        this.EnableUIEffect();
        // The logs show the base and enhance parts of the main-hand attack computed by
        // hj(EquipSlot, …).
        UnityEngine.Debug.Log("base atk => " + this.CalcAtkRangeByEquipSlot(EquipSlot.eMainHand, true, AttrOperateAction.eGetBase));
        UnityEngine.Debug.Log("enhance atk =>" + this.CalcAtkRangeByEquipSlot(EquipSlot.eMainHand, true, AttrOperateAction.eGetEnhance));
    }


    /// <summary>
    /// Sets the dual-wield flag isDualWield: true only when slot 8 holds an offensive item.
    /// </summary>
    public override void UpdateDualWieldFlag()
    {
        // IsDualWielding() also needs slot 6 to be filled, so the two can differ while slot 6 is
        // empty.
        EquipAttribute equipAttribute = this.equipList[6] as EquipAttribute;
        EquipAttribute equipAttribute2 = this.equipList[8] as EquipAttribute;
        if (equipAttribute2 != null && equipAttribute2.type == EquipType.eOffensive)
        {
            this.isDualWield = true;
        }
        else
        {
            this.isDualWield = false;
        }
    }

    /// <summary>
    /// Mutates attr in place and returns the same object, which callers cast back to
    /// ActorAttribute. The penalty is subtracted on every call, from whatever values attr holds
    /// then.
    /// </summary>
    public BaseAttribute ClampAttrRates(BaseAttribute attr)
    {
        float ATK_AFFIX_MAX = 1f;
        float HELPHAND_REDUCE_RATE = 0.85f;
        if (this.isDualWield)
        {
            // Dual wielding costs 0.25 main-hand and 0.2 off-hand hit rate before the caps. For
            // example, hit 1.1 becomes 0.85 and off-hand 0.9 becomes 0.7.
            attr.extAttr.hitRate -= 0.25f;
            attr.extAttr.helpHandHitRate -= 0.2f;
        }

        // Upper caps come first: hit 1, off-hand 0.85, resist and block 0.95, dodge 1. The floors
        // of 0 follow, so a penalty cannot leave a rate negative.
        CommonUtils.ClampMax(ref attr.extAttr.hitRate, ATK_AFFIX_MAX);
        CommonUtils.ClampMax(ref attr.extAttr.helpHandHitRate, HELPHAND_REDUCE_RATE);
        CommonUtils.ClampMax(ref attr.extAttr.resistRate, 0.95f);
        CommonUtils.ClampMax(ref attr.extAttr.blkRate, 0.95f);
        CommonUtils.ClampMax(ref attr.extAttr.dodgeRate, 1f);

        CommonUtils.ClampMin(ref attr.extAttr.hpRate, 0f);
        CommonUtils.ClampMin(ref attr.extAttr.strengthRate, 0f);
        CommonUtils.ClampMin(ref attr.extAttr.mpRate, 0f);
        CommonUtils.ClampMin(ref attr.extAttr.dexRate, 0f);
        CommonUtils.ClampMin(ref attr.extAttr.staminaRate, 0f);
        CommonUtils.ClampMin(ref attr.extAttr.intelligenceRate, 0f);
        CommonUtils.ClampMin(ref attr.extAttr.dodgeRate, 0f);
        CommonUtils.ClampMin(ref attr.extAttr.blkRate, 0f);
        CommonUtils.ClampMin(ref attr.extAttr.criticalAtkRate, 0f);
        CommonUtils.ClampMin(ref attr.extAttr.atkRate, 0f);
        CommonUtils.ClampMin(ref attr.extAttr.armorRate, 0f);
        CommonUtils.ClampMin(ref attr.extAttr.mgRate, 0f);
        CommonUtils.ClampMin(ref attr.extAttr.resistRate, 0f);
        CommonUtils.ClampMin(ref attr.extAttr.coinRate, 0f);
        CommonUtils.ClampMin(ref attr.extAttr.helpHandHitRate, 0f);
        return attr;
    }

    public override bool AttackTarget(Actor target, bool flag = true)
    {
        // base always receives true, whatever flag is passed in.
        bool result = base.AttackTarget(target, true);
        // A stun is rolled only against a target still alive. It is a zero-cost HeroStunSkill
        // lasting 3 rounds, cast by the hero on the target.
        if (target.state != ActorState.eDied && CommonUtils.IsHit(this.curAttr.extAttr.stunRate))
        {
            SkillBaseAttribute skill = new SkillBaseAttribute();
            skill.mpCost = 0;
            skill.round = 3;
            HeroStunSkill heroStunSkill = new HeroStunSkill();
            heroStunSkill.isSummoner = true;
            heroStunSkill.isNeedUpdatedisplay = false;
            heroStunSkill.SetSkillAttr(skill);
            heroStunSkill.SetCoder(this);
            heroStunSkill.SetTarget(target);
        }
        // The eEjection state comes from a wand in SetAttackModeBySlot; with it, 30% of attacks
        // bounce to other monsters.
        if (this.HasBehaviorState(ActorBuffState.eEjection) && CommonUtils.IsHit(0.3f))
        {
            this.BounceAttack(target);
        }
        return result;
    }

    public void BounceAttack(Actor target)
    {
        List<Monster> list = GameData.GetMonsterListWithoutPetrochemical();
        // GameData.GetMonsterListWithoutPetrochemical() is treated as a list the method can change;
        // the target is removed so it is not picked twice.
        list.Remove((Monster)target);
        if (list.Count > 0)
        {
            // The hit target comes first in list2, and up to two random other monsters follow.
            List<Monster> list2 = new List<Monster>();
            List<int> list3 = new List<int>();
            list2.Add((Monster)target);
            int num = this.GetDamage(EquipSlot.eMainHand);
            // The bounce damage is the main-hand damage divided by 2 and by 4, floored, with a
            // minimum of 1. For example, 9 gives 4 and 2, and 1 gives 1 and 1.
            for (int i = 1; i <= 2; i++)
            {
                float num2 = (float)(i * 2);
                int num3 = Mathf.FloorToInt((float)num / num2);
                CommonUtils.ClampMin(ref num3, 1);
                list3.Add(num3);
            }
            // Monsters are drawn without repeats until two are added or none remain, so
            // PlayForceStaff gets two or three monsters and always two damage values.
            while (list.Count > 0)
            {
                int index = UnityEngine.Random.Range(0, list.Count);
                Monster item = list[index];
                list2.Add(item);
                list.Remove(item);
                if (list.Count <= 0 || list2.Count >= 3)
                {
                    break;
                }
            }
            SkillFxManager.PlayForceStaff(list2, list3);
        }
    }

    /// <summary>
    /// When GameData.puppetList has an entry, its first actor deals the attack in the hero's place.
    /// A null first entry falls back to the hero's own attack, and an already-dead target counts as
    /// success without an attack.
    /// </summary>
    public override bool BeAttackedByWeapon(Actor target, EquipSlot slot, bool flag = true)
    {
        bool result = false;
        if (GameData.puppetList.Count > 0)
        {
            // Whenever a puppet exists, the idle flag is released at once, before the puppet takes
            // the hit.
            Hero.bIsIdelHero = true;
            Actor actor = (Actor)GameData.puppetList[0];
            if (actor == null)
            {
                return base.BeAttackedByWeapon(target, slot, true);
            }
            if (target.state == ActorState.eDied)
            {
                return true;
            }
            target.SetAttackModeBySlot(slot);
            // Decrements the pending count the same way OnAttackEnd does, without releasing the
            // idle flag a second time.
            if (this.attackActorCount > 0)
            {
                this.attackActorCount--;
            }
            // The puppet takes the hit with 0 damage, and the target's attack mode for the slot
            // picks the magic or physical path.
            if (target.attackMode == AttackMode.eMagicAttack)
            {
                result = actor.TakeMagicHit(target, 0, MagicType.eUnknow, slot, false, true);
            }
            else
            {
                result = actor.TakePhysicalHit(target, 0, slot, false, true);
            }
        }
        else
        {
            result = base.BeAttackedByWeapon(target, slot, true);
        }
        return result;
    }

    public override int ModifyIncomingDamage(AttackMode mode, int damage)
    {
        // For example, 10 physical damage with all +2 and physical +3 becomes 15; magic would add
        // the magic debuff instead of the physical one.
        damage += this.takeDmgAllDebuff;
        if (mode == AttackMode.ePhysicalAttack)
        {
            damage += this.takeDmgPhyDeuff;
        }
        if (mode == AttackMode.eMagicAttack)
        {
            damage += this.takeDmgMagDebuff;
        }
        return damage;
    }

    public override bool TakeMagicHit(Actor target, int damage, MagicType magic, EquipSlot slot, bool firstFlag, bool secondFlag)
    {
        bool result = false;
        // A living puppet takes the hit in place of the hero, and the caller's flags are replaced
        // by false and true on every path.
        if (GameData.puppetList.Count > 0)
        {
            Actor actor = (Actor)GameData.puppetList[0];
            if (actor == null)
            {
                return base.TakeMagicHit(target, damage, magic, slot, false, true);
            }
            result = actor.TakeMagicHit(target, damage, magic, slot, false, true);
        }
        else
        {
            // A monster attacker's avatar is recorded through SetHeroDie before base applies the
            // damage. For any other attacker, only the damage is applied.
            Monster monster = target as Monster;
            if (monster != null)
            {
                GameData.SetHeroDie(monster.avatarComponent.atlas, monster.avatarComponent.spriteName);
            }
            result = base.TakeMagicHit(target, damage, magic, slot, false, true);
        }
        return result;
    }

    public override bool TakePhysicalHit(Actor target, int damage, EquipSlot slot, bool firstFlag, bool secondFlag)
    {
        bool result = false;
        if (GameData.puppetList.Count > 0)
        {
            // Same routing as TakeMagicHit: the first puppet absorbs the hit, and without puppets
            // a monster attacker's avatar is recorded.
            Actor actor = (Actor)GameData.puppetList[0];
            if (actor == null)
            {
                return base.TakePhysicalHit(target, damage, slot, false, true);
            }
            result = actor.TakePhysicalHit(target, damage, slot, false, true);
        }
        else
        {
            Monster monster = target as Monster;
            if (monster != null)
            {
                GameData.SetHeroDie(monster.avatarComponent.atlas, monster.avatarComponent.spriteName);
            }
            result = base.TakePhysicalHit(target, damage, slot, false, true);
        }
        return result;
    }

    public override void ShowBeAttackStatus(BeAttackStatusType status, Actor self, Actor attacker, int damage, float mgValue, bool flag, MagicType magic)
    {
        // base receives this as self, whatever self was passed.
        base.ShowBeAttackStatus(status, this, attacker, damage, mgValue, flag, magic);
        switch (status)
        {
            case BeAttackStatusType.ePhysicalHit:
                DebugInfo.SetLoseInfo("Hero Lose:" + damage + ", MG :" + mgValue, true);
                if (attacker == null)
                {
                    SkillFxManager.PlayHeroHit(MagicType.eUnknow);
                }
                else
                {
                    SkillFxManager.PlayHeroHit(attacker.magicType);
                }
                break;
            case BeAttackStatusType.eMagicalHit:
                DebugInfo.SetLoseInfo("Hero Lose:" + damage + ", Magic Attack", true);
                if (attacker == null)
                {
                    SkillFxManager.PlayHeroHit(MagicType.eUnknow);
                }
                else
                {
                    SkillFxManager.PlayHeroHit(attacker.magicType);
                }
                break;
            case BeAttackStatusType.eDodge:
                DebugInfo.SetLoseInfo("Hero Dodge", true);
                Singleton2Mono<AudioManager>.GetInstance().PlayAttackHeroMiss();
                SkillFxManager.PlayMissFont(true, Vector3.zero);
                break;
            // Block and immune share the same sound and font, and both end the attack through
            // OnAttackEnd.
            case BeAttackStatusType.eBlock:
                DebugInfo.SetLoseInfo("Hero Block", true);
                Singleton2Mono<AudioManager>.GetInstance().PlayAttackBlock();
                SkillFxManager.PlayBlockFont(true, Vector3.zero);
                this.OnAttackEnd();
                break;
            case BeAttackStatusType.eImmune:
                DebugInfo.SetLoseInfo("Hero Immuned", true);
                Singleton2Mono<AudioManager>.GetInstance().PlayAttackBlock();
                SkillFxManager.PlayBlockFont(true, Vector3.zero);
                this.OnAttackEnd();
                break;
            case BeAttackStatusType.eArmor:
                {
                    Vector3 localPosition = this.armorLabel.transform.localPosition;
                    // The armor label's world position is converted into battleLayer3's local
                    // space, so the popup shows over the label.
                    Vector3 pos = Hero.GetInstance().battleLayer3.transform.InverseTransformPoint(this.armorLabel.transform.parent.TransformPoint(this.armorLabel.transform.localPosition));
                    bool isCritical = false;
                    if (attacker != null)
                    {
                        isCritical = attacker.curState.isCritical;
                    }
                    // The armor popup is white and uses the attacker's critical state, or false
                    // without an attacker.
                    this.infoQueue.Enqueue(new InfoShowObject(pos, damage.ToString(), Color.white, false, isCritical));
                    Singleton2Mono<AudioManager>.GetInstance().PlayAttackShield();
                    break;
                }
        }
    }

    protected void CheckLevelUp()
    {
        // LevelManager decides whether the stored exp reaches a level up, and the hero is
        // persisted whether or not it does.
        if (LevelManager.LevelUpByExp())
        {
            Debug.Log("Hero Upgrade,Level is " + level.ToString());
        }
        HeroDatabase.UpdateHero(this);
    }

    public void hn(int gainedExp)
    {
        if (!this.isCanUpgrade)
        {
            return;
        }
        if (this.level >= this.lvlMax)
        {
            return;
        }
        // Gains are scaled by expRate and rounded up: 40 exp with expRate 0.25 gives 50. A gain of
        // zero or less returns before anything is logged or saved.
        if (gainedExp > 0)
        {
            this.exp += Mathf.CeilToInt((float)gainedExp * (1f + this.curAttr.extAttr.expRate));
        }
        else
        {
            return;
        }
        Debug.Log("Exp = " + this.exp.ToString());
        this.CheckLevelUp();
    }

    public void ForceLevelUp()
    {
        if (!this.isCanUpgrade)
        {
            return;
        }
        // One above the current level's maximum makes CheckLevelUp treat the level as complete.
        this.exp = HeroDatabase.GetMaxExpByLevel(this.level) + 1;
        this.CheckLevelUp();
    }

    /// <summary>
    /// Each dexterity point gives 1% main-hand hit rate (GetHitRate), 0.5% off-hand hit rate
    /// (GetHelpHandHitRate) and 1% dodge (GetDodgeRate); each intelligence point gives 1% resist
    /// (GetResistRate). A value of 0 means "use the hero's own stat", from the base or the current
    /// value as useBase selects.
    /// </summary>
    public float GetHitRate(int value = 0, bool useBase = false)
    {
        if (value == 0)
        {
            if (useBase)
            {
                value = this.baseAttr.dex;
            }
            else
            {
                value = this.dex;
            }
        }
        return Hero.GetHitRateByDexLevel(value);
    }

    public static float hj(int value)
    {
        // One percent per dexterity point: 25 dex gives 0.25.
        return 0.01f * value;
    }

    public float GetHelpHandHitRate(int value = 0, bool useBase = false)
    {
        if (value == 0)
        {
            if (useBase)
            {
                value = this.baseAttr.dex;
            }
            else
            {
                value = this.dex;
            }
        }
        return Hero.GetHelpHandHitRateByDexLevel(value);
    }

    public static float GetHelpHandHitRateByDexLevel(int value)
    {
        // Half a percent per point: 25 dex gives 0.125 off-hand hit rate.
        return 0.005f * value;
    }

    public float GetDodgeRate(int value = 0, bool useBase = false)
    {
        if (value == 0)
        {
            if (useBase)
            {
                value = this.baseAttr.dex;
            }
            else
            {
                value = this.dex;
            }
        }
        return Hero.GetDodgeRateByDexLevel(value);
    }

    public static float hq(int value)
    {
        // One percent per point: 30 dex gives 0.3 dodge.
        return 0.01f * (float)value;
    }

    public float GetResistRate(int value = 0, bool useBase = false)
    {
        if (value == 0)
        {
            if (useBase)
            {
                value = this.baseAttr.intelligence;
            }
            else
            {
                value = this.intelligence;
            }
        }
        return Hero.GetResistRateByIntelligenceLevel(value);
    }

    public static float hr(int value)
    {
        // One percent per intelligence point: 20 gives 0.2 resist.
        return 0.01f * value;
    }

    /// <summary>
    /// RemoveDexBonus/AddDexBonus and RemoveIntelligenceBonus/AddIntelligenceBonus are exact
    /// inverse pairs that remove or add the stat-derived rates on the base attributes. Each removal
    /// must be matched by an add using the same base stat, or the rates drift.
    /// </summary>
    public void RemoveDexBonus()
    {
        // Removes the amounts computed from the current base dexterity, so it must run before
        // baseAttr.dex changes. For example, 30 dex removes 0.3 hit, 0.15 off-hand and 0.3 dodge.
        this.baseAttr.extAttr.hitRate -= this.GetHitRate(0, true);
        this.baseAttr.extAttr.helpHandHitRate -= this.GetHelpHandHitRate(0, true);
        this.baseAttr.extAttr.dodgeRate -= this.GetDodgeRate(0, true);
    }

    public void AddDexBonus()
    {
        this.baseAttr.extAttr.hitRate += this.GetHitRate(0, true);
        this.baseAttr.extAttr.helpHandHitRate += this.GetHelpHandHitRate(0, true);
        this.baseAttr.extAttr.dodgeRate += this.GetDodgeRate(0, true);
    }

    public void RemoveIntelligenceBonus()
    {
        // Same rule as for dexterity: call it while baseAttr.intelligence still holds the value
        // the bonus was added with.
        float num = this.GetResistRate(0, true);
        this.baseAttr.extAttr.resistRate -= num;
    }

    public void AddIntelligenceBonus()
    {
        float num = this.GetResistRate(0, true);
        this.baseAttr.extAttr.resistRate += num;
    }

    protected override void CalcDamage(EquipSlot slot, bool applyBuff = true)
    {
        base.CalcDamage(slot, applyBuff);
        // With applyBuff false, base's result stands without the flat buffs or the floor of 1.
        if (!applyBuff)
        {
            return;
        }
        if (this.attackMode == AttackMode.eMagicAttack)
        {
            this.curAttr.damage += this.dmgMagBuff;
        }
        else
        {
            this.curAttr.damage += this.dmgPhyBuff;
        }
        this.curAttr.damage += this.dmgAllBuff;
        // The result never drops below 1. For example, damage 5 with a physical buff of -8 and an
        // all buff of +1 gives -2, raised to 1.
        if (this.curAttr.damage <= 0)
        {
            this.curAttr.damage = 1;
        }
    }

    public int GetAttrPointsPerLevel()
    {
        int result = 0;
        // Witch gets 1 point per level, the other four listed types get 2, and any other type gets
        // 0.
        switch (this.heroType)
        {
            case HeroType.eBarbarian:
            case HeroType.eRobbers:
            case HeroType.eVampire:
            case HeroType.eAdventurer:
                result = 2;
                break;
            case HeroType.eWitch:
                result = 1;
                break;
        }
        return result;
    }

    public int awk()
    {
        return this.stamina2Hp;
    }

    public static int CalcLinearGrowth(int baseValue, int factor, int count)
    {
        // For example, baseValue 10, factor 3 and count 4 give 22.
        return baseValue + factor * count;
    }

    public override float GetCriticalDmgRate()
    {
        float result = 0f;
        // Critical multiplier by hero type: 2.0 for Barbarian, Witch and Robbers, 1.5 for
        // Adventurer and Vampire, and 0 for any other type.
        switch (this.heroType)
        {
            case HeroType.eAdventurer:
                result = 1.5f;
                break;
            case HeroType.eBarbarian:
                result = 2f;
                break;
            case HeroType.eWitch:
                result = 2f;
                break;
            case HeroType.eVampire:
                result = 1.5f;
                break;
            case HeroType.eRobbers:
                result = 2f;
                break;
        }
        return result;
    }

    public int hj(EquipAttribute equip)
    {
        // Places the item in the first empty backpack slot and returns that index, or -1 when no
        // slot is free.
        for (int i = 0; i < this.itemList.Count; i++)
        {
            if (this.itemList[i] == null)
            {
                this.itemList[i] = equip;
                return i;
            }
        }
        return -1;
    }

    public int GetFreeBackpackSlotCount()
    {
        int num = 0;
        for (int i = 0; i < this.itemList.Count; i++)
        {
            if (this.itemList[i] == null)
            {
                num++;
            }
        }
        return num;
    }

    public bool awu(EquipAttribute equip)
    {
        // The item's own slot type is mapped to an equip slot index. Wearing needs the item to
        // exist, that slot to be empty, and the hero to meet its requirements.
        EquipSlot equipSlot = BackpackItemSlot.ChangeSlotType(equip.slot);
        if (BackpackSlot.IsEquipExist(equip) && this.equipList[(int)equipSlot] == null && equip.IsfitRequire(this))
        {
            EquipAttribute equipAttribute = this.equipList[6] as EquipAttribute;
            // An off-hand item is refused while slot 6 holds a two-handed weapon.
            if (equipSlot == EquipSlot.eHelpHand && BackpackSlot.IsEquipExist(equipAttribute) && equipAttribute.weaponByHand == WeaponByHand.eTwoHanded)
            {
                return false;
            }

            // The item gets a database id and owner before it is placed and put on, and its worn
            // state is saved with the current backup flag.
            int num = EquipDatabase.AddItem(userHeroId, equip);
            equip.userEquipId = num;
            equip.owner = this;
            this.equipList[(int)equipSlot] = equip;
            equip.PutOn(true);
            EquipDatabase.SetEquipState(equip.userEquipId, true, this.isUsingBackupEquip, equipSlot);
            return true;
        }
        return false;
    }

    public bool awp(int coins)
    {
        // Gains are scaled by coinRate and rounded up: 100 coins at 0.15 gives 115. Zero also
        // takes this branch and succeeds.
        if (coins >= 0)
        {
            int num = Mathf.CeilToInt((float)coins * (1f + this.curAttr.extAttr.coinRate));
            GameData.curUserProp.goldCoins += num;
            DataStatistics.data.gainedCoins += num;
            GameData.curUserProp.updateInstanceMy(null, null);
            return true;
        }
        // Spending is never scaled and is refused when the balance would go below 0; usedCoins
        // grows by the amount spent.
        if (GameData.curUserProp.goldCoins + coins < 0)
        {
            return false;
        }
        GameData.curUserProp.goldCoins += coins;
        DataStatistics.data.usedCoins -= coins;
        GameData.curUserProp.updateInstanceMy(null, null);
        return true;
    }

    public bool awq(int tokens)
    {
        // Tokens are not scaled. A change that would make the balance negative returns false and
        // changes nothing, and the user props are not updated here.
        if (GameData.curUserProp.tokenCoins + tokens >= 0)
        {
            GameData.curUserProp.tokenCoins += tokens;
            if (tokens >= 0)
            {
                DataStatistics.data.getTokenCoins += tokens;
            }
            else
            {
                DataStatistics.data.usedTokenCoins -= tokens;
            }
            return true;
        }
        return false;
    }

    public bool CollectTreasureBox(TreasureBoxAttr box)
    {
        // Coins and tokens are zeroed in the box once taken, so collecting again does not pay them
        // twice.
        if (box.coinNum > 0)
        {
            this.ChangeGoldCoins(box.coinNum);
            UnityEngine.Debug.Log("Coin num in treasure box : " + box.coinNum);
            box.coinNum = 0;
        }
        if (box.tokenCoins > 0)
        {
            this.AddTokenCoins(box.tokenCoins);
            UnityEngine.Debug.Log("Token Coins num in treasure box : " + box.tokenCoins);
            box.tokenCoins = 0;
        }
        GameData.curUserProp.updateInstanceMy(null, null);
        // Runs backwards so RemoveAt keeps the indices of the items not yet visited.
        for (int i = box.equipList.Count - 1; i >= 0; i--)
        {
            EquipAttribute eq = box.equipList[i];
            // Each item is worn if possible, otherwise registered and put in a free backpack slot.
            if (this.WearEquip(eq))
            {
                box.equipList.RemoveAt(i);
            }
            else if (this.itemList.Contains(null))
            {
                UnityEngine.Debug.Log("Equip in treasure box : " + eq.name);
                int userEquipId = EquipDatabase.AddItem(this.userHeroId, eq);
                eq.userEquipId = userEquipId;
                eq.owner = this;
                this.AddEquipmentToBackpack(eq);
                box.equipList.RemoveAt(i);
            }
            else
            {
                // The first item that fits nowhere stops the loop. It and all lower-index items
                // stay in the box, while coins and items already taken stay with the hero.
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                CommonTooltip.Instance.ShowToast(Localization.Localize("at_backpack_full"), 3f);
                return false;
            }
        }
        return true;
    }

    public void hj(SceneStarType starType, SceneStarSubType subType, int count = 1)
    {
        RuneStoneManager.GainStarBySubType(starType, subType, count);
    }

    public void UseMagicBottle(float hpRate, int mpAmount)
    {
        // hpRate is passed to RestoreHp as a rate, and mpAmount to RestoreMp as an amount.
        this.RestoreHp(hpRate);
        this.RestoreMp(mpAmount);
        CommonTooltip.Instance.ShowToast(string.Format(Localization.Localize("at_use_magic_bottle"), hpRate, mpAmount), 3f);
    }

    public bool IsDualWielding()
    {
        EquipAttribute equipAttribute = this.equipList[6] as EquipAttribute;
        EquipAttribute equipAttribute2 = this.equipList[8] as EquipAttribute;
        // True only when slot 6 holds something and slot 8 holds an offensive item.
        return equipAttribute != null && equipAttribute2 != null && equipAttribute2.type == EquipType.eOffensive;
    }

    public bool awi()
    {
        // Returns true as soon as any equipped item has remote attack range; empty slots are
        // skipped.
        if (this.equipList == null || this.equipList.Count <= 0)
        {
            return false;
        }
        for (int i = 0; i < this.equipList.Count; i++)
        {
            EquipAttribute equipAttribute = this.equipList[i] as EquipAttribute;
            if (equipAttribute == null)
            {
                continue;
            }
            if (equipAttribute.attackRange == AttackRange.eRemote)
            {
                return true;
            }
        }
        return false;
    }

    public float awd()
    {
        // Fraction of the current level done. For example, with minExp 100, maxExp 300 and exp
        // 150, the result is 50/200 = 0.25.
        int num = this.exp - this.minExp;
        int num2 = this.maxExp - this.minExp;
        float result = 1f * num / num2;
        return result;
    }

    public bool RefillMpIfFloorReached(int floor)
    {
        // MP is refilled only once the current floor reaches the given one.
        if (GameData.GetCurrentTask() >= floor)
        {
            this.RestoreFullMp();
            return true;
        }
        return false;
    }

    public bool TradeHpForMp(float hpRate, int mpAmount)
    {
        // The trade is refused when the HP fraction is at or below hpRate, or when MP is full. For
        // example, with 200 full HP, 100 current and rate 0.2, the hero loses floor(40) and keeps
        // at least 1 HP.
        float num = 1f * this.curAttr.hp / this.fullAttr.GetFullHp();
        if (num <= hpRate || this.curAttr.magic == this.fullAttr.GetFullMp())
        {
            return false;
        }
        this.DecreaseHP(Mathf.FloorToInt(hpRate * this.fullAttr.GetFullHp()));
        this.RestoreMp(mpAmount);
        return true;
    }

    public bool TradeMpForHp(float hpRate, int mpAmount)
    {
        // The trade is refused when MP is below the cost or HP is already full; otherwise MP is
        // paid first, then HP is restored by rate.
        if (this.curAttr.magic < mpAmount || this.curAttr.hp == this.fullAttr.GetFullHp())
        {
            return false;
        }
        this.ReduceMp(mpAmount);
        this.RestoreHp(hpRate);
        return true;
    }

    public void AddHpRate(float hpRate)
    {
        // The rate goes into enhanceAttr and is followed by a full attribute recompute, so it
        // persists through later recomputes.
        this.enhanceAttr.extAttr.hpRate += hpRate;
        this.UpdateAttr(false, false, false);
    }

    public override Vector3 GetInfoShowPosition()
    {
        Vector3 result;
        Vector3 v = base.transform.localPosition;
        // Info popups always show at the fixed hero panel position, keeping only this object's
        // local z.
        result = new Vector3((float)GameMacro.heroPanelX, (float)GameMacro.heroPanelY, v.z);
        return result;
    }

    public override void SetAttackModeBySlot(EquipSlot slot)
    {
        // While enchanting, the attack mode and weapon flags stay as they are.
        if (this.isEnchanting)
        {
            return;
        }
        switch (slot)
        {
            case EquipSlot.eMainHand:
            case EquipSlot.eHelpHand:
                {
                    // (int)slot indexes equipList directly, so the enum values double as slot
                    // indices.
                    EquipAttribute equipAttribute = (EquipAttribute)this.equipList[(int)slot];
                    if (equipAttribute != null)
                    {
                        this.attackMode = equipAttribute.attackMode;
                        this.magicType = equipAttribute.magicType;
                        // General remote weapons ignore armor, and wands enable the eEjection
                        // bounce in AttackTarget. Each flag is cleared when the item lacks it.
                        if (equipAttribute.classType == EquipClassType.eGeneralRemoteClass)
                        {
                            this.SetBehaviorState(ActorBuffState.eArmorIgnorByWeapon);
                        }
                        else
                        {
                            this.ResetBehaviorState(ActorBuffState.eArmorIgnorByWeapon);
                        }
                        if (equipAttribute.subType == EquipSubType.eWand)
                        {
                            this.SetBehaviorState(ActorBuffState.eEjection);
                        }
                        else
                        {
                            this.ResetBehaviorState(ActorBuffState.eEjection);
                        }
                    }
                    else
                    {
                        // An empty hand clears both weapon flags but keeps the previous attackMode
                        // and magicType.
                        this.ResetBehaviorState(ActorBuffState.eArmorIgnorByWeapon);
                        this.ResetBehaviorState(ActorBuffState.eEjection);
                    }
                    break;
                }
            default:
                // Every non-hand slot resets to a plain physical attack without touching the
                // weapon flags.
                this.attackMode = AttackMode.ePhysicalAttack;
                this.magicType = MagicType.eUnknow;
                break;
        }
    }

    public void hj(ref Actor summon)
    {
        if (summon == null)
        {
            return;
        }
        // The summon gets half the hero's current HP, rounded up, and half its resist: 75 HP gives
        // 38. The reference itself is never reassigned.
        summon.baseAttr.hp = Mathf.CeilToInt((float)this.curAttr.hp * 0.5f);
        summon.baseAttr.extAttr.resistRate = this.curAttr.extAttr.resistRate * 0.5f;
    }

    public static int[,] hj(HeroType type)
    {
        // Returns GameMacro.eightDirections whatever the type.
        return GameMacro.eightDirections;
    }

    protected int CalcScaledAttack(int attack, bool useMax, AttackMode mode)
    {
        // The attack is scaled by atkRate, rounded up for the max and down for the min, then flat
        // buffs are added. For example, 10 at +0.25 gives 13 max and 12 min, plus dmgAllBuff and
        // the mode's buff.
        float num = (float)attack * (1f + this.fullAttr.extAttr.atkRate);
        if (useMax)
        {
            attack = Mathf.CeilToInt(num);
        }
        else
        {
            attack = Mathf.FloorToInt(num);
        }
        attack += this.dmgAllBuff;
        if (mode == AttackMode.eMagicAttack)
        {
            attack += this.dmgMagBuff;
        }
        else
        {
            attack += this.dmgPhyBuff;
        }
        return attack;
    }

    public int hj(EquipSlot slot, bool useMax, AttrOperateAction action = AttrOperateAction.eGetAll)
    {
        AttackMode attackMode = AttackMode.ePhysicalAttack;
        // Base damage of 0 or less counts as 1 and is always scaled as physical.
        int baseAttack = (this.baseAttr.damage <= 0) ? 1 : this.baseAttr.damage;

        int num = this.CalcScaledAttack(baseAttack, useMax, attackMode);
        if (action == AttrOperateAction.eGetBase)
        {
            return num;
        }
        int num2 = 0;
        EquipAttribute equipAttribute = null;
        // With eUnknow or an empty slot, the weapon adds 0 and the mode stays physical.
        if (slot != EquipSlot.eUnknow)
        {
            equipAttribute = (this.equipList[(int)slot] as EquipAttribute);
            if (equipAttribute != null)
            {
                num2 = ((!useMax) ? equipAttribute.GetMinATK() : equipAttribute.GetMaxATK()) + equipAttribute.GetAttrBonus();
                attackMode = equipAttribute.attackMode;
            }
        }
        int result = this.CalcScaledAttack(num2, useMax, attackMode);
        if (action == AttrOperateAction.eGetEnhance)
        {
            return result;
        }
        // eGetAll scales base and weapon together, so the flat buffs count once. For example, base
        // 2, weapon 8, atkRate 0.5 and all buff 1 give 4 for base, 13 for enhance and 16 for all,
        // not 17.
        int result2 = this.CalcScaledAttack(baseAttack + num2, useMax, attackMode);
        return result2;
    }

    /// <summary>
    /// Each finished attack lowers the pending count; when none remain, the turn flag bIsIdelHero
    /// is released.
    /// </summary>
    public override void OnAttackEnd()
    {
        if (this.attackActorCount > 0)
        {
            this.attackActorCount--;
        }
        if (this.attackActorCount <= 0)
        {
            Hero.bIsIdelHero = true;
        }
    }

    public override IEnumerator EndAtkRound(bool flag = true)
    {
        // Passes straight through to base.EndAtkRound, with nothing added after it.
        yield return base.StartCoroutine(base.EndAtkRound(flag));
        yield break;
    }

    public override IEnumerator EndBeAtkRound(bool flag)
    {
        // isRoundEnd is set before base runs, and the idle flag is released only when no attacks
        // are pending.
        this.isRoundEnd = true;
        yield return base.StartCoroutine(base.EndBeAtkRound(flag));
        if (this.attackActorCount == 0)
        {
            Hero.bIsIdelHero = true;
        }
        yield return 0;
        yield break;
    }

    public override IEnumerator EndBeAtkRoundByDodge()
    {
        // Same as EndBeAtkRound, for a round that ended with a dodge.
        this.isRoundEnd = true;
        yield return base.StartCoroutine(base.EndBeAtkRoundByDodge());
        if (this.attackActorCount == 0)
        {
            Hero.bIsIdelHero = true;
        }
        yield return 0;
        yield break;
    }

    public IEnumerator RunMonsterAttacks()
    {
        Debug.Log("-----monster attack-----");
        // The monster list is fetched again on each iteration, so monsters removed during an
        // attack change the count and indices. The loop stops as soon as the hero dies.
        for (int i = 0; i < GameData.GetMonsterListWithoutPetrochemical().Count; i++)
        {
            if (base.state == ActorState.eDied)
            {
                yield break;
            }
            Monster monster = GameData.GetMonsterListWithoutPetrochemical()[i];
            yield return base.StartCoroutine(monster.EndBeAtkRound(false));
        }
        yield break;
    }

    public static void ie()
    {
        Hero hero = Hero.GetInstance();
        // A living hero starts the monster attack coroutine; otherwise the idle flag is simply
        // released.
        if (hero != null && hero.state != ActorState.eDied)
        {
            hero.StartCoroutine(hero.RunMonsterAttacks());
        }
        else
        {
            Hero.bIsIdelHero = true;
        }
    }

    public int GetStaminaDetail(int points)
    {
        // For example, 4 points with stamina2Hp 5 give 20 HP.
        return points * this.GetStaminaOfBlood();
    }

    public float awm(int points)
    {
        // Hit rate gained from the last points of dexterity. For example, dex 30 and points 5 give
        // 0.30 - 0.25 = 0.05.
        return this.GetHitRate(this.dex, false) - this.GetHitRate(this.dex - points, false);
    }

    public float hs(int points)
    {
        return this.GetDodgeRate(this.dex, false) - this.GetDodgeRate(this.dex - points, false);
    }

    public float ht(int points)
    {
        return this.GetResistRate(this.intelligence, false) - this.GetResistRate(this.intelligence - points, false);
    }

    public int awt(int points)
    {
        // Points times a fixed EquipAttribute conversion constant, and the same holds for awn and
        // awv.
        return EquipAttribute.STR_2_PHY_CLOSE * points;
    }

    public int awn(int points)
    {
        return EquipAttribute.DEX_2_PHY_REMOTE * points;
    }

    public int awv(int points)
    {
        return EquipAttribute.INTL_2_MAG_REMOTE * points;
    }

    public static void RefreshHeroArmor()
    {
        // Calls InitArmor on the registered hero.
        Hero.GetInstance().InitArmor();
    }

    /// <summary>
    /// Saves the run: the current god, each god's unlock level and betrayal flag, the hero stash
    /// (HP and MP as fractions of maximum, props, skills, buffs and affix state) and the game mode.
    /// The fields written here must match those read back in RestoreStashInfo(),
    /// RestoreStashProps(), RestoreStashSkills() and RestoreGodStash().
    /// </summary>
    public void ih()
    {
        // Marks the run as paused before writing its data.
        PlayerPrefs.SetInt("GamePause", 1);
        if (GodAttribute.curGod == null)
        {
            GameData.SetOriginGodType(GodType.eUnkonw);
        }
        else
        {
            GameData.SetOriginGodType(GodAttribute.curGod.type);
        }
        // One PlayerPrefs key per god, named by its enum, holding the unlock level and betrayal
        // flag; RestoreGodStash reads these keys.
        foreach (GodType it in GameData.godMap.Keys)
        {
            GodAttribute attr = GameData.godMap[it];
            var godStash = new GodStashInfo();
            godStash.curLvl = attr.GetUnLockLevel();
            godStash.isBetrayal = attr.isBetrayal;
            PlayerPrefs.SetString(it.ToString(), XmlWork.Convert2String<GodStashInfo>(godStash));
        }
        HeroStashInfo stashObj = new HeroStashInfo();
        stashObj.exp = this.exp;
        // HP and MP are stored as fractions, so RestoreStashInfo scales them against the maximums
        // of the restored hero.
        stashObj.hpRate = this.attrHpPercent;
        stashObj.mpRate = this.attrMpPercent;
        stashObj.propTypeStr = PropUIManager.GetNowPropAttrStr();
        stashObj.propLeftCountStr = PropUIManager.GetNowPropAttrCountStr();
        stashObj.learnedSkillTypeStr = SkillUI.GetSkillsCSV();
        stashObj.soulVal = MagicBltUI.MagicVal();
        stashObj.curArmor = this.curArmor;
        stashObj.dmgAllBuff = this.dmgAllBuff;
        stashObj.dmgPhyBuff = this.dmgPhyBuff;
        stashObj.dmgMagBuff = this.dmgMagBuff;
        stashObj.takeDmgAllDebuff = this.takeDmgAllDebuff;
        stashObj.takeDmgPhyDeuff = this.takeDmgPhyDeuff;
        stashObj.takeDmgMagDebuff = this.takeDmgMagDebuff;
        stashObj.curseVal = CurseAffix.curseVal;
        stashObj.curseOverlapCount = CurseAffix.overlapCount;
        stashObj.etchVal = EtchAffix.etchVal;
        stashObj.etchOverlapCount = EtchAffix.overlapCount;
        stashObj.weakenVal = WeakenAffix.weakenVal;
        stashObj.weakenOverlapCount = WeakenAffix.overlapCount;
        stashObj.betrayalCounts = GodAttribute.betrayalCounts;
        stashObj.statisticsObj = DataStatistics.total;
        PlayerPrefs.SetString("HeroStash", XmlWork.Convert2String<HeroStashInfo>(stashObj));
        // GameStash holds only the game mode.
        GameStashInfo gameStash = new GameStashInfo();
        gameStash.gameMode = GameData.gameMode;
        PlayerPrefs.SetString("GameStash", XmlWork.Convert2String<GameStashInfo>(gameStash));
    }

    public static void ii()
    {
        // Empties the hero and game stash keys and resets the origin god to eUnkonw, so Start sees
        // no stash and RestoreGodStash returns early. The per-god keys are left as they are.
        PlayerPrefs.SetString("HeroStash", string.Empty);
        PlayerPrefs.SetString("GameStash", string.Empty);
        GameData.SetOriginGodType(GodType.eUnkonw);
    }

    public void SaveHeroGift()
    {
        int resetNumber = 2;
        // Two distinct slots are drawn from this list of seven, and each drawn slot is removed
        // from it.
        List<int> list = new List<int>
        {
            6,
            1,
            7,
            8,
            10,
            2,
            3
        };
        List<EquipAttribute> list2 = new List<EquipAttribute>();
        for (int i = 0; i < resetNumber; i++)
        {
            int index = UnityEngine.Random.Range(0, list.Count);
            int num = list[index];
            // An empty slot still adds a null entry, so the gift may carry null equipment.
            EquipAttribute item = (EquipAttribute)this.equipList[num];
            list2.Add(item);
            if (item != null)
            {
                // Names are copied from the stored record, the item is taken off without the usual
                // effect, and its worn and backup flags are cleared.
                UserHeroEquipAttribute userHeroEquipAttribute = DbObjectBase<UserHeroEquipAttribute>.getClassWithId(item.userEquipId, false);
                list2[i].name = userHeroEquipAttribute.name;
                list2[i].nameEn = userHeroEquipAttribute.nameEn;
                item.GetOff(false);
                item.isPutOn = false;
                item.isBackup = false;
                // A two-handed pick also removes slots 6 and 8, so the second draw cannot pick the
                // other hand. Seven entries leave enough for the second draw.
                if (item.weaponByHand == WeaponByHand.eTwoHanded)
                {
                    list.Remove(6);
                    list.Remove(8);
                }
            }
            list.Remove(num);
        }
        HeroGiftInfo heroGift = new HeroGiftInfo();
        heroGift.type = this.heroType;
        // The gift holds half of full HP and MP, using integer division: 151 gives 75.
        heroGift.hp = this.fullAttr.GetFullHp() / 2;
        heroGift.mp = this.fullAttr.GetFullMp() / 2;
        heroGift.equip1 = list2[0];
        heroGift.equip2 = list2[1];
        PlayerPrefs.SetString("HeroGift", XmlWork.Convert2String<HeroGiftInfo>(heroGift));
    }

    public void ik()
    {
        // Undoes each buff affix through RemoveTarget, then drops them all.
        for (int i = 0; i < godBuffSkillList.Count; i++)
        {
            godBuffSkillList[i].RemoveTarget();
        }
        godBuffSkillList.Clear();
    }

    public void ClearGodLearnedSkills()
    {
        for (int i = 0; i < godLearnedSkillList.Count; i++)
        {
            godLearnedSkillList[i].RemoveTarget();
        }
        godLearnedSkillList.Clear();
    }

    public void ClearGodDebuffSkills()
    {
        for (int i = 0; i < godDebuffSkillList.Count; i++)
        {
            godDebuffSkillList[i].RemoveTarget();
        }
        godDebuffSkillList.Clear();
    }

    public void hj(GodAttribute god, bool skipExtraDebuff = true)
    {
        // A null or betrayed god is ignored.
        if (god == null || god.isBetrayal)
        {
            return;
        }
        GodAttribute godAtrribute = GodAttribute.curGod;
        if (godAtrribute != null)
        {
            // Switching gods clears the current sati skills, betrays the old god, and then
            // satisfies the new one.
            if (godAtrribute.type != god.type)
            {
                this.ResetGodSatiSkillList();
                godAtrribute.Betrayal();
                god.Sati(true);
            }
            else
            {
                god.Sati(true);
            }
        }
        else
        {
            // ExtraDebuff applies only when no god is current and skipExtraDebuff is false, before
            // the first Sati.
            if (!skipExtraDebuff)
            {
                god.ExtraDebuff();
            }
            god.Sati(true);
        }
    }

    public void AddRandomEquip(int count = 1)
    {
        // One roll picks the quality: below 0.15 gives rare (15%), 0.15 to 0.45 gives magic (30%),
        // and the rest gives normal (55%). One item is added per call.
        float rate = UnityEngine.Random.Range(0f, 1f);
        if (rate < 0.15f)
        {
            this.AddEquipByQuality(EquipQuality.eRare, 1);
        }
        else if (rate >= 0.15f && rate < 0.45f)
        {
            this.AddEquipByQuality(EquipQuality.eMagic, 1);
        }
        else
        {
            this.AddEquipByQuality(EquipQuality.eNormal, 1);
        }
    }

    /// <summary>
    /// Each drawn item is equipped if possible, otherwise put in the backpack while it has room.
    /// </summary>
    public void AddEquipByQuality(EquipQuality quality, int count = 1)
    {
        for (int i = 0; i < count; i++)
        {
            List<EquipAttribute> cimelist = TreasureManager.GetRandomList(quality, 1);
            if (CommonUtils.IsNotEmpty<EquipAttribute>(cimelist))
            {
                EquipAttribute equipAttribute = cimelist[0];
                // Wearing is tried first. If it fails and a backpack slot is free, the item is
                // registered and stored; if the backpack is full, the item is not kept.
                if (BackpackSlot.IsEquipExist(equipAttribute) && !this.WearEquip(equipAttribute) && this.itemList.Contains(null))
                {
                    int userEquipId = EquipDatabase.AddItem(userHeroId, equipAttribute);
                    equipAttribute.userEquipId = userEquipId;
                    equipAttribute.owner = this;
                    this.AddEquipmentToBackpack(equipAttribute);
                }
            }
        }
    }

    public void RemoveBackpackEquipByQuality(EquipQuality quality, int count = 1)
    {
        // Collects the indices of the matching backpack items; eUnknow matches every non-null
        // item.
        List<int> list = new List<int>();
        for (int i = 0; i < this.itemList.Count; i++)
        {
            EquipAttribute equipAttribute = (EquipAttribute)this.itemList[i];
            if (equipAttribute != null)
            {
                if (quality == EquipQuality.eUnknow)
                {
                    list.Add(i);
                }
                else if (equipAttribute.quality == quality)
                {
                    list.Add(i);
                }
            }
        }
        if (list.Count > 0)
        {
            // Up to count distinct indices are removed at random; each slot is emptied in the list
            // and the UI, and the item is passed to EquipDatabase.EquipItems.
            for (int i = 0; i < count; i++)
            {
                int index = UnityEngine.Random.Range(0, list.Count);
                int num = list[index];
                EquipAttribute value = (EquipAttribute)this.itemList[num];
                this.itemList[num] = null;
                BackpackInit.Instance.itemSlotList[num].attr = null;
                BackpackInit.Instance.itemSlotList[num].RefreshSlotByEquipAttr(true, null);
                EquipDatabase.EquipItems(this, value);
                list.Remove(num);
                if (list.Count <= 0)
                {
                    break;
                }
            }
        }
    }

    public void ClearBackpack()
    {
        // Empties every occupied backpack slot in both the list and its UI slot, passing each item
        // to EquipDatabase.EquipItems.
        for (int i = 0; i < this.itemList.Count; i++)
        {
            EquipAttribute equipAttribute = (EquipAttribute)this.itemList[i];
            if (equipAttribute != null)
            {
                this.itemList[i] = null;
                BackpackInit.Instance.itemSlotList[i].attr = null;
                BackpackInit.Instance.itemSlotList[i].RefreshSlotByEquipAttr(true, null);
                EquipDatabase.EquipItems(this, equipAttribute);
            }
        }
    }

    public void LearnRandomSkills(int count = 1, bool flag = true)
    {
        List<HeroSkillAttribute> list = HeroSkillTemplete.GetLearnableSkillList();
        if (CommonUtils.IsNotEmpty<HeroSkillAttribute>(list))
        {
            // Skills already on the skill UI are dropped first, iterating backwards so Remove does
            // not skip entries.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                HeroSkillAttribute heroSkillAttribute = list[i];
                if (SkillUI.IsMatchThisSkillUI(heroSkillAttribute.skillType))
                {
                    list.Remove(heroSkillAttribute);
                }
            }
            if (list.Count <= 0)
            {
                return;
            }
            // Up to count distinct skills are drawn at random, each equipped on the first empty
            // slot.
            for (int i = 0; i < count; i++)
            {
                int index = UnityEngine.Random.Range(0, list.Count);
                SkillUI.EquipSkillOnNullSlot(list[index], flag);
                list.RemoveAt(index);
                if (list.Count <= 0)
                {
                    break;
                }
            }
        }
    }

    public void RemoveRandomSkills(int count = 1)
    {
        SkillUI.RandomRemoveSlotSkills(count);
    }

    public void RemoveAllSkills()
    {
        SkillUI.RemoveAllSlotSkills();
    }

    public void AddRandomProps(int count = 1)
    {
        PropUIManager.RandSetPropPanel(count);
    }

    public void LoseRandomProps(int count = 1)
    {
        PropUIManager.RandLosePropPanel(count);
    }

    public void ClearAllProps()
    {
        PropUIManager.ClearAllProp();
    }

    public void ClearAllAffixes()
    {
        // Every affix list is detached, autowork skills are uninitialised, and the god buff and
        // grid lists are reset. The invisible state is cleared last.
        this.RemoveAffixTargetsByLevel(this.attrAffixList);
        this.RemoveAffixTargetsByLevel(this.roundAffixList);
        this.RemoveAffixTargetsByLevel(this.gridTurnOverAffixList);
        this.RemoveAffixTargetsByLevel(this.gridRoundAffixList);
        this.RemoveAffixTargetsByLevel(this.combatBeforeAtkAffixList);
        this.RemoveAffixTargetsByLevel(this.combatAtkAffixList);
        this.RemoveAffixTargetsByLevel(this.combatBeforeBeAtkAffixList);
        this.RemoveAffixTargetsByLevel(this.combatBeAtkAffixList);
        this.RemoveAffixTargetsByLevel(this.diedAffixList);
        this.UnInitSkillsByLevel(this.autoworkList);
        this.ResetAffixTargetsByLevel(this.godBuffSkillList);
        this.ResetAffixTargetsByLevel(this.gridTurnOverAffixList);
        this.ResetAffixTargetsByLevel(this.gridRoundAffixList);
        this.ResetBehaviorState(ActorBuffState.eInvisible);
    }

    public override void ClearAffixes()
    {
        // base clears its affixes first, then the three god lists are emptied, each entry's effect
        // removed by RemoveTarget.
        base.ClearAffixes();
        this.ClearGodLearnedSkills();
        this.ResetGodSatiSkillList();
        this.ClearGodDebuffSkills();
    }

    public void TakeOffAllEquips()
    {
        // Every worn item is taken off, but the equipList entries stay in place.
        for (int i = 0; i < this.equipList.Count; i++)
        {
            EquipAttribute equipAttribute = (EquipAttribute)this.equipList[i];
            if (equipAttribute != null)
            {
                equipAttribute.GetOff(true);
            }
        }
    }

    public static void iu()
    {
        // Resets the current hero, clears the stash, and re-adds the user's active hero from its
        // template before reloading the scene.
        Hero hero = Hero.GetInstance();
        hero.ResetHeroProgress();
        hero.ClearAffixes();
        Hero.ClearCurrentData();
        int userActiveHeroId = UserActiveHeroAttribute.GetUserActiveHeroId(GameData.uuid);
        HeroAttrClone heroById = HeroAttrClone.GetHeroById(userActiveHeroId);
        HeroDatabase.AddHero(heroById);
        Loading.ResetScene();
    }

    public static void ho(bool gotoMain = true)
    {
        // Same reset as iu(), then the backpack closes and everything is quit; the main scene
        // loads only when gotoMain is true.
        Hero hero = Hero.GetInstance();
        hero.ResetHeroProgress();
        hero.ClearAffixes();
        Hero.ClearCurrentData();
        BackpackInit.Instance.Close(false);
        Loading.QuitAll();
        if (gotoMain)
        {
            Loading.GotoMainScene();
        }
    }

    public void OnSwitchBtnClick()
    {
        // Weapon swaps are ignored while the backpack is open.
        if (!BackpackInit.Instance.isOpen)
        {
            this.ChangeEquipWeapon(!isUsingBackupEquip);
            Singleton2Mono<AudioManager>.GetInstance().PlayWearing();
        }
    }

    public override bool DoAutoWork()
    {
        // Skill delays advance before the base auto work runs.
        SkillUI.UpdateSkillDelay();
        return base.DoAutoWork();
    }

    #region 状态标志
    // 英雄空闲（本轮攻击已结束，可以行动）
    public static bool bIsIdelHero
    {
        // Reads and writes the static hf, so the flag is shared by every hero instance.
        get { return Hero.hf; }
        set { Hero.hf = value; }
    }

    public static bool isInitCompleted = false;
    public static bool isMoveEnabled = true;
    public static bool physicalAttackEnable = true;

    // 副手持有进攻装备（双持）
    protected bool isDualWield;

    public int tokenNum
    {
        get { return reliveTokenCoin; }
    }

    public int levelStartExp
    {
        get { return minExp; }
    }

    public int levelUpExp
    {
        get { return maxExp; }
    }

    public float GetExpProgress()
    {
        // Same value as awd(), the fraction of the current level completed.
        return awd();
    }

    public bool HasUsedRelive()
    {
        // The relive price starts at 2 and doubles after each revive.
        return reliveTokenCoin > 2;
    }

    public bool IsUnLock()
    {
        // True once level reaches unlockLvl.
        return level >= unlockLvl;
    }

    public bool IsInRemoteArea()
    {
        return awi();
    }

    public int GetLearnedSkillCount()
    {
        return hn();
    }

    public int GetStaminaOfBlood()
    {
        return awk();
    }
    #endregion

    #region 回合
    public static void BeginRound()
    {
        // Marks the hero idle at the start of a round.
        Hero.bIsIdelHero = true;
    }

    public static void InitHeroFight()
    {
        Hero hero = Hero.GetInstance();
        // Pending attacks are cleared and the round marked ended only when a hero exists; the idle
        // flag is set in either case.
        if (hero != null)
        {
            hero.attackActorCount = 0;
            hero.isRoundEnd = true;
        }
        Hero.bIsIdelHero = true;
    }

    public static void CheckIfNeedTriggerNext()
    {
        // Starts the monster attacks when the hero is alive, otherwise just releases the idle
        // flag.
        Hero.ie();
    }

    // 被攻击者回应攻击者：承受其一次攻击
    public void OnAttackResponsing(Actor attacker, bool isCounted)
    {
        // The attacker's stored damage data is applied to this hero, and isCounted is passed on
        // unchanged.
        attacker.HurtActorByDamageData(this, isCounted);
    }
    #endregion

    #region 经验与等级
    public void AddExp(int gainedExp)
    {
        // Goes through hn(int), so experience is scaled by expRate and blocked at the level cap.
        hn(gainedExp);
    }

    // 按本级所需经验的比例增加经验
    public void AddExp(float rate)
    {
        // Scales by the current level's span, then adds it as plain experience. For example, min
        // 100, max 300 and rate 0.25 give 50 before expRate.
        AddExp(Mathf.CeilToInt(rate * (maxExp - minExp)));
    }

    /// <summary>
    /// Raises the level by one: GetAttrPointsPerLevel() attribute points and one genius point, new
    /// stats and exp bounds, and one more skill bar slot where the level unlocks it.
    /// </summary>
    public void ChangeLevel()
    {
        // Experience is not changed here. UpdateAttr recomputes the stats and the new level's exp
        // bounds, and the skill bar refresh opens any slot the new level unlocks.
        if (level >= lvlMax)
        {
            return;
        }
        level++;
        attrPoints += GetAttrPointsPerLevel();
        geniusPoints++;
        UpdateAttr(false, true);
        SkillUI.RefreshSkillBarStatus();
        SkillFxManager.PlayLevelUp();
    }

    public void GetSkillPoint()
    {
        // Adds one genius point without any level check.
        geniusPoints++;
    }

    public void InitCurrentAttr()
    {
        // Must run while the base stats still hold the values the bonuses were added with.
        RemoveDexBonus();
        RemoveIntelligenceBonus();
    }

    /// <summary>
    /// Gives back every attribute point spent: the base stats return to the hero's template and
    /// the difference goes back into attrPoints.
    /// </summary>
    public static void ClearPointForFree()
    {
        // With no registered hero, nothing happens.
        Hero hero = Hero.GetInstance();
        if (hero == null)
        {
            return;
        }
        for (int i = 0; i < GameData.heroList.Count; i++)
        {
            HeroAttrClone clone = GameData.heroList[i];
            if (clone.id == hero.id)
            {
                hero.InitCurrentAttr();
                // The refund is the sum of each stat's excess over the template. For example,
                // strength 14/10, dex 8/8, intelligence 6/5 and stamina 12/10 give back 4+0+1+2 =
                // 7 points.
                hero.attrPoints += hero.baseAttr.strength - clone.strength + hero.baseAttr.dex - clone.dex
                    + hero.baseAttr.intelligence - clone.intelligence + hero.baseAttr.stamina - clone.stamina;
                hero.baseAttr.strength = clone.strength;
                hero.baseAttr.dex = clone.dex;
                hero.baseAttr.intelligence = clone.intelligence;
                hero.baseAttr.stamina = clone.stamina;
                // After the base stats return to the template, attributes and UI are refreshed and
                // the hero is persisted.
                hero.UpdateAttrAndUI(false, false, true);
                HeroDatabase.UpdateHero(hero);
                break;
            }
        }
    }

    public void EnableUIEffect()
    {
        // Only refreshes the hero_info labels through hw().
        hw();
    }

    public void AddHeroHpWithFx()
    {
        // Refreshes the hero info labels; HP is not changed here.
        EnableUIEffect();
    }
    #endregion

    #region 属性显示
    public int CalcAtkRangeByEquipSlot(EquipSlot slot, bool useMax, AttrOperateAction action = AttrOperateAction.eGetAll)
    {
        // Forwards to hj(EquipSlot, bool, AttrOperateAction); the action picks the base, enhance
        // or combined value.
        return hj(slot, useMax, action);
    }

    public float GetDexHitDetail(int points)
    {
        // These wrappers each return the gain from the last points of the stat, as computed by
        // awm, hs, ht, awt, awn and awv.
        return awm(points);
    }

    public float GetDexRiskDetail(int points)
    {
        return hs(points);
    }

    public float GetIntelligenceRiskDetail(int points)
    {
        return ht(points);
    }

    public int GetStrengthDetail(int points)
    {
        return awt(points);
    }

    public int GetDexDetail(int points)
    {
        return awn(points);
    }

    public int GetIntelligenceDetail(int points)
    {
        return awv(points);
    }

    public static float GetHitRateByDexLevel(int dex)
    {
        // The static wrappers forward to the per-point rate functions hj(int), hq and hr.
        return Hero.hj(dex);
    }

    public static float GetDodgeRateByDexLevel(int dex)
    {
        return Hero.hq(dex);
    }

    public static float GetResistRateByIntelligenceLevel(int intelligence)
    {
        return Hero.hr(intelligence);
    }

    public static int[,] GetBigGuangQuan(HeroType type)
    {
        // Returns the same table as hj(HeroType).
        return Hero.hj(type);
    }
    #endregion

    #region 金币、装备与道具
    public override bool ChangeGoldCoins(int coins)
    {
        // Positive amounts are scaled by coinRate; spending fails when the balance would drop
        // below 0.
        return awp(coins);
    }

    public bool AddTokenCoins(int tokens)
    {
        // Negative amounts spend tokens and fail without change when the balance would go below 0.
        return awq(tokens);
    }

    public void AddDmgRate(int dmg)
    {
        // Adds dmg as a flat amount to dmgAllBuff.
        dmgAllBuff += dmg;
    }

    public void UserEarningAward(int score)
    {
        // The score is added as gold coins, so it is scaled by coinRate like any other gain.
        ChangeGoldCoins(score);
    }

    public int AddEquipmentToBackpack(EquipAttribute equip)
    {
        // Returns the slot index, or -1 when the backpack is full. No database id or owner is set
        // here; CollectTreasureBox and AddEquipByQuality do that first.
        return hj(equip);
    }

    public bool WearEquip(EquipAttribute equip)
    {
        return awu(equip);
    }

    public void ChangeEquipWeapon(bool useBackup)
    {
        // Forwards the requested set to hj(bool), which ignores a request for the set already in
        // use.
        hj(useBackup);
    }

    public void AlterMagicArray(int count)
    {
        MagicBltUI.IncMaxLvl(count);
    }

    public void Repair()
    {
        // Armor is refilled to full.
        RestoreFullArmor();
    }

    public void PickProp(SceneStarType starType, SceneStarSubType subType, int count = 1)
    {
        hj(starType, subType, count);
    }

    // 拾取装备：能穿上就穿上，否则放进背包
    public void PickProp(EquipAttribute equip)
    {
        // If the item cannot be worn, it goes to the first free backpack slot; with a full
        // backpack it is not placed.
        if (!WearEquip(equip))
        {
            AddEquipmentToBackpack(equip);
        }
    }

    public void PickProp(PropAttribute prop, bool isAdd)
    {
        // Adds one of the prop when isAdd is true; false does nothing.
        if (isAdd)
        {
            PropUIManager.SetPropPanel(prop, 1);
        }
    }

    public void SetAttrByKeyRule(ref Actor summon)
    {
        hj(ref summon);
    }

    public void AddGodAttr(GodAttribute god, bool skipExtraDebuff)
    {
        hj(god, skipExtraDebuff);
    }

    public void ResetGodSatiSkillList()
    {
        // Detaches and clears the god buff skill list through ik().
        ik();
    }

    // 根据天赋列表重新生成天赋词缀
    public void RefreshGeniusInfo()
    {
        // The old affixes are detached before rebuilding, so each genius applies once. Genius
        // types the factory does not produce are skipped.
        for (int i = 0; i < geniusAffixSkillList.Count; i++)
        {
            ((AffixSkillBase)geniusAffixSkillList[i]).RemoveTarget();
        }
        geniusAffixSkillList.Clear();
        for (int i = 0; i < geniusList.Count; i++)
        {
            GeniusAttribute genius = (GeniusAttribute)geniusList[i];
            AffixSkillBase affix = GeniusAffixFactory.GenerateByType(genius.affixType);
            if (affix != null)
            {
                affix.SetAffixAttr(genius.GetAffixAttr());
                affix.SetOwner(this);
                affix.SetTarget(this);
                geniusAffixSkillList.Add(affix);
            }
        }
    }

    public void RefreshSkillState()
    {
        // Every skill returns to idle and the skill bar redraws, without the revive steps of
        // awg().
        for (int i = 0; i < skillReleaseStateList.Count; i++)
        {
            skillReleaseStateList[i] = SkillReleaseState.eIdle;
        }
        SkillUI.RefreshSkillBarStatus();
    }

    public bool TryReborn()
    {
        // Spends the current relive price; on failure it shows game over and returns false.
        return awg();
    }
    #endregion

    #region 存档与重开
    public void SaveCurrentData()
    {
        // Writes the run stash through ih(), which marks the game as paused.
        ih();
    }

    public static void ClearCurrentData()
    {
        Hero.ii();
    }

    public static void SaveHero(bool isStash)
    {
        Hero hero = Hero.GetInstance();
        if (hero != null)
        {
            // The hero's database record is updated every time, and the run stash only when
            // isStash is true.
            HeroDatabase.UpdateHero(hero);
            if (isStash)
            {
                hero.SaveCurrentData();
            }
        }
    }

    public void OnGameOver()
    {
        // Records only the end-of-run statistics; nothing is reset here.
        hs();
    }

    // The game over clears the saved run; its progress and statistics are reset by CreateNewGame(),
    // after the statistics are saved.
    public void ResetState()
    {
        // Clears only the saved stash; the hero's progress is untouched.
        Hero.ClearCurrentData();
    }

    public void CreateNewGame()
    {
        // Runs the full death exit through hu(): gift, statistics upload, reset and return to the
        // main scene.
        hu();
    }

    public static void CreateNewHeroAndMission()
    {
        // Forwards to iu(), which needs a registered hero.
        Hero.iu();
    }

    public static void DestroyHeroAndMission(bool gotoMain)
    {
        // Forwards to ho(), which needs a registered hero and loads the main scene only when
        // gotoMain is true.
        Hero.ho(gotoMain);
    }

    // 确认退出：保存本局并回到主场景
    public static void ShowAddHp(bool gotoMain)
    {
        // The run is saved only when a hero exists; quitting and the optional return to the main
        // scene happen in either case.
        Hero hero = Hero.GetInstance();
        if (hero != null)
        {
            hero.SaveCurrentData();
        }
        Loading.QuitAll();
        if (gotoMain)
        {
            Loading.GotoMainScene();
        }
    }

    public static void ReplayCurrentFloor()
    {
        // Only the scene reloads; the hero, stash and statistics are left as they are.
        Loading.ResetScene();
    }
    #endregion
}
