using UnityEngine;

public class RuneStoneInGeniusPanel : MonoBehaviour {

    public SceneStarType type;

    public SceneStarSubType subType;

    public UISprite bgSprite;

    public UISprite runeSprite;

    public UILabel numberLabel;

    public void Init()
    {
        bgSprite.spriteName = RuneStoneMono.GetRuneStoneBgName(type);
        runeSprite.spriteName = RuneStoneMono.GetRuneName(type, subType);
    }

    /// <summary>
    /// Calls Init first so the sprites match type and subType; "3" shows as "X 3".
    /// </summary>
    public void RefreshNumber(string num)
    {
        Init();
        numberLabel.text = "X " + num;
    }

    /// <summary>
    /// Shows how many stars of its type and subType the player has left.
    /// </summary>
    public void RefreshNumberByAttr()
    {
        RefreshNumber(UserStarsAttribute.GetStarNumsBySubType(GameData.userStarsList, type, subType).ToString());
    }
}
