/*
 * Shows one prop shop offer and passes clicks to the prop shop panel. A slot with no prop or an
 * eUnknow prop shows the "none" sprite, loses its highlight and ignores clicks.
 */
using UnityEngine;

/// <summary>
/// 出售道具格子
/// </summary>
public class BackpackSalePropSlot : ObjectBase {
	public UISprite goods;

	public UISprite selected;

	[HideInInspector]
	public PropAttribute propAttr;

	[HideInInspector]
	public bool buyed;

	void Start() {
		FitByAttr();
		selected.gameObject.SetActive( false );
		// The highlight is restored on Start if the panel already has this slot selected.
		if ( BackpackInit.Instance.propShopPanel.SelectSale == this ) {
			selected.gameObject.SetActive( true );
		} else {
			selected.gameObject.SetActive( false );
		}
	}

	/// <summary>
	/// 根据道具属性刷新显示
	/// </summary>
	public void FitByAttr() {
		if ( propAttr != null && propAttr.type != PropType.eUnknow ) {
			goods.spriteName = propAttr.spriteName;
		} else {
			goods.spriteName = "none";
			selected.gameObject.SetActive( false );
		}
	}

	/// <summary>
	/// 点击格子
	/// </summary>
	void OnClick() {
		if ( propAttr != null && propAttr.type != PropType.eUnknow ) {
			BackpackInit.Instance.propShopPanel.SelectSale = this;
		}
	}
}
