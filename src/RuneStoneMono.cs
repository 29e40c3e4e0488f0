/*
 * Grid object for a rune stone or fragment. With isInScene set it is a pickup on the map: Start
 * shows its shadow, light particles and a light ring and picks sprites from its type and subtype.
 * A left click on that pickup gives the player one star of that kind and destroys the object.
 * Otherwise it shows a fixed sprite per type without shadow or light. The static helpers map a
 * type and subtype to sprite names and particle colors, and the backpack and panel rune classes
 * use them too.
 */
using UnityEngine;

public class RuneStoneMono : GridBase
{
    /// <summary>
    /// Particle start colors, one per metal type; GetStarColor returns the same values.
    /// </summary>
    public static Color copperStarColor = new Color(124f / 255f, 56f / 255f, 0f / 255f, 189f / 255f);

    public static Color silverStarColor = new Color(107f / 255f, 141f / 255f, 147f / 255f, 190f / 255f);

    public static Color goldStarColor = new Color(255f/255f, 179f/255, 0, 157f / 255f);

    /// <summary>
    /// Row and column are joined with no separator: row 3, column 7 gives runestone_37.
    /// </summary>
    public static string GetRuneStoneObjName(int row, int col)
    {
        return "runestone_" + row.ToString() + col.ToString();
    }

    public SceneStarType type;

    public SceneStarSubType subType;

    /// <summary>
    /// Pickup on the map when true, display-only otherwise; read in Start and OnLeftClick.
    /// </summary>
    public bool isInScene = false;

    public UISprite bgSprite;

    public UISprite shadowSprite;

    public UISprite runeSprite;

    public ParticleSystem lightFx;

    public PositionFxBase animationFx;

    /// <summary>
    /// Light ring spawned in Start for scene pickups; stays null for display-only stones.
    /// </summary>
    private GameObject startLightFx;

    void Start()
    {
        // Shadow and light particles appear only for scene pickups, and the fragment case hides
        // the light again.
        shadowSprite.gameObject.SetActive(isInScene);
        lightFx.gameObject.SetActive(isInScene);
        
        switch (type)
        {
            case SceneStarType.eCopper:
                lightFx.startColor = copperStarColor;
                // Display-only stones use fixed sprite names instead of the type and subtype
                // lookup.
                if (!isInScene)
                {
                    runeSprite.spriteName = "sign_copper_5";
                    bgSprite.spriteName = "stone03";
                }
                else
                {
                    runeSprite.spriteName = GetRuneName(type, subType);
                    bgSprite.spriteName = GetRuneStoneBgName(type);
                }
                break;
            case SceneStarType.eSilver:
                lightFx.startColor = silverStarColor;
                if (!isInScene)
                {
                    runeSprite.spriteName = "sign_silver_5";
                    bgSprite.spriteName = "stone02";
                }
                else
                {
                    runeSprite.spriteName = GetRuneName(type, subType);
                    bgSprite.spriteName = GetRuneStoneBgName(type);
                }
                break;
            case SceneStarType.eGold:
                lightFx.startColor = goldStarColor;
                if (!isInScene)
                {
                    runeSprite.spriteName = "sign_gold_5";
                    bgSprite.spriteName = "stone01";
                }
                else
                {
                    runeSprite.spriteName = GetRuneName(type, subType);
                    bgSprite.spriteName = GetRuneStoneBgName(type);
                }
                break;
            // Fragments have no stone background or light; in the scene their shadow moves to the
            // fixed offset (1, -8).
            case SceneStarType.eFragment:
                lightFx.gameObject.SetActive(false);
                bgSprite.gameObject.SetActive(false);
                if (!isInScene)
                {
                    runeSprite.spriteName = "sign_piece_3";
                }
                else
                {
                    runeSprite.spriteName = GetRuneName(type, subType);
                    shadowSprite.gameObject.transform.localPosition = new Vector3(1, -8, 0);
                }
                break;
        }
        if (isInScene)
        {
            startLightFx = SkillFxManager.XiaoGuangQuan(base.gameObject.transform.localPosition);
        }
    }

