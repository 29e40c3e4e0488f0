/*
 * Builds test treasure boxes in the battle scene holding equipment with every prefix, every suffix
 * or every unique item. Each generator first places a new box from its prefab, then adds equipment
 * to the box's attribute list. MakeEffectValue rolls each affix value once and writes it into both
 * the minimum and the maximum, so the affix no longer varies.
 */
using UnityEngine;


public class EquipPackage
{
    //modificate by min/max
    protected static float MakeEffectValue(ref float minVal, ref float maxVal)
    {
        float value = 0;

        // Returns 0 and leaves both bounds as they were when the minimum is zero or below or the
        // range is reversed.
        if (minVal <= 0 ||
            maxVal < minVal)
        {
            return value;
        }
        //It's Integer
        else if (minVal >= 1 && maxVal >= minVal)
        {
            // Bounds of 1 or more are treated as whole numbers. The cast truncates, and the upper
            // bound is raised by one because the integer Random.Range excludes it, so 3.7 to 7
            // rolls 3 to 7.
            value = Random.Range((int)minVal, (int)maxVal + 1);
        }
        //It's Float
        else if (maxVal < 1 && minVal <= maxVal)
        {
            // Bounds below 1 roll a float between them.
            value = Random.Range(minVal, maxVal);
        }
        
        Debug.Log("effect val => " + value.ToString());
                  
        minVal = maxVal = value;
        
        return value;
    }

    //generate treasure box and equip package
    protected static TreasureBoxAttr GenerateTreasureBox()
    {
        GameObject goTemple = Resources.Load(GameData.GetBattlePath("treasure_box_in_main_game")) as GameObject;
        GameObject obj = Object.Instantiate(goTemple) as GameObject;

        //pos
        obj.transform.parent = GameData.GetSceneElement("battleLayer2").transform;
        // Placed at half the player's birth point coordinates on the battleLayer2 object.
        obj.transform.localPosition = new Vector3(GameData.userBirthPoint.x / 2, GameData.userBirthPoint.y / 2, -8);
        obj.transform.localScale = Vector3.one;
        //component
        TreasureBoxMainGame treasureComp = obj.GetComponent<TreasureBoxMainGame>();
        return treasureComp.attr;
    }

    public static void TestTcSearch()
    {
        TreasureBoxAttr attr = new TreasureBoxAttr();
        // Called with fixed arguments; the generated equipment is only logged and no box is
        // placed.
        TreasureManager.GenerateTreasure(35, 15, attr, null);
        foreach (EquipAttribute equip in attr.equipList)
        {
            Debug.Log("Test Tc => " + equip.name + ", " + equip.quality.ToString());
        }
    }
    
    public static void GeneratePrefixPackage()
    {
        TreasureBoxAttr attr = GenerateTreasureBox();

        var list = EquipDatabase.GetAllPrefixAttribute();

        //only one equip

		for (int i = 0; i < list.Count; i++)
		{
			// Each prefix goes on its own clone of the equipment stored under key 1, so the box
			// holds one item per prefix.
			EquipAttribute equip = (EquipAttribute)((EquipAttribute)GameData.equipTypeMap[1]).DeepClone();
			EquipPrefixAttribute prefix = list[i];
			
			MakeEffectValue(ref prefix.minVal, ref prefix.maxVal);
			
			equip.prefixList.Add(prefix);
			attr.equipList.Add(equip);
		}
    }
    
    public static void GenerateSuffixPackage()
    {
        TreasureBoxAttr attr = GenerateTreasureBox();
        
        var list = EquipDatabase.GetAllSuffixAttribute();
        
        for (int i = 0; i < list.Count; i++)
        {
            EquipAttribute equip = (EquipAttribute)((EquipAttribute)GameData.equipTypeMap[1]).DeepClone();
            EquipSuffixAttribute suffix = list[i];
            
            MakeEffectValue(ref suffix.minVal, ref suffix.maxVal);
            
            equip.suffixList.Add(suffix);
            attr.equipList.Add(equip);
        }
    }

    public static void GenerateUniqueEquipPackage()
    {
        TreasureBoxAttr attr = GenerateTreasureBox();

        var list = EquipDatabase.GetAllEquipFromUniqueTemAttribute();

        for (int i = 0; i < list.Count; i++)
        {
            // Each unique item keeps all its affixes, and each affix gets its own roll.
            EquipAttribute equip = (EquipAttribute)((EquipAttribute)list[i]).DeepClone();
            for (int j = 0; j < equip.prefixList.Count; j++)
            {
                EquipPrefixAttribute prefix = equip.prefixList[j];
                MakeEffectValue(ref prefix.minVal, ref prefix.maxVal);
            }

            for (int j = 0; j < equip.suffixList.Count; j++)
            {
                EquipSuffixAttribute suffix = equip.suffixList[j];
                MakeEffectValue(ref suffix.minVal, ref suffix.maxVal);
            }
            
            attr.equipList.Add(equip);
        }
    }
}
