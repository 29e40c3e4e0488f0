/*
 * Maps affix template XML into rows of up to seven requirement columns and filters out columns
 * that lack any requirement. A column passes CheckValid only when all seven requirement strings
 * are present, and GetColList returns the passing columns of a row.
 */
using UnityEngine;

using System.Xml.Serialization;
using System.Collections.Generic;

[System.Serializable]
public class ColAttribute
{
	public string req_equip_type;
	public string req_weapon_atk_range;
	public string req_equip_class_type;
	public string req_equip_sub_type;
	public string req_weapon_by_hand;
	
	public string req_equip_quality;
	public string req_affix_level;
	
	//first filter
	public bool CheckValid()
	{
		if(req_equip_type == null || 
		   req_weapon_atk_range == null || 
		   req_equip_class_type == null || 
		   req_equip_sub_type == null || 
		   req_weapon_by_hand == null || 	
		   req_equip_quality == null || 
		   req_affix_level == null)
		{	
			return false;		
		}
		return true;
	}
}

[System.Serializable]
public class RowAttribute
{
	public int affix_id;
	
	public ColAttribute Col1;
	public ColAttribute Col2;
	public ColAttribute Col3;
	public ColAttribute Col4;
	public ColAttribute Col5;
	public ColAttribute Col6;
	public ColAttribute Col7;
	
	//second filter
	public List<ColAttribute> GetColList()
	{
		List<ColAttribute> list = new List<ColAttribute>();
		
		// Looks up fields Col1 to Col7 by name through reflection and keeps their order; a row
		// with only Col1 and Col3 complete yields two columns.
		for(int i=1;i<=7;i++)
		{
			string str = "Col" + i.ToString();			
			System.Reflection.FieldInfo info = this.GetType().GetField(str);
			ColAttribute col = null;
			if(info!=null)
			{				
				col = (ColAttribute)info.GetValue(this);
			}
			if(col != null && col.CheckValid())
				list.Add((ColAttribute)info.GetValue(this));
		}
		return list;
	}
}

public class EquipPrefixTemplete
{
    /// <summary>
    /// Each Row element in the XML becomes one entry.
    /// </summary>
    [XmlElement("Row")]
    public List<RowAttribute> rows;
}


/// <summary>
/// suffix
/// </summary>
public class EquipSuffixTemplete
{
    [XmlElement("Row")]
    public List<RowAttribute> rows;
}
