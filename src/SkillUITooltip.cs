/*
 * A right click shows the skill's tooltip. Each frame this object's collider is enabled exactly
 * when the skill UI's own collider is disabled.
 */
using UnityEngine;

public class SkillUITooltip : MonoBehaviour {
	
	public SkillUI skillUI;
	
	void OnClick() {
		
		if (Input.GetMouseButtonUp(1))
		{
			if(skillUI.skill == null || skillUI.skill.attr == null)
			{
				return;
			}
			else
			{
				// The cost is appended on a new line inside an NGUI color tag.
				CommonTooltip.Instance.ShowSkillTip(true, skillUI.skill.attr.skillName, skillUI.skill.attr.skillDetail + "\n[ffb30e]" + skillUI.skill.attr.GetSkillCost() + "[-]", skillUI.skill.attr.normalSprite);			}
		}
	}
	



	void Update()
	{
		this.collider.enabled = !skillUI.collider.enabled;
	}
}
