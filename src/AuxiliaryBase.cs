/*
 * Base class for clickable grid auxiliaries. Start loads the attribute record for the set type; on
 * the item's first appearance it opens the tooltip once and records the item as shown. Subclasses
 * override OnLeftClick and use isUsed to allow a single use.
 */
using UnityEngine;

public class AuxiliaryBase : GridBase
{    
    public AuxiliaryType type;
    
    public UISprite sprite;
    
    protected bool isUsed = false;

    protected AuxiliaryAttribute auxiliaryAttr;

    public bool hasStartShowed = true;
        
    /// <summary>
    /// Row and column are joined with no separator between them, so row 2, col 5 gives
    /// "auxiliary_25".
    /// </summary>
    public static string GetAuxiliaryObjName(int row, int col)
    {
        return "auxiliary_" + row + col;
    }
    
    protected override void Start()
    {
        base.Start();

        if (type != AuxiliaryType.eUnknow)
        {
            auxiliaryAttr = GameData.auxMap[type];
            hasStartShowed = auxiliaryAttr.isShowed;
        }

        if (!hasStartShowed)
        {
            // OnRightClick runs while hasStartShowed is still false, so the tooltip gets true as
            // its last argument; the flag is set only afterwards.
            OnRightClick();
            hasStartShowed = true;
            auxiliaryAttr.Change2Showed(true);
        }
        
        UpdateGrids(false, false, false);
    }
    
    public override void OnLeftClick()
    {
        
    }
    
    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, 
                                              auxiliaryAttr.name,
                                              auxiliaryAttr.detail,
                                              sprite.atlas,
                                              sprite.spriteName,
                                              null,
                                              null,
                                              !hasStartShowed);
    }
}
