/*
 * Data for one treasure box: coin amounts, advanced flag and equipment list.
 */
using System.Collections.Generic;

public class TreasureBoxAttr
{
    public int coinNum = 0;

    public int tokenCoins = 0;

    public bool isAdvanceBox = false;

    public List<EquipAttribute> equipList = new List<EquipAttribute>();
}
