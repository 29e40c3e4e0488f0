/*
 * Click handlers for shop buttons, holding a shop page and a selected item. Cancelling shows the
 * loading tooltip for "main".
 */
using UnityEngine;

public class ShopCommonButtons : CommonClickButton {
	public ShopPageInit shopPage;
    public ShopItem selectedShopItem;
	
	public void OnBuyBtnClick(){
	}

	public void OnCancelBtnClick(){
        CommonTooltip.Instance.ShowLoading( "main", true, true );
	}
	public void OnAlertViewBtnClick(AlertViewButton btn){
		switch(btn.index){
			case 0:
                
				
				break;
			default:
				break;
	}
}
}
