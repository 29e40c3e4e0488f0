/*
 * Runs the skill shop: it fills the sale buttons with random learnable skills, shows details of
 * the selected one, and lets the hero buy it into a free skill slot. Skills that SkillUI reports
 * as matched are removed before drawing. A purchase checks in order that the skill can be learned,
 * that a slot is free and that gold suffices. Each failure shows its own toast and plays the wrong
 * sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackpackSkillShopPanel : MonoBehaviour {

	public BackpackSkillButton[] saleList;

	public UILabel sayLabel;

	public GameObject detailObj;
	public UISprite detailSprite;
	public UILabel detailNameLabel;
	public UILabel detailLabel;
	public GameObject detailBtn;
	public UILabel priceLabel;

	BackpackSkillButton mSaleSelect;

	public BackpackSkillButton SelectSale {
		get {
			return this.mSaleSelect;
		}
		set {
			if ( this.mSaleSelect != null ) {
				this.mSaleSelect.selectedSprite.gameObject.SetActive( false );
			}
			this.mSaleSelect = value;
			if ( value != null ) {
				value.selectedSprite.gameObject.SetActive( true );

				this.detailObj.SetActive( true );
				this.detailSprite.spriteName = value.Attr.NormalSprite; 
				this.detailNameLabel.text = value.Attr.skillName;
				this.detailLabel.text = value.Attr.GetDisplayDetail();
				if ( this.detailLabel.text.Length > this.detailLabel.processedText.Length ) {
					this.detailBtn.gameObject.SetActive( true );
				} else {
					this.detailBtn.gameObject.SetActive( false );
				}
				this.detailLabel.SetDisplayTextWithElipsis();
				this.priceLabel.text = value.Attr.learnCost.ToString();
			} else {
				this.detailObj.SetActive( false );
			}
		}
	}

	/// <summary>
	/// 各数据初始化
	/// </summary>
	public void Init() {
		// isInited is static, so the skills and the greeting are drawn only once per process.
		// Later opens just clear the selection.
		if ( !isInited ) {
			isInited = true;
			RefreshList();
			InitSayLabel();
		} else {
			this.SelectSale = null;
		}
	}

	/// <summary>
	/// 初始化说话信息
	/// </summary>
	void InitSayLabel() {
		// Integer Random.Range excludes the upper bound, so the key ends in 1, 2 or 3.
		this.sayLabel.text = Localization.Get( "bp_skill_shop_say_" + UnityEngine.Random.Range(1, 4) );
	}

	/// <summary>
	/// 	刷新物品列表
	/// </summary>
	void RefreshList()  {
		this.SelectSale = null;
	
		List<HeroSkillAttribute> list = HeroSkillTemplete.GetLearnableSkillList();
		// The list is walked backwards so that removing entries does not skip any.
		for ( int i = list.Count - 1; i >= 0; i -- ) {
			var attr = list[i];
			if ( SkillUI.IsMatchThisSkillUI( attr.skillType ) ) {
				list.Remove(attr);
			}
		}
		for ( int i = 0; i < saleList.Length; i ++ ) {
			// Each pick is removed, so the buttons get distinct skills, and once the pool runs out
			// the remaining buttons are hidden. With 5 skills and 3 buttons, the draws come from
			// 5, then 4, then 3.
			if (list.Count == 0)  {
				saleList[i].gameObject.SetActive( false );
				continue;
			}
			saleList[i].gameObject.SetActive( true );

			BackpackSkillButton slot = saleList[i];
			int index = Random.Range(0, list.Count);
			slot.Attr = list[index];
			list.RemoveAt(index);
		}
	}

	/// <summary>
	/// 	购买按钮点击
	/// </summary>
	public void OnBuyPropClick() {
		if ( this.SelectSale != null ) {
			if ( this.SelectSale.Attr.IsCanBeLearned() ) {
				GameObject go = SkillUI.GetNullSlot();
				if ( go != null ) {//先获取节点表是否有ui
					// ChangeGoldCoins with a negative amount takes the cost and returns false when gold is
					// short.
					if ( Hero.GetInstance().ChangeGoldCoins( -this.SelectSale.Attr.learnCost ) ) {
						SkillUI.EquipSkillOnNullSlot( this.SelectSale.Attr, false );
						// Clearing Attr hides the bought button before the selection itself is
						// cleared.
						this.SelectSale.Attr = null;
						this.SelectSale = null;
					} else {
						CommonTooltip.Instance.ShowToast( Localization.Get("at_no_enough_money"), 3f );
						Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
					}
				} else {
					CommonTooltip.Instance.ShowToast( Localization.Get("at_not_enough_skill_slot"), 3f );
					Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
				}
			} else {
				CommonTooltip.Instance.ShowToast( Localization.Get("at_can_not_learn"), 3f );
				Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
			}
		} else {
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
		}
	}

	/// <summary>
	/// 	退出按钮点击
	/// </summary>
	public void OnExitBtnClick() {//	切换界面返回背包界面
		BackpackInit.Instance.Close(true);
	}

	/// <summary>
	/// 	说明按钮点击
	/// </summary>
	public void OnDetailClick()  {
		// The detail popup gets false and 0 for its price arguments, where the prop shop passes
		// true and the prop's price.
		if ( this.SelectSale != null ) {
			CommonTooltip.Instance.ShowBackpackItemDetail( 
			                                              true, 
			                                              this.SelectSale.iconSprite.atlas, 
			                                              this.SelectSale.iconSprite.spriteName,
			                                              this.SelectSale.Attr.skillName, 
			                                              this.SelectSale.Attr.GetDisplayDetail(),
			                                              false,
			                                              0
			 );
		}
	}

	public static bool isInited = false;
}
