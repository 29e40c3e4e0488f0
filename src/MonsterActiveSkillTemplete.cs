/*
 * Template rows of monster_active_skill_templete; Set2SkillAttr passes the attribute's instance
 * fields, the attribute and this template to CommonUtils.CopyFields to fill a
 * MonsterActiveSkillAttribute.
 */
using System.Reflection;


/// <summary>
/// The template for the table monster_active_skill_templete. 
/// </summary>
[DBTableAttr("monster_active_skill_templete")]
public class MonsterActiveSkillTemplete : SkillAttributeBase<MonsterActiveSkillTemplete> {
	/// <summary>
	/// These five fields share their names with fields declared on MonsterActiveSkillAttribute.
	/// </summary>
	[DBFieldAttr("type")]	public MonsterActiveSkillType skillType;
	[DBFieldAttr("trigger_detail")]	public string  triggerDetail;
	[DBFieldAttr("trigger_rate")]	public float triggerRate;
	[DBFieldAttr("trigger_max_count")]	public int maxCount;
	[DBFieldAttr("specical_sprite")]	public string  specialSpriteName;
	
	[DBFieldAttr("effect_val")]	public float effectVal;
	[DBFieldAttr("round")]	public int round;
	
	public MonsterActiveSkillTemplete() {
		
	}
	
	public void Set2SkillAttr(MonsterActiveSkillAttribute attr){
		FieldInfo[] fields = attr.GetType().GetFields(BindingFlags.Public|	BindingFlags.NonPublic|BindingFlags.Instance); 
		CommonUtils.CopyFields(fields, null, attr, this);	
	}
	
}
