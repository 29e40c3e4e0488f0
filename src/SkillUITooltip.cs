using UnityEngine;

public class SkillUITooltip : MonoBehaviour {
	
	public SkillUI skillUI;
	
	void OnClick() {
		
		// Only right clicks open the tip. Slots without a skill ignore them.
		if (Input.GetMouseButtonUp(1))
		{
			if(skillUI.skill == null || skillUI.skill.skillBase == null)
			{
				return;
			}
			else
			{
				CommonTooltip.Instance.ShowSkillTip(true, skillUI.skill.skillBase.skillName, skillUI.skill.skillBase.skillDetail + "\n[ffb30e]" + skillUI.skill.skillBase.GetSkillCost() + "[-]", skillUI.skill.skillBase.normalSprite);			}
		}
	}
	



	void Update()
	{
		// Enabled exactly when skillUI's collider is off, so only one of them receives clicks.
		this.collider.enabled = !skillUI.collider.enabled;
	}
}
