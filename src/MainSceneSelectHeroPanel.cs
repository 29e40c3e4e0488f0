/*
 * Drives the hero selection page of the main scene: it binds a fixed array of hero buttons to the
 * entries of GameData.heroList and shows the stats of whichever button is selected. Init binds the
 * buttons while displayCount is still zero, that is before Start has run; after Start has counted
 * a display, Init only re-selects the button of the stored active hero. Setting Select moves the
 * highlight, fills every stat label or masks them with "?" for a locked hero, toggles the start
 * button and stores the chosen hero id through HeroDatabase.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主页场景的英雄选择页面。
/// </summary>
public class MainSceneSelectHeroPanel : MonoBehaviour
{
    public MainScene mainScene;
    public MainSceneHeroButton[] heroBase;  // 英雄列表；所有英雄。
    public UIButton startButton;            // 开始游戏按钮。
    public UILabel strengthLabel;
    public UILabel dexLabel;
    public UILabel intlligenceLabel;
    public UILabel stamaLabel;
    public UILabel damageLabel;
    public UILabel hitLabel;
    public UILabel criticalLabel;
    public UILabel luckLabel;
    public UILabel armorLabel;
    public UILabel dodgeLabel;
    public UILabel blockLabel;
    public UILabel resLabel;
    public UILabel descriptionLabel;

    /// <summary>
    /// Currently highlighted button; stays null until Select is given a button that is not coming
    /// soon.
    /// </summary>
    private MainSceneHeroButton mSelect;   // 被选择的英雄。

    public MainSceneHeroButton Select
    {
        get { return this.mSelect; }
        set
        {
            // 选择的英雄即将出现，则禁用操作。
            if (value != null && value.CommingSoon)
            {
                // A coming-soon button is ignored entirely: the previous selection, its highlight
                // and all labels stay as they were.
                return;
            }

            // 将原先选择的英雄选中恢复为未选中。
            if (this.mSelect != null) this.mSelect.selectSprite.gameObject.SetActive(false);

            // Assigning null clears the highlight and this field but leaves the labels and start
            // button showing the last hero.
            this.mSelect = value;

            // 如果选择的英雄不为空
            if (value != null)
            {
                value.selectSprite.gameObject.SetActive(true);

                HeroAttrClone heroAttr = value.heroAttr;
                if (heroAttr != null)
                {
                    if (heroAttr.isUnlock)
                    {
                        this.strengthLabel.text = heroAttr.baseAttr.strength.ToString();
                        this.dexLabel.text = heroAttr.baseAttr.dex.ToString();
                        this.intlligenceLabel.text = heroAttr.baseAttr.intelligence.ToString();
                        this.stamaLabel.text = heroAttr.baseAttr.stamina.ToString();
                        this.damageLabel.text = heroAttr.baseAttr.maxATK.ToString();
                        // Hit, dodge and resist add a bonus derived from dex or intelligence to
                        // the stored rate; the {0:0%} format multiplies by 100 and rounds to a
                        // whole percent, so 0.05 + 0.10 shows as 15%.
                        this.hitLabel.text = string.Format("{0:0%}", heroAttr.baseAttr.extAttr.hitRate + Hero.GetHitRateByDexLevel(heroAttr.baseAttr.dex));
                        this.criticalLabel.text = string.Format("{0:0%}", heroAttr.baseAttr.extAttr.criticalAtkRate);
                        this.luckLabel.text = heroAttr.baseAttr.extAttr.mf.ToString();
                        this.armorLabel.text = heroAttr.baseAttr.maxDEF.ToString();
                        this.dodgeLabel.text = string.Format("{0:0%}", (heroAttr.baseAttr.extAttr.dodgeRate + Hero.GetDodgeRateByDexLevel(heroAttr.baseAttr.dex)));
                        this.blockLabel.text = string.Format("{0:0%}", (heroAttr.baseAttr.extAttr.blkRate));
                        this.resLabel.text = string.Format("{0:0%}", heroAttr.baseAttr.extAttr.resistRate + Hero.GetResistRateByIntelligenceLevel(heroAttr.baseAttr.intelligence));
                        HeroPassiveSkillAttribute passiveSkill = HeroPassiveSkillAttribute.GetByHeroId(heroAttr.id);  // 查询英雄的被动技能。
                        if (passiveSkill != null)
                        {
                            // The passive skill text follows a blank line inside an NGUI colour
                            // tag, which [-] closes.
                            this.descriptionLabel.text = heroAttr.actorDetail + "\n\n[ffb30e]" + passiveSkill.detail + "[-]";
                        }
                        else
                        {
                            this.descriptionLabel.text = heroAttr.actorDetail;
                        }
                        // Only an unlocked hero can start a game; the locked branch below disables
                        // the button.
                        this.startButton.isEnabled = true;
                    }
                    else
                    {
                        string temp = "?";
                        this.strengthLabel.text = temp;
                        this.dexLabel.text = temp;
                        this.intlligenceLabel.text = temp;
                        this.stamaLabel.text = temp;
                        this.damageLabel.text = temp;
                        this.hitLabel.text = temp;
                        this.criticalLabel.text = temp;
                        this.luckLabel.text = temp;
                        this.armorLabel.text = temp;
                        this.dodgeLabel.text = temp;
                        this.blockLabel.text = temp;
                        this.resLabel.text = temp;
                        // The localized text is used as a format string whose placeholder receives
                        // the level at which this hero unlocks.
                        this.descriptionLabel.text = string.Format(Localization.Localize("main_hero_reach_detail"), heroAttr.unlockLvl);
                        this.startButton.isEnabled = false;
                    }
                }

                // 将选择的英雄ID放入缓存.
                HeroDatabase.UpdateConquerCheckPoint(GameData.uuid, heroAttr.id);
            }
        }
    }

    /// <summary>
    /// Counts Start calls; Init checks it to tell the first setup from later showings.
    /// </summary>
    private int displayCount = 0;

    void Start()
    {
        this.displayCount++;
    }

    /// <summary>
    /// 初始化控件。
    /// </summary>
    public void Init()
    {
        // Buttons are bound to heroes only while Start has not yet run; later calls reuse the
        // bindings made here.
        if (this.displayCount == 0)
        {
            List<HeroAttrClone> heroList = GameData.heroList;
            // Holds the stored active hero id; the button bound to that id becomes the initial
            // selection.
            int starsNumber = HeroDatabase.GetCurrentActiveHeroId(GameData.uuid);
            // j walks heroList apart from i because skipped entries make the list index run ahead
            // of the button index. Example with 5 buttons and hero ids [1,4,2,6,3]: button 0 gets
            // 1, button 1 skips 4 and gets 2, button 2 skips 6 and gets 3, and buttons 3 and 4
            // find j at 5 and become coming soon.
            int j = 0;
            for (int i = 0; i < heroBase.Length; i++)
            {
                // A button past the list length can never be filled, since j never falls behind i.
                if (i >= heroList.Count)
                {
                    heroBase[i].CommingSoon = true;
                    continue;
                }
                MainSceneHeroButton item = heroBase[i];
                if (j >= heroList.Count)
                {
                    item.CommingSoon = true;
                    continue;
                }
                for (int k = j; k < heroList.Count; k++)
                {
                    HeroAttrClone heroAttr = heroList[k];
                    // Heroes with id 6 or 4 are never bound to a button; j moves past them and the
                    // search goes on.
                    if (heroAttr.id == 6 || heroAttr.id == 4)
                    {
                        j++;
                        continue;
                    }
                    item.isLock = !heroAttr.isUnlock;
                    item.heroAttr = heroAttr;
                    // Going through the Select setter also fills the labels and stores the id.
                    if (starsNumber == heroAttr.id) this.Select = item;
                    j++;
                    break;
                }
                // Once the list is used up, a button that got no hero is also marked coming soon.
                if (j >= heroList.Count && item.heroAttr == null)
                {
                    item.CommingSoon = true;
                }
            }
        }
        else
        {
            // Later showings only move the selection to the button whose hero matches the stored
            // active id; if none matches, the current selection stays.
            int userActiveHeroId = HeroDatabase.GetCurrentActiveHeroId(GameData.uuid);
            for (int i = 0; i < heroBase.Length; i++)
            {
                // A coming-soon button without a heroAttr is skipped.
                if (heroBase[i].heroAttr != null && userActiveHeroId == heroBase[i].heroAttr.id)
                {
                    this.Select = heroBase[i];
                    break;
                }
            }
        }
    }
}
