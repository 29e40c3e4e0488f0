/*
 * Runs the prop shop: a fixed row of sale slots filled with random props, a detail pane for the
 * selected slot, paid refreshes and purchases. The offered props persist through PlayerPrefs, with
 * one key per slot holding a PropType name. A separate flag forces the next fill to roll new
 * props. Selection goes through SelectSale, which moves the highlight, fills the detail pane and
 * rechecks whether a refresh is affordable. Buying or refreshing takes gold from
 * GameData.curUserProp and asks BackpackInit to redraw attributes.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackpackPropShopPanel : MonoBehaviour {
	public BackpackSalePropSlot[] saleList;

	public UIButton refreshBtn;

	public GameObject itemListObj;

	public UILabel refreshMoneyLabel;

	public GameObject detailObj;
	public UISprite detailSprite;
	public UILabel detailNameLabel;
	public UILabel detailLabel;
	public UILabel detailPriceLabel;
	public GameObject detailBtn;

	/// <summary>
	/// Gold charged per refresh. It is also shown on refreshMoneyLabel and compared with gold to
	/// enable the refresh button.
	/// </summary>
	int refreshCost = 200;

	BackpackSalePropSlot mSaleSelect;

	public BackpackSalePropSlot SelectSale {
		get {
			return this.mSaleSelect;
		}
		set {
			// Setting null hides the detail pane. The more-info button appears only when
			// processedText is shorter than the full text, meaning the label had to cut it; the
			// text is then shown with an ellipsis.
			if ( this.mSaleSelect != null ) {
				this.mSaleSelect.selected.gameObject.SetActive( false );
			}
			this.mSaleSelect = value;
			if ( value != null ) {
				value.selected.gameObject.SetActive( true );

				this.detailObj.SetActive( true );
				this.detailSprite.spriteName = value.propAttr.spriteName;
				this.detailNameLabel.text = value.propAttr.name;
				this.detailLabel.text = value.propAttr.GetDisplayDetailWithCostAndCount();
				this.detailPriceLabel.text = value.propAttr.price.ToString();
				if ( this.detailLabel.text.Length > this.detailLabel.processedText.Length ) {
					this.detailBtn.gameObject.SetActive( true );
				} else {
					this.detailBtn.gameObject.SetActive( false );
				}
				this.detailLabel.SetDisplayTextWithElipsis();
			} else {
				this.detailObj.SetActive( false );
			}

			this.CheckRefreshCoinEnough();
		}
	}

	/// <summary>
	/// 各数据初始化
	/// </summary>
	public void Init() {
		// isInited is static, so the list is rolled only on the first Init in the process. Later
		// calls keep the current slots and just clear the selection.
		if ( !isInited ) {
			isInited = true;
			refreshMoneyLabel.text = refreshCost.ToString();
			RefreshList();
		} else {
			refreshMoneyLabel.text = refreshCost.ToString();
			this.SelectSale = null;
		}

		// When NewbieGuideLv is 1 or more, the refresh button is hidden and the list sits at y 0
		// instead of -14.
		if ( GameData.NewbieGuideLv >= 1 ) {
			this.refreshBtn.gameObject.SetActive( false );
			this.itemListObj.transform.localPosition = new Vector3(0, 0, 0);
		} else {
			this.refreshBtn.gameObject.SetActive( true );
			this.itemListObj.transform.localPosition = new Vector3(0, -14, 0);
		}
	}

	void RefreshList()  {
		this.SelectSale = null;
	
		List<PropAttribute> list = GetPropFromLocal();
		// Slots beyond the returned list are hidden. A null entry loaded from PlayerPrefs still
		// leaves its slot active, and FitByAttr shows it as empty.
		for ( int i = 0; i < saleList.Length; i ++ ) {
			if (i >= list.Count)  {
				saleList[i].gameObject.SetActive( false );
				continue;
			}
			saleList[i].gameObject.SetActive( true );

			BackpackSalePropSlot slot = saleList[i];
			slot.propAttr = list[i];
			slot.FitByAttr();
		}
	}

	void CheckRefreshCoinEnough() {
		this.refreshBtn.isEnabled = GameData.curUserProp.goldCoins >= this.refreshCost;
	}

	/// <summary>
	/// 	切换按钮点击
	/// </summary>
	public void OnSwitchClick() {
		// Unlike OnBuyPropClick, this deducts gold only if SetPropPanel accepts the prop, and it
		// leaves the slot and its saved entry unchanged.
		if ( this.SelectSale == null 
		    || this.SelectSale.propAttr == null 
		    || GameData.curUserProp.goldCoins < this.SelectSale.propAttr.price ) {
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
			return;
		}
		if ( PropUIManager.SetPropPanel( SelectSale.propAttr, 0 ) ) {
			GameData.curUserProp.goldCoins -= SelectSale.propAttr.price;
			GameData.curUserProp.updateInstanceMy();
			BackpackInit.Instance.RefreshAttrbuite();
		} else {
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
		}
	}

	/// <summary>
	/// 刷新
	/// </summary>
	public void OnRefreshClick() {
		// A refresh pays refreshCost and sets the flag so that GetPropFromLocal rolls new props,
		// then refills the list.
		if ( GameData.curUserProp.goldCoins >= this.refreshCost ) {
			GameData.curUserProp.goldCoins -= this.refreshCost;
			GameData.curUserProp.updateInstanceMy();
			BackpackInit.Instance.RefreshAttrbuite();
			SetRefresh( true );
			RefreshList();
		} else {
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
		}
	}

	/// <summary>
	/// 购买按钮点击
	/// </summary>
	public void OnBuyPropClick() {
		if ( this.SelectSale != null ) {
			if ( GameData.curUserProp.goldCoins >= this.SelectSale.propAttr.price ) {
				if ( PropUIManager.SetPropPanel( SelectSale.propAttr, 0 ) ) {
					// Outside the guide, the bought slot is saved as eUnknow so it stays empty
					// after a reload. The loop finds the slot's index in saleList.
					if ( GameData.NewbieGuideLv <= 0 ) {
						int i = 0;
						for ( i = 0; i < this.saleList.Length; i ++ ) {
							if ( this.saleList[i] == this.SelectSale ) {
								break;
							}
						}
						this.SavePropTypeToLocal( i, PropType.eUnknow );
					}

					// The buyer pays the price on display, then the price rises.
					GameData.curUserProp.goldCoins -= SelectSale.propAttr.price;
					SelectSale.propAttr.UpdatePrice();
					GameData.curUserProp.updateInstanceMy();
					BackpackInit.Instance.RefreshAttrbuite();
					// The slot is emptied and deselected after payment, so each offer can be
					// bought once per fill.
					SelectSale.propAttr = null;
					SelectSale.FitByAttr();
					this.SelectSale = null;
				} else {
					Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
					CommonTooltip.Instance.ShowToast( Localization.Get("at_prop_full"), 3f );
				}
			} else {
				Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
				CommonTooltip.Instance.ShowToast( Localization.Get("at_no_enough_money"), 3f );
			}
		} else {
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
		}
	}


	/// <summary>
	/// 	退出按钮点击
	/// </summary>
	public void OnExitBtnClick() {
		BackpackInit.Instance.Close(true);
	}

	/// <summary>
	/// 	说明按钮点击
	/// </summary>
	public void OnDetailClick()  {
		if ( this.SelectSale != null ) {
			CommonTooltip.Instance.ShowBackpackItemDetail( 
			                                              true, 
			                                              this.SelectSale.goods.atlas, 
			                                              this.SelectSale.goods.spriteName,
			                                              this.SelectSale.propAttr.name, 
			                                              this.SelectSale.propAttr.GetDisplayDetailWithCostAndCount(),
			                                              true,
			                                              this.SelectSale.propAttr.price
			);
		}
	}

	public static bool isInited = false;


	/// <summary>
	/// 获取3个随机道具
	/// </summary>
	/// <returns>The prop from local.</returns>
	List<PropAttribute> GetPropFromLocal() {
		// New props are rolled when the refresh flag is set or during the newbie guide. Otherwise
		// the saved PropType names are read back, where the default eUnknow means an empty slot.
		if ( ShouldRefresh() || GameData.NewbieGuideLv >= 1 ) {
			//刷新物品
			List<PropAttribute> tempAttrList = new List<PropAttribute>();
			foreach ( PropAttribute propAttribute in GameData.propMap.Values ) {
				tempAttrList.Add( propAttribute );
			}
			List<PropAttribute> returnAttrList = new List<PropAttribute>();
			for ( int i = 0; i < saleList.Length; i ++ ) {
				// Each pick is removed from the pool, so the slots get distinct props: with 3
				// slots and 10 props, the ranges shrink 10, 9, 8. Picks are saved only when
				// NewbieGuideLv is exactly 0, and the refresh flag is cleared afterwards.
				int index = UnityEngine.Random.Range( 0, tempAttrList.Count );
				returnAttrList.Add( tempAttrList[index] );
				if ( GameData.NewbieGuideLv == 0 ) {
					SavePropTypeToLocal( i, tempAttrList[index].type );
				}
				tempAttrList.RemoveAt( index );
			}
			SetRefresh( false );
			return returnAttrList;
		} else {
			//从本地读
			List<PropAttribute> list = new List<PropAttribute>();
			for ( int i = 0; i < saleList.Length; i ++ ) {
				string str = PlayerPrefs.GetString("prop_shop_prop_" + i, "eUnknow" );
				// Enum.Parse needs the stored string to be a PropType name, and propMap must hold
				// an entry for every non-eUnknow type read.
				PropType type = (PropType)System.Enum.Parse(typeof(PropType), str);
				if ( type == PropType.eUnknow ) {
					list.Add( null );
				} else {
					list.Add( GameData.propMap[type] );
				}
			}
			return list;
		}
	}


	void SavePropTypeToLocal( int i, PropType type) {
		PlayerPrefs.SetString("prop_shop_prop_" + i, type.ToString() );
	}

	/// <summary>
	/// The flag is stored as 1 or 0. A missing key reads as 1, so the first visit rolls new props.
	/// </summary>
	public static void SetRefresh(bool refresh) {
		PlayerPrefs.SetInt("prop_shop_prop_refresh", refresh ? 1 : 0 );
	}

	public static bool ShouldRefresh() {
		return PlayerPrefs.GetInt("prop_shop_prop_refresh", 1 ) == 1;
	}
}
