/*
 * Tattoo panel that shows the current god's next locked buff with the rune stones it costs,
 * buttons for buffs the hero has already learned, and details of the selected learned buff. Init
 * sets a random greeting on first use only and then calls RefreshView. RefreshView rebuilds every
 * section and clears the selection. Upgrading checks the cost, adds the buff, spends the stones
 * and refreshes.
 */
using UnityEngine;

public class BackpackTatooPanel : MonoBehaviour {
	/// <summary>
	/// Static, so the flag outlives panel instances and the greeting is set only on the first Init.
	/// </summary>
	public static bool isInited = false;
	public UILabel sayLabel;
	public UISprite availableLearnTattooSprite;
	public UILabel nameLabel;
	public UILabel detailLabel;
	public GameObject upgradeBtn;
	public RuneStoneInGeniusPanel[] runeStoneList;
	public BackpackTatooButton[] buttonList;
	public UILabel learnedNameLabel;
	public UILabel learnedDetailLabel;
	public UIGrid needStarGrid;
	
	private BackpackTatooButton mSelectButton = null;
	
	public BackpackTatooButton Select {
		get {
			return mSelectButton;	
		}
		set{
			// The previous button's highlight is reset before the new button is highlighted in
			// white.
			if(mSelectButton!=null)
			{
				mSelectButton.buttonColor.ResetDefaultColor();
			}
			mSelectButton = value;
			if(value!=null)
			{
				mSelectButton.buttonColor.defaultColor = Color.white;
				// The forceChinese flag chooses between the Chinese and English text.
				if(GameData.forceChinese)
				{
					learnedNameLabel.text = value.Attr.name;
					learnedDetailLabel.text = value.Attr.detail;
				}
				else
				{
					learnedNameLabel.text = value.Attr.nameEn;
					learnedDetailLabel.text = value.Attr.detailEn;
				}
			}
			else
			{
				learnedNameLabel.text = string.Empty;
				learnedDetailLabel.text = string.Empty;
			}
		}
	}

	public void Init()
	{
		if(!isInited)
		{
			isInited = true;
			InitSayLabel();
		}
		RefreshView();
	}

	private void InitSayLabel()
	{
		// Integer Random.Range excludes its maximum, so the key suffix is 1, 2 or 3.
		sayLabel.text = Localization.Get("bp_tattoo_shop_say_" + Random.Range(1, 4));
	}
	
	public void RefreshView()
	{
		// Stays true when there is nothing left to learn. Any rune stone short of its requirement
		// makes it false, which disables the upgrade button.
		bool isEnough = true;
		// The next buff is buffList at index GetUnLockLevel. Once that level reaches the list
		// length, every buff is learned and the learn section is hidden. For example, 2 unlocked
		// out of 3 shows buffList[2].
		if(GodAttribute.curGod!=null && GodAttribute.curGod.GetUnLockLevel()<GodAttribute.curGod.buffList.Count)
		{
			availableLearnTattooSprite.gameObject.SetActive(true);
			GodBuffAttribute buffAttr = GodAttribute.curGod.buffList[GodAttribute.curGod.GetUnLockLevel()];
			availableLearnTattooSprite.spriteName = buffAttr.iconName;
			if(GameData.forceChinese)
			{
				nameLabel.text = buffAttr.name;
				detailLabel.text = buffAttr.detail;
			}
			else
			{
				nameLabel.text = buffAttr.nameEn;
				detailLabel.text = buffAttr.detailEn;
			}
			upgradeBtn.SetActive(true);
			// Each stone slot shows its required count, in white when the player's stars of that
			// type meet it and in red otherwise. Slots past the requirement list, or all slots
			// when the list is null, are hidden.
			for(int i = 0; i < runeStoneList.Length;i++)
			{
				if(buffAttr.rsList == null)
				{
					runeStoneList[i].gameObject.SetActive(false);
				}
				else
				{
					if(i < buffAttr.rsList.Count)
					{
						runeStoneList[i].gameObject.SetActive(true);
						runeStoneList[i].type = buffAttr.rsList[i].mainType;
						runeStoneList[i].subType = buffAttr.rsList[i].subType;
						runeStoneList[i].RefreshNumber(buffAttr.rsList[i].requireNum.ToString());
						int hasNum = UserStarsAttribute.GetStarNumsBySubType(GameData.userStarsList,buffAttr.rsList[i].mainType,buffAttr.rsList[i].subType);
						if(hasNum >= buffAttr.rsList[i].requireNum)
						{
							runeStoneList[i].numberLabel.color = Color.white;
						}
						else
						{
							runeStoneList[i].numberLabel.color = Color.red;
							isEnough = false;
						}
					}
					else
					{
						runeStoneList[i].gameObject.SetActive(false);
					} 
				}
				
			}
			// The grid is repositioned after slots are toggled so the visible stones close up.
			needStarGrid.Reposition();
		}
		else
		{
			availableLearnTattooSprite.gameObject.SetActive(false);
			nameLabel.text = string.Empty;
			detailLabel.text = string.Empty;
			for(int i = 0; i < runeStoneList.Length;i++)
			{
				runeStoneList[i].gameObject.SetActive(false);
			}
			upgradeBtn.SetActive(false);
		}
		upgradeBtn.GetComponent<UIButton>().isEnabled = isEnough;

		// One button is filled per learned skill, in order, and extra buttons are hidden. Skills
		// beyond the number of buttons get no button.
		for(int i=0;i<buttonList.Length;i++)
		{
			if(i < Hero.GetInstance().godLearnedSkillList.Count)
			{
				buttonList[i].gameObject.SetActive(true);
				buttonList[i].iconSprite.spriteName = Hero.GetInstance().godLearnedSkillList[i].godBuff.iconName;
				buttonList[i].Attr = Hero.GetInstance().godLearnedSkillList[i].godBuff;
			}
			else
			{
				buttonList[i].gameObject.SetActive(false);
			}
		}
		// Clearing the selection empties the learned-detail labels after every refresh.
		Select = null;
	}

	public void OnUpgradeBtnClick()
	{
		GodAttribute godAttr = GodAttribute.curGod;
		if(godAttr!=null && godAttr.GetUnLockLevel()<godAttr.buffList.Count)
		{
			GodBuffAttribute buffAttr = GodAttribute.curGod.buffList[GodAttribute.curGod.GetUnLockLevel()];
			// On success the god attribute is added to the hero, then each required stone amount
			// is spent. RefreshView then moves on to the next locked buff.
			if(buffAttr.CheckIsCanUpgrade())
			{
				Hero.GetInstance().AddGodAttr(godAttr,true);
				if(buffAttr.rsList != null)
				{
					for(int i=0;i<buffAttr.rsList.Count;i++)
					{
						RuneStoneManager.CostStarBySubType(buffAttr.rsList[i].mainType,buffAttr.rsList[i].subType,buffAttr.rsList[i].requireNum);
					}					
				}
				RefreshView();
			}
			else
			{
				// When the upgrade check fails, a toast and the wrong sound are played instead.
				CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_rune_stone"), 3);
				Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
			}
		}
	}
	
	public void OnExitBtnClick()
	{
		BackpackInit.Instance.Close(true);
	}
}
