/*
 * Handles the genius panel's close, back, learn and reset buttons. Learning spends the rune stars
 * listed by the node set through geniusButton, records the genius and refreshes the tree. Reset
 * refunds every learned genius and clears both the saved genius list and the hero's.
 */
using UnityEngine;
using System.Collections.Generic;

public class GeniusPanelButtons : CommonClickButton
{
    public GeniusButton geniusButton;

    public GeniusPanelInit geniusPanel;

    protected static GeniusPanelButtons instance = null;

    public static GeniusPanelButtons GetInstance()
    {
        return instance;
    }

    protected override void Start()
    {
        base.Start();
        // The first instance to start becomes the one GetInstance returns; OnCloseButtonClick
        // clears it.
        if (instance == null)
        {
            instance = this;
        }
    }

    public void OnCloseButtonClick()
    {
        NGUITools.Destroy(geniusPanel.gameObject);
        HeadUI.ResetUIState();
        if (instance != null)
        {
            instance = null;
        }
        if (geniusPanel.isInMainScene)
        {
            geniusPanel.mainScene.heroSelectPanel.gameObject.SetActive(true);
        }
    }

    public void OnBackButtonClick()
    {
        Genius4Button.DismissPanels();
    }

    public void DecStarByType(SceneStarType mainType, SceneStarSubType subType, int cost)
    {
        // Subtracts cost from the user's matching star record and saves the new count as the
        // "star_nums" string. Nothing happens when no record matches.
        UserStarsAttribute starAttr = UserStarsAttribute.GetStarAttrByType(GameData.userStarsList, mainType, subType);

        if (starAttr != null)
        {
            starAttr.starNums -= cost;
            starAttr.updateInstanceMy(
                    new List<CoupleItem>{new CoupleItem("star_nums", starAttr.starNums + string.Empty)},
                    null
                );
        }
    }

    public void OnLearnedBtnClick()
    {
        Hero hero = Hero.GetInstance();

        // The cost is checked again at click time, with the same rule as GeniusButton.RefreshText.
        bool enough = true;
        for (int i = 0; i < geniusButton.attr.requireStarList.Count; i++)
        {
            if (geniusButton.attr.requireStarList[i].starNums - geniusButton.attr.requireStarNumList[i] < 0)
            {
                enough = false;
                break;
            }
        }
        
        if (enough)
        {
            AudioManager.GetInstance().PlaySucceedGeniusAdd();
            for (int i = 0; i < geniusButton.attr.requireStarList.Count; i++)
            {
                geniusButton.attr.requireStarList[i].starNums -= geniusButton.attr.requireStarNumList[i];
                geniusButton.attr.requireStarList[i].UpdateData();
            }

            GeniusDatabase.LearnGenius(geniusButton.attr);
            GeniusDatabase.UpdateProperty();

            if (hero != null)
            {
                // The hero gets a deep copy, so its list does not share the record held in
                // GameData.geniusDictionary.
                hero.geniusList.Add(geniusButton.attr.DeepClone() as GeniusAttribute);
                hero.RefreshGeniusInfo();
            }

            geniusButton.RefreshGeniusPanel();
            // This component sits on the learn button itself, so the button is hidden once the
            // genius is learned.
            gameObject.SetActive(false);

            geniusPanel.ClearRequireRuneDisplay();

        }
        else
        {
            AudioManager.GetInstance().PlayWrong();
        }

        // Runs on success and failure alike.
        geniusPanel.RefreshLeftStar();

    }

    public void OnResetBtnClick()
    {
        foreach (GeniusAttribute attr in GameData.geniusDictionary.Values)
        {
            if (!attr.isLearned)
            {
                continue;
            }

            for (int i = 0; i < attr.requireStarList.Count; i ++)
            {
                // Gives back the cost of each learned genius by adding each required count to its
                // star record.
                attr.requireStarList[i].starNums += attr.requireStarNumList[i];
                attr.requireStarList[i].UpdateData();
            }
        }

        Hero hero = Hero.GetInstance();
        if (hero != null)
        {
            hero.geniusList.Clear();
            hero.RefreshGeniusInfo();
        }
        GeniusDatabase.ClearOwnedGeniusList();
        GeniusDatabase.UpdateProperty();
        
        geniusPanel.RefreshLeftStar();
        geniusPanel.RefreshText();
        geniusPanel.ResetButtons();
    }
}
