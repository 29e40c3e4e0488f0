/*
 * Fills the hero detail panel when an avatar in the hero list is clicked. OnClick copies the level
 * and base stats from attr into labels found by global object name. It also copies this button's
 * sprite to the large portrait and gives each skill to a numbered skill slot. Finally it hands the
 * same attr to the select button, so confirming uses the hero shown last.
 */
using UnityEngine;

public class HeroSelectAvatarButton : ObjectBase
{
    public HeroAttrClone attr;


    // Use this for initialization
    private void Start()
    {
    }

    private void Update()
    {
    }

    protected override void OnClick()
    {
        // Every label looked up here must exist and be active in the scene, because
        // GameObject.Find skips inactive objects and the result is used without a null check.
        GameObject goLevel = GameObject.Find("hero_lv");
        UILabel uLevel = GetScriptComponent(goLevel, "UILabel") as UILabel;
        uLevel.text = attr.level.ToString();

        GameObject goHp = GameObject.Find("hp");
        UILabel uHp = GetScriptComponent(goHp, "UILabel") as UILabel;
        uHp.text = attr.baseAttr.hp.ToString();

        GameObject goMp = GameObject.Find("mp");
        UILabel uMp = GetScriptComponent(goMp, "UILabel") as UILabel;
        uMp.text = attr.baseAttr.magic.ToString();

        GameObject goStrength = GameObject.Find("strength");
        UILabel uStrength = GetScriptComponent(goStrength, "UILabel") as UILabel;
        uStrength.text = attr.baseAttr.strength.ToString();

        GameObject goDex = GameObject.Find("agile");
        UILabel uDex = GetScriptComponent(goDex, "UILabel") as UILabel;
        uDex.text = attr.baseAttr.dex.ToString();


        GameObject goIntel = GameObject.Find("intelligence");
        UILabel uIntel = GetScriptComponent(goIntel, "UILabel") as UILabel;
        uIntel.text = attr.baseAttr.intelligence.ToString();

        GameObject goLuk = GameObject.Find("endurance");
        UILabel uLuk = GetScriptComponent(goLuk, "UILabel") as UILabel;
        uLuk.text = attr.baseAttr.stamina.ToString();


        GameObject goPic = GameObject.Find("hero_pic");
        UISprite usprPic = GetScriptComponent(goPic, "UISprite") as UISprite;
        // The portrait reuses the sprite that HeroSelectScene set on this avatar clone.
        usprPic.spriteName = gameObject.GetComponent<UISprite>().spriteName;

        // Skill i goes to slot i+1, so the first skill fills skills_pic_1. Missing slots are
        // skipped, and slots past the list's count keep their previous skill.
        for (int i = 0; i < attr.skillList.Count; i++)
        {
            GameObject go = GameObject.Find("skills_pic_" + (i + 1));
            if(go != null)
            {
                HeroSelectSkillButton behv = go.GetComponent<HeroSelectSkillButton>();
                // An element that is not a HeroSkillAttribute becomes null, and
                // HeroSelectSkillButton then ignores clicks on that slot.
                behv.skillAttr = attr.skillList[i] as HeroSkillAttribute;
            }
        }

        GameObject goSel = GameObject.Find("btn_select");
        if(goSel != null)
        {
            HeroSelectButton behv = goSel.GetComponent<HeroSelectButton>();
            behv.attr = attr;
        }

    }
}
