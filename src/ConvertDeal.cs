/*
 * Applies the player's choice from a prop's alert: button 0 restores the hero's HP by the prop's
 * transferHP and button 1 restores MP by transferMP, each then hiding the prop's panel and
 * counting one used prop, while button 2 only logs.
 */
using UnityEngine;

public class ConvertDeal : ObjectBase {

    public PropUI prop; 
  
    public void OnAlertViewBtnClick(AlertViewButton btn)
    {
        Hero hero = Hero.GetInstance();
        if (btn.index == 0){
            Debug.Log("Blood");
            hero.RestoreHp(prop.propAttr.transferHP);
            prop.gameObject.SetActive(false);
            DataStatistics.data.usedProps += 1;
        }
        else if(btn.index == 1){
            Debug.Log("Magic");
            hero.RestoreMp(prop.propAttr.transferMP);
            prop.gameObject.SetActive(false);
            DataStatistics.data.usedProps += 1;
        }
        else if(btn.index == 2){
            Debug.Log("Cancel");
        }
    }
}
