/*
 * Generic base for scene tables, holding id, floor index and a description in Chinese and English,
 * with T as the concrete row type.
 */
using System;

[Serializable]
[DBTableAttr("table_name")]
public class SceneBaseAttribute<T> : DbObjectBase<T>{
	//ID
	[DBFieldAttr("id")]
	public int id;
	//层数
	[DBFieldAttr("floor_index")]
	public int floor;
	//描述
	[DBFieldAttr("detail")]
	public string detail = "scene";
    //描述
    [DBFieldAttr("detail_en")]
    public string detailEn = "scene";
}
