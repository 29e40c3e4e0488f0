/*
 * Scene buttons that open the backpack, one in furnace mode and one in equipment shop mode.
 */
using UnityEngine;

public class BattleSceneCommonButtons : CommonClickButton
{
	public void OnFurnaceGateClick()
	{
		Debug.Log("Show Furnace");
		BackpackInit.Instance.Show(BackpackType.eFurnaceEquip);
	}

	public void OnBusinessManGateClick()
	{
		Debug.Log("Show Business Man");
		BackpackInit.Instance.Show(BackpackType.eEquipShop);
	}
}
