/*
 * Shop handlers for buying and for alert view buttons. The alert handler checks for the button at
 * index 0.
 */
using UnityEngine;

public class BusinessManCommonButton : CommonClickButton
{
	public BackpackInit backpack;

	public void OnBuyClick()
	{
	}


	public void OnAlertViewBtnClick(AlertViewButton btn)
	{
		if(btn.index == 0)
		{
		}
	}
}
