/*
 * Owns the genius panel's shared widgets: the current name and detail labels, the learn button,
 * the cost icons and the left-hand star counts. GeniusButton and GeniusPanelButtons call its
 * refresh methods after clicks, learning or a reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class GeniusPanelInit : ObjectBase {
	
    public MainScene mainScene;

    public UILabel currentNameLabel;

    public UILabel currentDetailLabel;

    public UIImageButton currentLearnBtn;

    public UISprite bgMaskSprite;

    public Transform buttonPanel;
    
    public Transform linePanel;

    public GameObject resetButtonObj;

    public bool isInMainScene = false;

    public List<RuneStoneInGeniusPanel> needRuneStoneList = new List<RuneStoneInGeniusPanel>();

    public List<RuneStoneInGeniusPanel> leftRuneStone = new List<RuneStoneInGeniusPanel>();

    public void SetIsInMainScene(bool value)
    {
        // Inside the main scene, the background mask is transparent and the reset button is shown;
        // elsewhere, the mask is opaque and reset is hidden.
        isInMainScene = value;
        if (value)
        {
            bgMaskSprite.alpha = 0;
            resetButtonObj.SetActive(true);
        }
        else
        {
            bgMaskSprite.alpha = 1;
            resetButtonObj.SetActive(false);
        }
    }

    void Start()
    {
        // Reset is shown only when a main scene is assigned.
        resetButtonObj.SetActive(mainScene != null);

        RefreshText();
        RefreshLeftStar();
    }

    /// <summary>
    /// 刷新左侧已经点亮的英雄情报
    /// </summary>
    public void RefreshLeftStar()
    {
        for (int i = 0; i < leftRuneStone.Count; i++)
        {
            leftRuneStone[i].RefreshNumberByAttr();
        }
    }

    public void RefreshText()
    {
        currentNameLabel.text = string.Empty;
        currentDetailLabel.text = string.Empty;

        currentLearnBtn.gameObject.SetActive(false);

        ClearRequireRuneDisplay();
    }
    
    public void ClearRequireRuneDisplay()
    {
        for (int i = 0; i < needRuneStoneList.Count; i ++)
        {
            needRuneStoneList[i].gameObject.SetActive(false);
        }
    }

    public void ResetButtons()
    {
        // Hides every connecting line first. The Start calls below turn back on only the lines of
        // learned geniuses that have a prerequisite; the shared selection sprite is then hidden.
        foreach (Transform line in linePanel.transform)
        {
            line.gameObject.SetActive(false);
        }

        foreach (Transform button in buttonPanel.transform)
        {
            GeniusButton geniusButton = button.GetComponent<GeniusButton>();

            if (geniusButton != null)
            {
                geniusButton.Start();

                geniusButton.selectSprite.gameObject.SetActive(false);
            }
        }
    }
}