    public override void OnLeftClick()
    {
        // Display-only stones ignore left clicks.
        if (isInScene)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayPickUpRuneStone();
            // Adds one star of this exact type and subtype, then removes the stone and runs the
            // event check for the burning-scroll type.
            RuneStoneManager.GainStarBySubType(type, subType, 1);

            NGUITools.Destroy(base.gameObject);
            EventManager.CheckEventTriggerByType(QuestEventType.eBurningScroll);
        }
    }

    public override void OnRightClick()
    {
        // Shows an item tooltip that reuses this stone's current rune and background sprites.
        CommonTooltip.Instance.ShowBattleItem(true, Localization.Get("bt_rune_stone"),
            Localization.Get("bt_rune_stone_detail"),
            runeSprite.atlas, runeSprite.spriteName,
            bgSprite.atlas, bgSprite.spriteName, false);
    }

    /// <summary>
    /// Background sprite per metal type; fragments and any other type get an empty name.
    /// </summary>
    public static string GetRuneStoneBgName(SceneStarType type)
    {
        string spriteName = string.Empty;
        switch (type)
        { 
            case SceneStarType.eCopper:
                spriteName = "stone03";
                break;
            case SceneStarType.eSilver:
                spriteName = "stone02";
                break;
            case SceneStarType.eGold:
                spriteName = "stone01";
                break;
            case SceneStarType.eFragment:
                spriteName = string.Empty;
                break;
            
        }
        return spriteName;
    }

    /// <summary>
    /// Copper, silver and gold map each of the four subtypes to a numbered sprite; an unlisted
    /// subtype gives an empty name.
    /// </summary>
    public static string GetRuneName(SceneStarType starType, SceneStarSubType subType)
    {
        string spriteName = string.Empty;
        if (starType == SceneStarType.eCopper)
        {
            switch (subType)
            { 
                case SceneStarSubType.eTypeI:
                    spriteName = "sign_copper_1";
                    break;
                case SceneStarSubType.eTypeII:
                    spriteName = "sign_copper_2";
                    break;
                case SceneStarSubType.eTypeIII:
                    spriteName = "sign_copper_3";
                    break;
                case SceneStarSubType.eTypeIV:
                    spriteName = "sign_copper_4";
                    break;
            }
        }
        else if (starType == SceneStarType.eSilver)
        {
            switch (subType)
            {
                case SceneStarSubType.eTypeI:
                    spriteName = "sign_silver_1";
                    break;
                case SceneStarSubType.eTypeII:
                    spriteName = "sign_silver_2";
                    break;
                case SceneStarSubType.eTypeIII:
                    spriteName = "sign_silver_3";
                    break;
                case SceneStarSubType.eTypeIV:
                    spriteName = "sign_silver_4";
                    break;
            }
        }
        else if (starType == SceneStarType.eGold)
        {
            switch (subType)
            {
                case SceneStarSubType.eTypeI:
                    spriteName = "sign_gold_1";
                    break;
                case SceneStarSubType.eTypeII:
                    spriteName = "sign_gold_2";
                    break;
                case SceneStarSubType.eTypeIII:
                    spriteName = "sign_gold_3";
                    break;
                case SceneStarSubType.eTypeIV:
                    spriteName = "sign_gold_4";
                    break;
            }
        }
        else if (starType == SceneStarType.eFragment)
        {
            // Random.Range with ints excludes the upper bound, so this picks sign_piece_1 or
            // sign_piece_2, and two calls for the same fragment can differ.
            spriteName = "sign_piece_" + ( UnityEngine.Random.Range(1, 3).ToString());
        }
        return spriteName;
    }

    public static Color GetStarColor(SceneStarType type)
    {
        // Types without a listed color, such as fragments, get white.
        Color color = Color.white;
        switch (type)
        {
            case SceneStarType.eCopper:
                color = copperStarColor;
                break;
            case SceneStarType.eSilver:
                color = silverStarColor;
                break;
            case SceneStarType.eGold:
                color = goldStarColor;
                break;
        }
        return color;
    }
}
