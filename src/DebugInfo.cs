/*
 * Keeps a snapshot of hero progress in an XML file through XmlSerializer: level, experience,
 * attribute points, base attributes, equipment and items. All methods share the static xmlData and
 * xmlPath. Load sets the path, writes a default file when none exists, and reads the file back
 * into xmlData. The Update methods change xmlData and rewrite the whole file through Save. The Add
 * methods instead put fixed test equipment straight onto the live hero.
 */
using System.Xml.Serialization;
using System.IO;
using System.Collections;
using CdEngine;
using UnityEngine;

/// <summary>
/// This is the file's root; the attributes name the arrays "Equips" and "Items", with one "Equip"
/// or "Item" element per entry.
/// </summary>
public class SerializeObject
{

	public int level;
	public int exp;
	public int attrPoints;
	[XmlArrayItem("Equip"), XmlArray("Equips")]
	public EquipAttribute[] equipList;
	[XmlArrayItem("Item"), XmlArray("Items")]
	public EquipAttribute[] itemList;
	public ActorAttribute baseAttr;
}

public class DebugInfo : MonoBehaviour
{
    private static SerializeObject xmlData;

    private static string xmlPath = string.Empty;

    /// <summary>
    /// On iPhone the file goes under the persistent data path; elsewhere the relative name resolves
    /// against the current working directory.
    /// </summary>
    private static void InitPath()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            xmlPath = Application.persistentDataPath + "/info.xml";
        }
        else
        {
            xmlPath = "info.xml";
        }
    }

	public static void SetLoseInfo(string info, bool isHero)
	{

	}

	public static void SetLuckyInfo(string info)
	{

	}

	/// <summary>
	/// Seeds a new file with level 1 and experience 45 only when none exists. An existing file is
	/// left for Load to read. xmlPath must already be set.
	/// </summary>
	private static void CheckAndInit()
    {
        FileInfo fi = new FileInfo(xmlPath);
        if (!fi.Exists)
        {
            xmlData = new SerializeObject();
            xmlData.level = 1;
            xmlData.exp = 45;
            Save();
        }
    }

    public static SerializeObject Load()
    {
        InitPath();
        CheckAndInit();

        TextReader tr = new StreamReader(xmlPath);

        XmlSerializer xs = new XmlSerializer(typeof(SerializeObject));

        SerializeObject s = xs.Deserialize(tr) as SerializeObject;

        tr.Close();

        xmlData = s;

        return s;
    }

    /// <summary>
    /// Does nothing before xmlData exists; otherwise it overwrites the file at xmlPath with the
    /// whole current snapshot.
    /// </summary>
    static void Save()
    {
        if (xmlData == null)
        {
            return;
        }

        TextWriter tw = new StreamWriter(xmlPath);

        XmlSerializer xs = new XmlSerializer(typeof(SerializeObject));

        xs.Serialize(tw, xmlData);

        tw.Close();
    }

    public static void UpdateLvlAndExp(int level, int exp, int attrPoints, ActorAttribute baseAttr)
    {
        // Without a prior Load, this sets the path and starts a fresh snapshot. Equipment and
        // items saved earlier are then not carried into the rewritten file.
        if (xmlData == null)
        {
            InitPath();
            xmlData = new SerializeObject();
        }
        xmlData.level = level;
        xmlData.exp = exp;
        xmlData.attrPoints = attrPoints;
        xmlData.baseAttr = baseAttr;

        Save();
    }

    /// <summary>
    /// Expects xmlData to exist already, from Load or UpdateLvlAndExp. A null or empty list keeps
    /// the stored array but still rewrites the file. Entries that are not EquipAttribute stay null
    /// at their index: three entries with one string give a three-slot array with that slot null.
    /// </summary>
    public static void UpdateEquip(ArrayList equipList)
    {
        if (equipList != null && equipList.Count > 0)
        {
            xmlData.equipList = new EquipAttribute[equipList.Count];

            for (int i = 0; i < equipList.Count; ++i)
            {
                EquipAttribute attr = (equipList[i]) as EquipAttribute;
                if (attr != null)
                {
                    xmlData.equipList[i] = attr;
                }
            }
        }
        Save();
    }

    /// <summary>
    /// Same rules as UpdateEquip, applied to the item array.
    /// </summary>
    public static void UpdateItem(ArrayList itemList)
    {
        if (itemList != null && itemList.Count > 0)
        {
            xmlData.itemList = new EquipAttribute[itemList.Count];

            for (int i = 0; i < itemList.Count; ++i)
            {
                EquipAttribute attr = (itemList[i]) as EquipAttribute;
                if (attr != null)
                {
                    xmlData.itemList[i] = attr;
                }
            }
        }
        Save();
    }

    /// <summary>
    /// Replaces entry 0 of the hero's itemList with a fixed two-handed hammer; nothing happens
    /// without a hero.
    /// </summary>
    public static void AddEquipments()
    {
        Hero hero = Hero.GetInstance();
        if (hero)
        {
            EquipAttribute attr = new EquipAttribute();
            attr.type = EquipType.eOffensive;
            attr.weaponByHand = WeaponByHand.eTwoHanded;
            attr.slot = EquipSlot.eMainHand;
            attr.attackRange = AttackRange.eClose;
            attr.classType = EquipClassType.eSwingClass;
            attr.minATK = 2;
            attr.maxATK = 3;
            attr.hp = 5;
            attr.qualityLevel = 1;
            attr.detail = "A normal hammer but it is usefull.";
            attr.name = "hammer_3";
            attr.spriteName = "hammer_3";
            hero.itemList[0] = attr;
        }
    }

    /// <summary>
    /// Adds num identical test weapons to the backpack; a num of zero or less adds none.
    /// </summary>
    public static void AddItemEquipments(int num)
    {
        Hero hero = Hero.GetInstance();
        if (hero)
        {
            for (int i = 0; i < num; ++i)
            {
                EquipAttribute attr = new EquipAttribute();
                attr.type = EquipType.eOffensive;
                attr.weaponByHand = WeaponByHand.eTwoHanded;
                attr.slot = EquipSlot.eMainHand;
                attr.attackRange = AttackRange.eClose;
                attr.classType = EquipClassType.eSwingClass;
                attr.minATK = 2;
                attr.maxATK = 4;
                attr.hp = 5;
                attr.name = "equip_1";
                attr.spriteName = "equip_1";
                hero.AddEquipmentToBackpack(attr);
            }
        }
    }

    public static void AddEquipment(EquipAttribute attr)
    {
        Actor hero = Hero.GetInstance();
        if (hero)
        {
            // The slot enum's numeric value is the index into equipList, so the new item replaces
            // whatever occupied that slot.
            hero.equipList[(int)attr.slot] = attr;
        }
    }
}
