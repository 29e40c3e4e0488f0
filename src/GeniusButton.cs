/*
 * One node of the genius tree. Start swaps the node's attribute for the shared record in
 * GameData.geniusDictionary, locks the node unless its prerequisite is learned, and shows its
 * connecting line once it is learned. A click fills the panel's name, detail, rune cost and learn
 * button. When the cost can be paid, the click also hands this node to the learn button's
 * GeniusPanelButtons.
 */
using UnityEngine;

public class GeniusButton : ObjectBase
{
    public GeniusPanelInit geniusPanel;

    /// <summary>
    /// A closed node skips the lock check and shows only an unavailable message when clicked.
    /// </summary>
    public bool isClosed;

    public GeniusAttribute attr = new GeniusAttribute();
    
    public UISprite selectSprite;

    public AudioClip clickAudio;

    public UISprite maskSprite;

    /// <summary>
    /// The field starts true, and the setter reacts only to changes, so the mask is left as it is
    /// until Locked is first set to false.
    /// </summary>
    private bool locked = true;
    //技能的图片
    public UISprite skillSprite;

    public UISprite learnedSprite;

    public GameObject detailPanel;

    public GameObject linePanel;

    public void Start()
    {
        // A sub type of 0 marks a node with no data; such a node is left untouched.
        if (attr.subType == 0)
        {
            return;
        }

        // After this line, attr is the dictionary's shared instance, so learn state set elsewhere
        // shows up on the next Start.
        GeniusAttribute attribute = GameData.geniusDictionary [attr.subType] as GeniusAttribute;
        attr = attribute as GeniusAttribute;

        if (!isClosed)
        {
            JudgeRequired();
        }

        if (attr.preSubType != 0)
        {
            string suffix = string.Empty;
            if (attr.type == GeniusType.eAdventure)
            {
                suffix = "adventure";
            }
            else if (attr.type == GeniusType.eMagic)
            {
                suffix = "magic";
            }
            else if (attr.type == GeniusType.eAttack)
            {
                suffix = "attack";
            }
            else if (attr.type == GeniusType.eSurvival)
            {
                suffix = "survive";
            }
            // The line child is named from the type and the level; for example, an attack genius
            // at level 2 looks up "attack_2".
            suffix = suffix + "_" + attr.level;
            Transform line = linePanel.transform.FindChild(suffix);
            line.gameObject.SetActive(attr.isLearned);
        }
    }

    public void RefreshGeniusPanel()
    {
        foreach (Transform button in transform.parent)
        {
            // Re-runs Start on every sibling so that lock, learned and line state follow a newly
            // learned genius. Each sibling needs a GeniusButton.
            button.GetComponent<GeniusButton>().Start();
        }
    }

    void OnClick()
    {
        RefreshText();

        if (clickAudio != null)
        {
            AudioManager.GetInstance().PlaySoundFx(clickAudio, 1f, false);
        }
        else
        {
            AudioManager.GetInstance().PlayButtonChoose();
        }

        selectSprite.gameObject.SetActive(true);
        // One selection sprite is shared by all nodes. It is reparented to the clicked node, then
        // centred and reset to unit scale.
        selectSprite.transform.parent = this.transform;
        selectSprite.transform.localPosition = Vector3.zero;
        selectSprite.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    void RefreshText()
    {
        UILabel nameLabel = geniusPanel.currentNameLabel;

        UILabel detailLabel = geniusPanel.currentDetailLabel;

        UIImageButton learnButton = geniusPanel.currentLearnBtn;

        if (isClosed)
        {
            nameLabel.text = string.Empty;
            detailLabel.text = Localization.Localize("gp_unavailable");
            learnButton.gameObject.SetActive(false);
            geniusPanel.ClearRequireRuneDisplay();
        }
        else
        {
            nameLabel.text = attr.geniusName;
            // The detail text always uses level 1.
            detailLabel.text = attr.DetailForLevel(1);
            if (!attr.isLearned)
            {
                float posX = -6f; 
                float deltaX = 0f;
                
                // Centres the cost icons at posX + deltaX * i: one icon sits at -6; two at -30 and
                // 18; three at -40, -6 and 28.
                if (attr.requireStarList.Count == 2)
                {
                    posX = -30f;
                    deltaX = 48f;
                }
                else if (attr.requireStarList.Count == 3)
                {
                    posX = -40f;
                    deltaX = 34f;
                }


                for (int i = 0; i < geniusPanel.needRuneStoneList.Count; i++)
                {
                    RuneStoneInGeniusPanel star = geniusPanel.needRuneStoneList[i];

                    // Icons beyond this genius's cost are hidden. requireStarList and
                    // requireStarNumList are read by the same index.
                    if (i >= attr.requireStarList.Count)
                    {
                        star.gameObject.SetActive(false);
                    }
                    else
                    {
                        star.gameObject.SetActive(true);
                        star.gameObject.transform.localPosition = new Vector3(posX + deltaX * i, 1, 0);
                        star.type = attr.requireStarList [i].mainType;
                        star.subType = attr.requireStarList [i].subType;
                        star.Init();
                        star.RefreshNumber("X " + attr.requireStarNumList [i]);
                    }
                }
            }

            if (attr.isLearned)
            {
                learnButton.gameObject.SetActive(false);
                geniusPanel.ClearRequireRuneDisplay();
            }
            else
            {
                if (Locked)
                {
                    learnButton.gameObject.SetActive(true);
                    learnButton.isEnabled = false;
                }
                else
                {
                    learnButton.gameObject.SetActive(true);
                    bool enough = true;
                    for (int i = 0; i < attr.requireStarList.Count; i++)
                    {
                        // Any star type whose owned count is below the required count blocks
                        // learning, for example owning 2 of 3 needed.
                        if (attr.requireStarList[i].starNums - attr.requireStarNumList[i] < 0)
                        {
                            enough = false;
                            break;
                        }
                    }

                    if (enough)
                    {
                        learnButton.isEnabled = true;

                        GeniusPanelButtons buttons = learnButton.gameObject.GetComponent<GeniusPanelButtons>();
                        // Points the learn button at this node, which OnLearnedBtnClick then
                        // learns.
                        buttons.geniusButton = this;
                    }
                    else
                    {
                        learnButton.isEnabled = false;
                    }
                }
            }
        }
    }

    public static void ClearText()
    {
    }

    public bool Locked
    {
        get{ return locked; }
        set
        {
            if (locked != value)
            {
                locked = value;

                if (locked)
                {
                    maskSprite.gameObject.SetActive(true);
                }
                else
                {
                    maskSprite.gameObject.SetActive(false);
                }
            }
        }
    }

    void JudgeRequired()
    {        
        if (attr.preSubType != 0)
        {
            GeniusAttribute attrOfPre = GameData.geniusDictionary[attr.preSubType] as GeniusAttribute;            
            // The node is locked exactly while the prerequisite, looked up by preSubType, is not
            // learned.
            Locked = !attrOfPre.isLearned;
        }
        else
        {
            Locked = false;
        }
        learnedSprite.gameObject.SetActive(attr.isLearned);
    }
}
