/*
 * Box on the board holding equipment, coins and token coins in attr. A box with only coins is
 * drawn as a money pile and is taken at once on a left click. Any other box plays an opening
 * animation, waits 0.25 seconds in ShowBoxContent and then opens the alert view, and isOpeningBox
 * blocks further clicks during that wait.
 */
using System;
using System.Collections;
using UnityEngine;

public class TreasureBoxMainGame : GridBase
{
    public TreasureBoxAttr attr = new TreasureBoxAttr();
    public UISprite boxSprite;

    public static string GetTreasureObjName(int row,int col)
    {
        return "treasure_box_" + row.ToString() + col.ToString();
    }

    protected GameObject treasureBox;
    private bool isOpeningBox = false;

    public GameObject moneyAnimate;

    void Start()
    {
        //（宝箱装备为0 && 宝箱金币不为0 && 不是特殊代币） == 金币
        if (attr.equipList.Count == 0 && attr.coinNum > 0 && attr.tokenCoins == 0)
        {
            // The box sprite is hidden and moneyAnimate is shown instead; the gold-box branch is
            // not reached for such a box.
            boxSprite.spriteName = "money_icon_shadow";
            boxSprite.gameObject.SetActive(false);
            moneyAnimate.SetActive(true);
        }
        else if (attr.isAdvanceBox == true)
        {
            boxSprite.spriteName = "box_gold";
        }

        boxSprite.MakePixelPerfect();
	}

    public override void OnLeftClick()
    {
        if (isOpeningBox == true)
            return;

        //（宝箱装备为0 && 宝箱金币不为0 && 不是特殊代币） == 金币
        if (attr.equipList.Count == 0 && attr.coinNum > 0 && attr.tokenCoins == 0)
        {
            //飘字
            SkillFxManager.PlayMoneyFly(transform.localPosition, attr.coinNum);
            NGUITools.Destroy(gameObject);

            EventManager.CheckEventTriggerByType (QuestEventType.eOnTheRoadToRich );

            // Adds this position to GameData.usableGridList only once, which
            // TileGrid.GetUsableTileGridList later reads.
            if(GameData.usableGridList.IndexOf(MatrixPos) == -1)
            {
                GameData.usableGridList.Add(MatrixPos);
            }
        }
        else
        {
            GameObject obj;
             
            if (attr.isAdvanceBox == true)
            {
                obj = Resources.Load(GameData.GetAnimationStr("gold_box_ani")) as GameObject;
            }
            else
            {
                obj = Resources.Load(GameData.GetAnimationStr("box_ani")) as GameObject;
            }

            //宝箱动画
            GameObject tmp = (GameObject)GameObject.Instantiate(obj);
            // The animation takes this box's parent, position and scale and is kept in
            // treasureBox, so the button handler can hide or destroy it later.
            tmp.transform.parent = transform.parent;
            tmp.transform.localPosition = transform.localPosition;
            tmp.transform.localScale = transform.localScale;
            treasureBox = tmp;
                     
            //震动效果
            GameObject tmp1 = SkillFxManager.CreateOpenBox(transform.localPosition);
            
            StartCoroutine(ShowBoxContent(tmp1));
        }
    }

    public override void OnRightClick()
    {
    }

    IEnumerator ShowBoxContent(GameObject fxObj)
    {
        isOpeningBox = true;

        yield return new WaitForSeconds(0.25f);

        // Runs after the 0.25 second wait; until then OnLeftClick returns at once.
        ShowTreasureBoxAlertView(this);

        isOpeningBox = false;
    }

    public void onTreasureBoxBtnClick (int index)
    {
        // Index 1 picks everything up. The box is removed only if CollectTreasureBox accepts the
        // whole content.
        if (index == 1) 
        {
            Debug.Log ("捡起全部");
            Hero hero = Hero.GetInstance ();
            if(hero.CollectTreasureBox(attr))
            {
                NGUITools.Destroy(gameObject);

                if(GameData.isKilledBoss == true)
                {
                    // After a boss kill the opening animation is also hidden once the content is
                    // taken.
                    treasureBox.SetActive(false);
                }
            }
        }

        // Checked after any collect attempt, so the animation is destroyed whenever attr still
        // reports equipment, coins or tokens, and kept otherwise.
        if (attr.equipList.Count > 0 || attr.coinNum > 0 || attr.tokenCoins > 0)
        {
            NGUITools.Destroy(treasureBox);
        }
    }
}
