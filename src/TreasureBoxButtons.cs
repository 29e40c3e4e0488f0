/*
 * OnClick handler for one reward entry in the treasure box popup: type 0 is an equipment item, 1
 * the gold coins and 2 the token coins. After any click GameData.curUserProp is written back, and
 * the popup closes once no equipment, gold or tokens remain.
 */
using UnityEngine;

public class TreasureBoxButtons : MonoBehaviour
{
    public int type;
    public EquipAttribute equipAttr;
    public CommonTooltipTreasureBox alertView;

    void OnClick()
    {
        Debug.Log("click grid item");

        Hero hero = Hero.GetInstance();
        // Equipment is worn if possible; otherwise, if itemList holds a null entry, it is stored
        // in the database and put in the backpack; with neither, it stays in the box and the error
        // sound plays.
        if (type == 0)
        {
            //判断该装备是否要穿
            if (hero.WearEquip(equipAttr))
            {
                alertView.mTreasureBoxScript.attr.equipList.Remove(equipAttr);
                NGUITools.Destroy(this.gameObject);
                Singleton2Mono<AudioManager>.GetInstance().PlayWearing();
            }
            else if (hero.itemList.Contains(null))
            {
                //先创建装备实例，并加入玩家装备列表;
                int equipID = EquipDatabase.AddItem(hero.userHeroId, equipAttr);
                // The database id and owner are set before the item enters the backpack; the box
                // entry and this button are removed only after a success.
                equipAttr.userEquipId = equipID;
                equipAttr.owner = hero;
                hero.AddEquipmentToBackpack(equipAttr);
                alertView.mTreasureBoxScript.attr.equipList.Remove(equipAttr);
                NGUITools.Destroy(this.gameObject);
                Singleton2Mono<AudioManager>.GetInstance().PlayWearing();
            }
            else
            {
                Debug.Log("装备满了");
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            }
        }
        else if (type == 1)
        {
            hero.ChangeGoldCoins(alertView.mTreasureBoxScript.attr.coinNum);//更改数据库，后续保存
            // Zeroing the box amount is what lets the emptiness check below pass.
            alertView.mTreasureBoxScript.attr.coinNum = 0;
            this.gameObject.SetActive(false);
            Singleton2Mono<AudioManager>.GetInstance().PlayWearing();
        }
        else if (type == 2)
        {
            hero.AddTokenCoins(alertView.mTreasureBoxScript.attr.tokenCoins); //更改数据库，后续保存
            alertView.mTreasureBoxScript.attr.tokenCoins = 0;
            this.gameObject.SetActive(false);
            Singleton2Mono<AudioManager>.GetInstance().PlayWearing();
        }

        // Runs for every type, including a failed equip attempt.
        GameData.curUserProp.updateInstanceMy(null, null);//保存;

        if(alertView.mTreasureBoxScript.attr.equipList.Count == 0 
            && alertView.mTreasureBoxScript.attr.coinNum == 0 
            && alertView.mTreasureBoxScript.attr.tokenCoins == 0)
        {
            NGUITools.Destroy(alertView.mTreasureBoxScript.gameObject);
            CommonTooltip.Instance.ShowTreasureBox(false, null);
        }
        else
        {
            alertView.gridObj.Reposition();
        }
    }
}
