/*
 * A collection task that hides totalNum plants on random free grid cells when begun and counts
 * them as they are saved. Each plant is created inactive, bound to its cell's mask grid as a
 * savior, and given a reference back to this task. SaveOnePlant updates the tip. When the count
 * reaches totalNum, it removes the task, refills the magic bar and clears the tip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RandomTaskPlant : RandomTask
{
    public int saviorNum;
    public int totalNum = 3;

	public override void Begin()
	{
        UpdateTips(string.Format(Localization.Localize("at_collect_feather"), saviorNum, totalNum));
        // 随机安放无主角
        List<Vector2> avaliablePos = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
        // The loop needs at least totalNum candidate positions that have a mask grid, because each
        // attempt takes its position out of the list whether or not it succeeds.
        for (int i = 0; i < totalNum; ++i)
        {
            int selPos = UnityEngine.Random.Range(0, avaliablePos.Count);
            Vector2 pickerMatrixPos = avaliablePos[selPos];
            
            MaskGrid bindBarrierObj = GridWork.GetMaskGrid(pickerMatrixPos);
            // If no grid object exists at the position, the position is dropped and that plant
            // is placed again.
            if (bindBarrierObj != null)
            {
                avaliablePos.RemoveAt(selPos);
                GridBase.SetOccupancyGrid(pickerMatrixPos, GridOccupancyType.eOccupancyAlone);

                // 放置随机出现道具
                GameObject pickPrefab = Resources.Load(GameData.GetScriptLocation("plant"), typeof(GameObject)) as GameObject;

                GameObject obj = UnityEngine.Object.Instantiate(pickPrefab) as GameObject;
                // The name joins the grid coordinates; for example, position (3,4) gives plant_34.
                obj.name = "plant_" + pickerMatrixPos.x.ToString() + pickerMatrixPos.y.ToString();
                obj.transform.parent = GameData.GetSceneElement("battleLayer2").gameObject.transform;
                obj.transform.localPosition = new Vector3(bindBarrierObj.transform.localPosition.x, bindBarrierObj.transform.localPosition.y, 0);
                obj.transform.localScale = Vector3.one;
                obj.SetActive(false);
                bindBarrierObj.bindObject = obj;
                bindBarrierObj.bindType = MaskGridBindType.eSavior;
                Plant plant = obj.GetComponent<Plant>();
                plant.plantTask = this;
            }
            else
            {
                avaliablePos.RemoveAt(selPos);
                --i;
            }
        }
		base.Begin();
	}
	
	public override bool IsDone()
	{
        // saviorNum starts at 0 and rises only in SaveOnePlant, so the task is done once it equals
        // totalNum, which is 3 by default.
        if (saviorNum == totalNum)
			return true;
		return false;
	}

    public void SaveOnePlant()
    {
        ++saviorNum;
        RandomTask.UpdateTips(string.Format(Localization.Localize("at_collect_feather"), saviorNum, totalNum));
        if (IsDone())
            SucceedSave();
    }

    private void SucceedSave()
    {
        RemoveSelf();
        MagicBltUI.IncreaseValToMax();
        CommonTooltip.Instance.ShowToast(Localization.Localize("at_collect_feather_complete"), 3f);
        UpdateTips(string.Empty);
    }
}
