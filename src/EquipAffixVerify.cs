/*
 * Checks each current equipment template at each affix level from 1 to 50 for enough prefixes and
 * suffixes, and saves the failing combinations as XML. Verify starts the checks on a background
 * thread. The static workCount counts checks in progress, so Verify returns at once while one
 * runs. Magic quality needs at least one prefix and one suffix; rare needs at least two of each.
 */
using UnityEngine;

using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

using System.Threading;

[System.Serializable]
public class EquipAffixObject
{
    public string name = "equip";
    public int equipId;
    /// <summary>
    /// Number of prefixes found; it stays 0 when the prefix check passed, because only a failing
    /// check fills it.
    /// </summary>
    public int prefixNum;
    public bool isHasPrefix = true;
    public int suffixNum;
    public bool isHasSuffix = true;
    public int affixLvl;
}

[System.Serializable]
public class EquipAffixInfo
{
    /// <summary>
    /// Each entry is written as a Row element directly under the root.
    /// </summary>
    [XmlElement("Row")]
    public List<EquipAffixObject> rows = new List<EquipAffixObject>();
}

public class EquipAffixVerify
{
    /// <summary>
    /// Reports go under the project's data folder, unlike the statistics files, which use the
    /// persistent data folder.
    /// </summary>
    protected static string xmlDirPath = Application.dataPath + "/Xml_work";
    public static int workCount = 0;
    
    public static void Verify()
    {
        // Returns without doing anything while a check is counted as running.
        if (workCount > 0)
            return;
        
        // Both qualities are checked on one background thread, one after the other: two threads
        // would clash on the database's shared command. Only file output and logging happen there.
        Thread th = new Thread(new ThreadStart(VerifyMagic) + VerifyRare);
        th.Start();
    }
    
    //----------------protected methods----------------
    protected static void VerifyMagic()
    {
        workCount++;
        
        EquipAffixInfo data = GetBadList(1, 1, EquipQuality.eMagic);
        // File names carry the quality and the time to the second.
        Save(xmlDirPath + "/VerifyMagic_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml", data);
        workCount--;
    }
    
    protected static void VerifyRare()
    {
        workCount++;
        
        EquipAffixInfo data = GetBadList(2, 2, EquipQuality.eRare);
        Save(xmlDirPath + "/VerifyRare_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml", data);
        workCount--;
    }
    
    protected static void Save(string path, EquipAffixInfo data)
    {
        if (!XmlWork.CheckExist(path))
        {
            XmlWork.CreateFile(path);
        }
        XmlWork.Save<EquipAffixInfo>(path, data);
    }

    protected static EquipAffixInfo GetBadList(int prefixCount, int suffixCount, EquipQuality quality)
    {
        EquipAffixInfo data = new EquipAffixInfo();
        
        for (int i = 0; i < GameData.curEquipList.Count; i++)
        {
            
            EquipAttribute equipAttr = (EquipAttribute)GameData.curEquipList[i].DeepClone();
            // The affix lookups below receive the equipment with the quality under test.
            equipAttr.quality = quality;
            
            if (equipAttr != null)
            {
                // Affix levels 1 to 50 inclusive are each checked, so each equipment can add up to
                // 50 rows.
                for(int j=1;j<=50;j++)
                {
                    List<EquipPrefixAttribute> prefixList = EquipDatabase.GetPrefixListFromTempleteFor(j,equipAttr);
                    List<EquipSuffixAttribute> suffixList = EquipDatabase.GetSuffixListFromTempleteFor(j,equipAttr);
                    
                    // A null list counts as zero affixes. A rare item with 1 prefix and 3 suffixes
                    // at some level gives a row with isHasPrefix false and prefixNum 1, while its
                    // suffix fields stay true and 0.
                    EquipAffixObject obj = new EquipAffixObject();
                    obj.equipId = equipAttr.id;
                    obj.name = equipAttr.name;
                    obj.affixLvl = j;
                    
                    //prefix
                    if(prefixList == null ||  prefixList.Count < prefixCount)
                    {
                        obj.isHasPrefix = false;
                        if(prefixList == null) 
                        {
                            obj.prefixNum = 0;
                        }
                        else
                        {
                            obj.prefixNum = prefixList.Count;
                        }
                    }
                    
                    //suffix
                    if(suffixList == null ||  suffixList.Count < suffixCount)
                    {
                        obj.isHasSuffix = false;
                        if(suffixList == null) 
                        {
                            obj.suffixNum = 0;
                        }
                        else
                        {
                            obj.suffixNum = suffixList.Count;
                        }
                    }
                    
                    //bad info
                    if(!obj.isHasPrefix || !obj.isHasSuffix)
                    {
                        // A row is kept when either side falls short; combinations that pass are
                        // only logged.
                        data.rows.Add(obj);                       
                    }
                    else
                    {
                        string str = string.Format("equip affix valid: equip name => {0}, equip id => {1}, equip quality => {2}, equip affix level => {3}",
                            equipAttr.name, equipAttr.id, quality.ToString(), j);
                        
                        Debug.Log(str);
                    }
                }
            }
        }
        
        return  data;
    }
}
