using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Map information page initializer.
/// </summary>
public class MapInfoPageInit : ObjectBase
{
    /// <summary>
    /// The transfer check buttons for page 'Select map'.
    /// </summary>
    public static List<UIToggle> transferCheckButtons;

    /// <summary>
    /// The index of transfer check buttons with real index.
    /// </summary>
    public static List<int> transferCheckButtonIndex;
}
