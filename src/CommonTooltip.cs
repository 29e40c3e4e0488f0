/*
 * Acts as one persistent hub for the game's tooltip and popup panels. Most Show methods copy their
 * arguments into public fields of the matching panel component and then call its Show(), or call
 * UnShow() when asked to hide. The panel classes read those fields in their Begin overrides, so
 * the fields are written before Show is called. A black mask fades in and out around the panels,
 * and it is hidden only once CommonTooltipPanelBase.list is empty. The static Instance property
 * loads the prefab on first use, and Awake keeps a single copy alive across scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 
using System;

/// <summary>
/// The public panel fields are expected to be wired on the common_tooltip prefab, because the
/// methods below use them directly.
/// </summary>
public class CommonTooltip : MonoBehaviour 
{
	public CommonTooltipBattleItem battleItem; 
	public CommonTooltipEquipDetail equipDetail;
	public CommonTooltipHint hint;
	public CommonTooltipPausePanel pausePanel;
    public CommonTooltipProp propPanel;
    public CommonTooltipSkill skillPanel;
    public CommonToolTipToast toast;
    public CommonTooltipTombStone tombStoneTip;
    public CommonTooltipTreasureBox treasureBox;
    public CommonTooltipGodBox selectBox;
    public CommonTooltipMonster monsterTip;
    public PointModifyInit pointModify;
    public CommonTooltipXbowDirection xBowDirection;
    public CommonTooltipLoading loading;
    public CommonTooltipInstalRuneStone instalRuneStone;
    public CommonTooltipBackItemDetail backpackItemDetail;
    public CommonTooltipPoem poemPanel;
    public CommonTooltipSetting settingPanel;
    public CommonTooltipHeroStatus heroStatusPanel;
    /// <summary>
    /// ClearAll does not switch this panel off, and the lazy Instance getter switches it on after
    /// loading the prefab.
    /// </summary>
    public UIPanel cursorPanel;
    public CommonTooltipDungeonReward dungeonRewardPanel;
    public CommonTooltipDangerous dangerousPanel;
    
	public Camera uiCamera;
    /// <summary>
    /// The full-screen black mask. ShowMask plays it forward to fade in and in reverse to fade out,
    /// and its duration sets how long DisappearMask waits before deactivating it.
    /// </summary>
    public UITweener blackMaskTween;

    public GameOverUI gameOver;

    /// <summary>
    /// As in the other Show methods, the fields are written before Show() so Begin sees them.
    /// Hiding leaves the old field values in place.
    /// </summary>
    public void ShowSkillTip(bool show, string skillName, string skillDetail, string iconName, bool isNew = false) 
	{		
		if(show) 
		{
			skillPanel.mSkillName = skillName;
			skillPanel.mDetail = skillDetail;
			skillPanel.mIconName = iconName;
			skillPanel.mIsNew = isNew;
			skillPanel.Show();
		} 
		else 
		{
			skillPanel.UnShow();
		}
	}

    public void ShowMonsterTip(bool show, Monster monster, bool isNew)
    {
        if (show)
        {
            // A null monster is ignored only when showing: the call returns without touching the
            // panel, so whatever tip was open stays as it was.
            if (monster == null)
            {
                return;
            }

            monsterTip.mMonsterAttr = monster;
            monsterTip.mIsNew = isNew;
            monsterTip.Show();
        }
        else
        {
            monsterTip.UnShow();
        }
    }

	/// <summary>
	/// Either atlas and icon pair may be null or empty, and CommonTooltipBattleItem.Begin then
	/// hides the matching sprite.
	/// </summary>
	public void ShowBattleItem(bool show, string name, string detail, UIAtlas firstAtlas, string firstIconName, 
		UIAtlas secondAtlas, string secondIconName, bool isNew) 
	{
		if(show) 
		{
			battleItem.mName = name;            
            battleItem.mDetail = detail;
			battleItem.mFirstAtlas = firstAtlas;
			battleItem.mFirstSpriteName = firstIconName;
			battleItem.mSecondAtlas = secondAtlas;
			battleItem.mSecondSpriteName = secondIconName;
			battleItem.mIsNew = isNew;
			battleItem.Show();
		} 
		else 
		{
			battleItem.UnShow();
		}
	}

    public void ShowPropTip(bool show, PropAttribute attr, int index, int useCount)
    {
        if (show)
        {
            // A null attribute is ignored in the same way as a null monster in ShowMonsterTip.
            if (attr == null)
            {
                return;
            }
            propPanel.attr = attr;
            propPanel.mIndex = index;
            propPanel.propUseCount = useCount;
            propPanel.Show();
        }
        else
        {
            propPanel.UnShow();
        }            
    }

	public void ShowTreasureBox(bool show, TreasureBoxMainGame treasureBoxScript)
	{
		if(show) 
		{
			// The script reference stays set after hiding. The treasure box buttons in
			// CommonTooltipButtons call onTreasureBoxBtnClick on it by reflection before they hide
			// the panel.
			this.treasureBox.mTreasureBoxScript = treasureBoxScript;
			this.treasureBox.Show();
		}
		else 
		{
			this.treasureBox.UnShow();
		}
	}

	public void ShowMagicBottle()
	{
	}

    public void ShowEquipDetail(bool show, EquipAttribute equipAttr, int displayPrice)
    {
        if(show) 
		{
			// This guard keeps CommonTooltipEquipDetail.Begin from dereferencing a null equipAttr.
			// displayPrice is shown as given rather than read from the attribute.
			if(equipAttr == null)
			{
				return;
			}
            this.equipDetail.displayPrice = displayPrice;
			this.equipDetail.equipAttr = equipAttr;
			this.equipDetail.Show();
		} 
		else 
		{
			this.equipDetail.UnShow();
		}        
    }
    
	/// <summary>
	/// The hint OK and cancel buttons call OnHintButtonClick(0) or (1) on target by reflection.
	/// UnShow leaves target set, so those handlers can still read it after hiding.
	/// </summary>
	public void ShowHintTip(bool show, string name, string detail, string confirmBtn, string cancelBtn, UnityEngine.Object target) 
	{
		if(show) {
			this.hint.mName = name;
			this.hint.mDetail = detail;
			this.hint.mConfirmText = confirmBtn;
			this.hint.mCancelText = cancelBtn;
			this.hint.target = target;
			this.hint.Show();
		} else {
			this.hint.UnShow();
		}
	}

	public void ShowPauseMenu(bool show) 
	{
		if(show) 
		{
			this.pausePanel.Show();
		} 
		else
        {
			this.pausePanel.UnShow();
		}
	}	

	public void ShowTempleTip(TempleAttribute attr)
	{
	}

	public void ShowNewSkill(HeroSkillAttribute attr)
	{
	}

    public void ShowPointModify(bool show)
    {
        if (show)
        {
            this.pointModify.Show();
        }
        else
        {
            this.pointModify.UnShow();
        }
    }
    
    public void ShowGodBox(bool show, UIAtlas atlas, string iconName, string detail, int costMoney, UnityEngine.Object target)
	{
		if(show) {
			selectBox.mAtlas = atlas;
            selectBox.mIconName = iconName;
            selectBox.mDetail = detail;
            selectBox.costCoin = costMoney;
			selectBox.mTarget = target;
			selectBox.Show();
		} else {
			selectBox.UnShow();
		}
	}

    public void ShowHeroStatus(bool show)
    {
        if (show)
        {
            heroStatusPanel.Show();
        }
        else
        {
            heroStatusPanel.UnShow();
        }
    }

    /// <summary>
    /// withButtons is copied to showButtons on every show, so a caller that wants the buttons must
    /// pass true each time.
    /// </summary>
    public void ShowSetting(bool show, bool withButtons)
    {
        if (show)
        {
            settingPanel.showButtons = withButtons;
            settingPanel.Show();
        }
        else
        {
            settingPanel.UnShow();
        }
    }

    /// <summary>
    /// The list is stored by reference, not copied. CommonTooltipDungeonReward.Begin matches its
    /// entries against its buttons by type.
    /// </summary>
    public void ShowDungeonReward(bool show, List<BonusAttribute> list)
    {
        if (show)
        {
            dungeonRewardPanel.attributes = list;
            dungeonRewardPanel.Show();
        }
        else
        {
            dungeonRewardPanel.UnShow();
        }
    }	

    /// <summary>
    /// Hiding happens only when the mask is active and CommonTooltipPanelBase.list is empty, so
    /// with two panels open, closing one keeps the mask up.
    /// </summary>
    public void ShowMask(bool show) 
	{
	    if(show) 
        {
	        // A running fade-out must be cancelled first, or DisappearMask would deactivate the
	        // mask after it has been shown again. StopCoroutine with a string only stops
	        // coroutines started with the same string, as StartCoroutine("DisappearMask") below
	        // is.
	        bool wasFading = mMaskFading;
	        if (wasFading)
	        {
	            StopCoroutine("DisappearMask");
	            mMaskFading = false;
	        }
	        // An already active mask that is not fading is left as it is, so repeated
	        // ShowMask(true) calls do not replay the tween.
	        if (!blackMaskTween.gameObject.activeSelf || wasFading) 
            {
                blackMaskTween.gameObject.SetActive(true);
	            blackMaskTween.PlayForward();	
	        }
	    } 
        else if (blackMaskTween.gameObject.activeSelf && CommonTooltipPanelBase.list.Count == 0)
		{
            // mMaskFading marks the window between PlayReverse and the coroutine switching the
            // object off.
            blackMaskTween.PlayReverse();
            mMaskFading = true;
            StartCoroutine("DisappearMask");
		}
	}

    /// <summary>
    /// True from the start of a fade-out until DisappearMask finishes or ShowMask(true) cancels it.
    /// </summary>
    private bool mMaskFading = false;

    /// <summary>
    /// Waits one tween duration so the reverse play can finish before the object is switched off.
    /// </summary>
    IEnumerator DisappearMask() 
    {
        // If ShowMask(true) runs during this wait, it stops this coroutine and fades the mask
        // back in.
        yield return new WaitForSeconds(blackMaskTween.duration);    
        blackMaskTween.gameObject.SetActive(false);
        mMaskFading = false;
    }

    /// <summary>
    /// Clear all panel bases
    /// </summary>
    public void ClearPanelBases()
    {
        // Panels are deactivated directly rather than through UnShow, so the mask disappears
        // without a fade. loading and cursorPanel are not touched, and the toast is handled by
        // ClearToast.
        this.blackMaskTween.gameObject.SetActive(false);
        this.gameOver.gameObject.SetActive(false);
        this.battleItem.gameObject.SetActive(false);
        this.equipDetail.gameObject.SetActive(false);
        this.hint.gameObject.SetActive(false);
        this.pausePanel.gameObject.SetActive(false);
        this.propPanel.gameObject.SetActive(false);
        this.skillPanel.gameObject.SetActive(false);
        this.tombStoneTip.gameObject.SetActive(false);
        this.treasureBox.gameObject.SetActive(false);
        this.selectBox.gameObject.SetActive(false);
        this.monsterTip.gameObject.SetActive(false);
        this.pointModify.gameObject.SetActive(false);
        this.xBowDirection.gameObject.SetActive(false);
        this.instalRuneStone.gameObject.SetActive(false);
        this.backpackItemDetail.gameObject.SetActive(false);
        this.poemPanel.gameObject.SetActive(false);
        this.heroStatusPanel.gameObject.SetActive(false);
        this.settingPanel.gameObject.SetActive(false);
        this.dungeonRewardPanel.gameObject.SetActive(false);
        this.dangerousPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clear toast
    /// </summary>
    public void ClearToast()
    {
        this.toast.gameObject.SetActive(false);
    }

    /// <summary>
    ///Clear all
    /// </summary>
    public void ClearAll()
    {
        this.ClearToast(); 
        this.ClearPanelBases();
    }

    /// <summary>
    /// Set by Awake of the first copy or by the Instance getter, and cleared by OnDestroy of that
    /// same copy.
    /// </summary>
    private static CommonTooltip mInstance = null;
    public static CommonTooltip Instance
    {
        get
        {
            if (mInstance == null)
            {                
                // Loads the prefab from the path GameData builds for "common_tooltip". If the load
                // yields nothing, no object is created and the getter returns null.
                GameObject temp = Resources.Load(GameData.GetRootLocation("common_tooltip"), typeof(GameObject)) as GameObject;
                if (temp)
                {
                    // If the prefab is active, Instantiate runs Awake on the copy, which registers
                    // it and calls ClearAll. The getter then assigns the same component, clears
                    // again, resets loading and turns the cursor panel on.
                    GameObject obj = GameObject.Instantiate(temp) as GameObject;
                    mInstance = obj.GetComponent<CommonTooltip>();                    
                    GameObject.DontDestroyOnLoad(obj);

                    mInstance.ClearAll();
                    mInstance.loading.Clear();
                    mInstance.cursorPanel.gameObject.SetActive(true);
                }
            }

            return mInstance;
        }
    }

    void Awake()
    {
        // The first copy registers itself and survives scene loads. Any later copy destroys its
        // own game object, so one hub remains.
        if (mInstance == null)
        {
            mInstance = this;
            GameObject.DontDestroyOnLoad(this.gameObject);
            this.ClearAll();
        }
        else
        {
            GameObject.Destroy(this.gameObject);
        }
    }

    void OnDestroy() 
    {
        // Only the live instance clears the static field, so the next Instance access may load a
        // fresh prefab; a duplicate removed in Awake leaves it alone.
        if (mInstance == this)
        {
            mInstance = null;
        }
    }
    
    /// <summary>
    /// Only the first entry of CommonTooltipPanelBase.list receives the click. Panels such as
    /// CommonTooltipBattleItem override OnBgMaskClick to ignore it.
    /// </summary>
    public void OnBlackMaskClick()
	{
        if (CommonTooltipPanelBase.list.Count > 0)
        {
            CommonTooltipPanelBase.list[0].OnBgMaskClick();
        }
	}	
	
	/// <summary>
	/// Places a tip next to the mouse inside a 512 by 384 area centred on the local origin, with x
	/// from -256 to 256 and y from -192 to 192. The transform is first moved to the mouse's world
	/// point through uiCamera. Its local position is then shifted by half the tip size toward the
	/// alignment side, and the other axis is clamped to the area. w and h are added as a fixed
	/// extra offset.
	/// </summary>
	void AdjustTipPosition(Transform objTransform, float bgWidth, float bgHeight, ToolTipAlignType align, float w, float h)
	{
        float tipWidth = bgWidth;
        float tipHeight = bgHeight;
                
        Vector3 pos = Input.mousePosition;
        objTransform.position = mInstance.uiCamera.ScreenToWorldPoint(pos);

        Vector3 localPosition = objTransform.localPosition;

        float extendedWidth = 512;

        float extendedHeight = 384;

        float xRight = extendedWidth / 2;
        float xLeft = -extendedWidth / 2;
        float yUp = extendedHeight / 2;
        float yDown = -extendedHeight / 2;
        
		float adjustX =0.0f;
		float adjustY = 0.0f;
		switch(align) 
		{
		case ToolTipAlignType.eCenter:
            // The tip goes right by half its width unless the full width from the pointer passes
            // the right edge. At x = 200 with width 100, 300 > 256, so adjustX = -50.
            if (localPosition.x + tipWidth > xRight)
	        {
				adjustX = - tipWidth / 2;
			} 
			else 
			{
				adjustX = tipWidth / 2;
			}
            // result is declared in this case section, but switch sections share one scope, so the
            // later cases reuse it after assigning it. Example: y = 150 and height 100 give 150 +
            // 50 - 192 = 8, so adjustY = -8 and the top edge lands on 192.
            float result = localPosition.y + tipHeight / 2 - yUp;
            if (result > 0)
            {
				adjustY = - result;
			}else
            {
                // The bottom is checked only when the top fits. Example: y = -170 and height 60
                // give -170 - 30 + 192 = -8, so adjustY = 8.
                result = localPosition.y - tipHeight / 2 - yDown;
                if (result < 0)
                {
					adjustY = - result;
				}
            }
			break;
		// Left and right fix the horizontal offset and clamp only vertically. Top and bottom do
		// the reverse.
		case ToolTipAlignType.eLeft:
			adjustX = - tipWidth / 2;
            result = localPosition.y + tipHeight / 2 - yUp;
            if (result > 0)
            {

				adjustY = - result;
			}
			else
            {
                result = localPosition.y - tipHeight / 2 - yDown;
                if (result < 0)
                {
					adjustY = - result;
				}
            }
			break;
		case ToolTipAlignType.eRight:
			adjustX = tipWidth / 2;
            result = localPosition.y + tipHeight / 2 - yUp;
            if (result > 0)
            {
				adjustY = - result;
			}
			else
            {
                result = localPosition.y - tipHeight / 2 - yDown;
                if (result < 0)
                {
					adjustY = - result;
				}
            }
			break;
		case ToolTipAlignType.eTop:
			adjustY = tipHeight / 2;
            // The horizontal clamp mirrors the vertical one. Example: x = 230 and width 80 give
            // 230 + 40 - 256 = 14, so adjustX = -14.
            result = localPosition.x + tipWidth / 2 - xRight;
            if (result > 0)
            {
				adjustX = - result;
			}
			else
            {
                result = localPosition.x - tipWidth / 2 - xLeft;
                if (result < 0)
                {
					adjustX = - result;
				}
            }
			break;
		case ToolTipAlignType.eBottom:
			adjustY = - tipHeight / 2;
            result = localPosition.x + tipWidth / 2 - xRight;
            if (result > 0)
            {
				adjustX = - result;
			}
			else
            {
                result = localPosition.x - tipWidth / 2 - xLeft;
                if (result < 0)
                {
					adjustX = - result;
				}
            }
			break;
		default:
			break;
		}
        
		// The offsets are added to the local position already set from the mouse.
		objTransform.localPosition += new Vector3(adjustX + w, adjustY + h, 0);		
	}
	
    /// <summary>
    /// When hasPrice is false, the panel hides its price sprite and label whatever price is.
    /// </summary>
    public void ShowBackpackItemDetail(bool show, UIAtlas atlas, string iconName, string name, string detail, bool hasPrice, int price)
    {
        if (show)
        {
            backpackItemDetail.mAtlas = atlas;
            backpackItemDetail.mIconName = iconName;
            backpackItemDetail.mName = name;
            backpackItemDetail.mDetail = detail;
            backpackItemDetail.mHasPrice = hasPrice;
            backpackItemDetail.mPrice = price;
            backpackItemDetail.Show();
        }
        else
        {
            backpackItemDetail.UnShow();
        }
    }

    /// <summary>
    /// Toggles the object directly instead of going through Show or UnShow, and only when the state
    /// differs, so repeated calls with the same value do nothing.
    /// </summary>
    public void ShowDangerous(bool show)
    {
        if (dangerousPanel.gameObject.activeSelf != show)
        {
            dangerousPanel.gameObject.SetActive(show);
        }
    }
    
    /// <summary>
    /// Show toast for 3 seconds.
    /// </summary>
    /// <param name="str"></param>
    public void ShowToast(string str, float delay = 3f)
    {
        // delay is passed on as given, and 3 is only the default.
        toast.Show(str, delay);
    }

    public void ShowLoading(string levelName, bool closeWallAnimate, bool openWallAnimate)
    {
        loading.Show(levelName, closeWallAnimate, openWallAnimate);
    }
    
    public void ShowInstalRuneStone(bool show, string name, string detail, UnityEngine.Object target)
    {
        if (show)
        {
            instalRuneStone.mName = name;
            instalRuneStone.mDetail = detail;
            instalRuneStone.mTarget = target; 
            instalRuneStone.Show();
        }
        else
        {
            instalRuneStone.UnShow();
        }
    }

    /// <summary>
    /// The static CommonTooltipPanelBase.Clear runs before the game over panel is shown and again
    /// after it is hidden. isGameOver is set before Show, like the other panel fields.
    /// </summary>
    public void ShowGameOver(bool isShow, bool isGameOver = false)
    {
        if (isShow)
        {
            CommonTooltipPanelBase.Clear();
            this.gameOver.isGameOver = isGameOver;
            this.gameOver.Show();
        }
        else
        {
            this.gameOver.UnShow();
            CommonTooltipPanelBase.Clear();
        }
    }

    public void ShowPoem(bool show)
    {
        if (show)
        {
            poemPanel.Show();
        }
        else
        {
            poemPanel.UnShow();
        }
    }

    public void ShowTurnPropView(PropUI prop)
    {
    }

    public void ShowTombStoneTip(bool show, int hp, int mp, EquipAttribute equip1, EquipAttribute equip2)
    {
        if (show)
        {
            this.tombStoneTip.mHp = hp;
            this.tombStoneTip.mMp = mp;
            this.tombStoneTip.mEquipAttr1 = equip1;
            this.tombStoneTip.mEquipAttr2 = equip2;
            this.tombStoneTip.Show();
        }
        else
        {
            this.tombStoneTip.UnShow();
        }
    }

    public void ShowXbowDirection(bool show, BallistaAuxiliary xBow)
    {
        if (show)
        {
            xBowDirection.xBow = xBow;
            xBowDirection.Show();
        }
        else
        {
            xBowDirection.UnShow();
        }
    }
}
