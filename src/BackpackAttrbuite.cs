/*
 * Fills one backpack stat label from the hero, choosing the value by this component's configured
 * type. FitByType fetches the hero's combined attributes once with eGetAll and reads every stat
 * row from that result. Level, experience-to-next-level and name come straight from the hero. The
 * two attack rows check the item at equipList index 8 to decide which of them is visible.
 */
using UnityEngine;

#region BackpackAttrbuite
public class BackpackAttrbuite : MonoBehaviour
{
	public BackpackAttrType type;
	public UILabel label;
	
	public void FitByType(Hero hero)
	{
        // One aggregated snapshot serves every case below, so all rows showing stats from it agree
        // on the same totals.
        EquipAttribute heroExtAttr = hero.GetAttrValueByAction(AttrOperateAction.eGetAll);
		switch (type)
		{
            case BackpackAttrType.eArmor:
                label.text = heroExtAttr.GetDEF().ToString();
            break;

            case BackpackAttrType.eAttackOneHand:
                // If index 8 holds an eOffensive item, this one-hand row hides itself. The
                // eAttackTwoHand case tests the same condition the other way, so only one of the
                // two attack rows is active at a time.
                EquipAttribute offensive = hero.equipList[8] as EquipAttribute;
			    if (offensive != null
				    && offensive.type == EquipType.eOffensive)
			    {
      	            gameObject.SetActive(false);
			    }
			    else
			    {
                    gameObject.SetActive(true);
                    string attackText = hero.CalcAtkRangeByEquipSlot(EquipSlot.eMainHand, true, AttrOperateAction.eGetAll).ToString();
                    label.text = attackText;
			    }
            break;

            case BackpackAttrType.eAttackTwoHand:
                EquipAttribute offensive1 = hero.equipList[8] as EquipAttribute;
			    if (offensive1 != null
				    && offensive1.type == EquipType.eOffensive)
			    {
			        gameObject.SetActive(true);
			        // The two-hand row shows the main-hand range, a slash, then the eHelpHand
			        // range.
			        string attackText = hero.CalcAtkRangeByEquipSlot(EquipSlot.eMainHand, true, AttrOperateAction.eGetAll).ToString();
				    attackText += "/" + hero.CalcAtkRangeByEquipSlot(EquipSlot.eHelpHand, true, AttrOperateAction.eGetAll);

				    label.text = attackText;
			    }
			    else
			    {
                    gameObject.SetActive(false);
			    }
            break;

            case BackpackAttrType.eCritical:
                // The "0%" format multiplies by 100 and rounds to a whole percent, so a rate of
                // 0.253 shows as "25%".
                label.text = string.Format("{0:0%}", heroExtAttr.extAttr.criticalAtkRate);
            break;

            case BackpackAttrType.eDex:
                label.text = heroExtAttr.dex.ToString();
            break;

            case BackpackAttrType.eDodge:
                label.text = string.Format("{0:0%}", heroExtAttr.extAttr.dodgeRate);
            break;

            case BackpackAttrType.eHit:
                // When index 8 holds an eOffensive item, the help-hand rate is appended, giving
                // text such as "85%/70%".
                string hitInfo = string.Format("{0:0%}", heroExtAttr.extAttr.hitRate);
			    EquipAttribute offensive2 = hero.equipList[8] as EquipAttribute;
			    if (offensive2 != null
				    && offensive2.type == EquipType.eOffensive)
			    {
				    hitInfo += "/" + string.Format("{0:0%}", heroExtAttr.extAttr.helpHandHitRate);
			    }

			    label.text = hitInfo;
            break;

            case BackpackAttrType.eIntelligence:
                label.text = heroExtAttr.intelligence.ToString();
            break;

            case BackpackAttrType.eResist:
                label.text = string.Format("{0:0%}", heroExtAttr.extAttr.resistRate);
            break;

            case BackpackAttrType.eStamia:
                label.text = heroExtAttr.stamina.ToString();
            break;

            case BackpackAttrType.eStrength:
                label.text = heroExtAttr.strength.ToString();
            break;

            case BackpackAttrType.eBlock:
                label.text = string.Format("{0:0%}", heroExtAttr.extAttr.blkRate);
            break;

            case BackpackAttrType.eLv:
                label.text = hero.level.ToString();
            break;

            case BackpackAttrType.eNextLv:
                // Shows the experience still needed: levelUpExp 1000 and exp 750 display "250".
                label.text = (hero.levelUpExp - hero.exp).ToString();
            break;

            case BackpackAttrType.eLuck:
                label.text = heroExtAttr.extAttr.mf.ToString();
            break;

            case BackpackAttrType.eName:
                label.text = hero.actorName;
            break;

            // Unlisted types leave the label text as it was.
            default:
            break;
		}
	}
}
#endregion
