/*
 * Shows a skill's name and description in the shared skill labels when a skill slot in the detail
 * panel is clicked.
 */
using UnityEngine;

public class HeroSelectSkillButton : ObjectBase
{
    public HeroSkillAttribute skillAttr;

    // Use this for initialization
    private void Start()
    {
    }

    private void Update()
    {
    }

    protected override void OnClick()
    {
        base.OnClick();
        // An empty slot, or one holding a skill of unknown type, leaves the labels unchanged.
        if(skillAttr == null || skillAttr.skillType == SkillType.eUnknow)
        {
            return;
        }
        GameObject goName = GameObject.Find("skills_name");
        if(goName != null)
        {
            UILabel ulabel = goName.GetComponent<UILabel>();
            ulabel.text = skillAttr.skillName;
        }

        GameObject goInform = GameObject.Find("skills_inform");
        if (goInform != null)
        {
            UILabel ulabel = goInform.GetComponent<UILabel>();
            ulabel.text = skillAttr.skillDetail;
        }
    }
}
