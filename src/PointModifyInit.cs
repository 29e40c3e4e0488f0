/*
 * Runs the attribute-point panel, showing what raising the selected attribute would change. The
 * select property is its core: assigning an attribute row moves the highlight, fills the labels
 * with the current value, the value plus one and the effect of one more point, then shows the done
 * button. Assigning null clears the labels and shows the default prompt. Begin resets the
 * selection whenever the panel opens, and PointModifyButtons reads select to decide what to raise.
 */
using UnityEngine;

public class PointModifyInit : CommonTooltipPanelBase{
    public UILabel defaultLabel;
    public UIImageButton doneButton;
    public UILabel selectAttrLabel;
    public UILabel selectAttrNumLabel;
    public UILabel selectAttrDetailLabel;

    /// <summary>
    /// Backing field for select; assign through select so that highlights and labels stay in step.
    /// </summary>
    private ActorAttrManager selectAttr;

    /// <summary>
    /// The setter hides the old row's highlight before storing the new one, so only one row is ever
    /// highlighted.
    /// </summary>
    public ActorAttrManager select
    {
        get
        {
            return selectAttr;
        }

        set
        {
            if (selectAttr != null)
            {
                selectAttr.selectSprite.gameObject.SetActive(false);
            }

            selectAttr = value;

            Hero hero = Hero.GetInstance();

            if (selectAttr != null)
            {
                selectAttr.selectSprite.gameObject.SetActive(true);
                switch (selectAttr.attrType)
                {
                    case AttrType.eStrength:
                        // Previews the raise as current and next value, for example strength 10 is
                        // formatted with 10 and 11; the detail shows the gain from one extra
                        // point.
                        selectAttrLabel.text = string.Format(Localization.Localize("at_improve_strength"), hero.baseAttr.strength, hero.baseAttr.strength + 1);
                        selectAttrNumLabel.text = string.Empty;
                        selectAttrDetailLabel.text = string.Format(Localization.Localize("av_strength_effect"), hero.GetStrengthDetail(1));
                        break;
                    case AttrType.eDex:
                        selectAttrLabel.text = string.Format(Localization.Localize("at_improve_dex"), hero.baseAttr.dex, hero.baseAttr.dex + 1);
                        selectAttrNumLabel.text = string.Empty;
                        selectAttrDetailLabel.text = string.Format(Localization.Localize("av_dex_effect"), hero.GetDexDetail(1), hero.GetDexHitDetail(1), hero.GetDexRiskDetail(1));
                        break;
                    case AttrType.eIntelligence:
                        selectAttrLabel.text = string.Format(Localization.Localize("at_improve_intelligence"), hero.baseAttr.intelligence, hero.baseAttr.intelligence + 1);
                        selectAttrNumLabel.text = string.Empty;
                        selectAttrDetailLabel.text = string.Format(Localization.Localize("av_intelligence_effect"), hero.GetIntelligenceDetail(1), hero.GetIntelligenceRiskDetail(1));
                        break;
                    case AttrType.eStamina:
                        selectAttrLabel.text = string.Format(Localization.Localize("at_improve_stamina"), hero.baseAttr.stamina, hero.baseAttr.stamina + 1);
                        selectAttrNumLabel.text = string.Empty;
                        // Stamina's detail is a fixed localized text with no computed values.
                        selectAttrDetailLabel.text = Localization.Localize("av_stamina_effect");
                        break;
                }
                doneButton.gameObject.SetActive(true);
                defaultLabel.gameObject.SetActive(false);
            }
            else
            {
                selectAttrLabel.text = string.Empty;
                selectAttrNumLabel.text = string.Empty;
                selectAttrDetailLabel.text = string.Empty;
                doneButton.gameObject.SetActive(false);
                defaultLabel.gameObject.SetActive(true);
            }
        }
    }

    protected override void Begin()
    {
        base.Begin();

        // Each opening starts with no attribute selected.
        select = null;
    }

    /// <summary>
    /// Overridden with an empty body, so clicking the background mask does not act on this panel.
    /// </summary>
    public override void OnBgMaskClick()
    {
    }
}
