/*
 * A temple on the board that grants the hero a skill once. Start chooses its attribute from
 * templeAttributeContainer, either at random or by tempTypeId, sets the sprite and adds a light
 * effect. The first left click grays the temple, removes the light and casts the skill with the
 * hero as both caster and target.
 */
using UnityEngine;
using System;

public class Temple : GridBase 
{
    public TempleAttribute templeAttr;
    public int tempTypeId;
    private GameObject fxObj;
    private bool isUsed;

    void Start()
    {
        int index;
        int[] keys = new int[GameData.templeAttributeContainer.Keys.Count];
        GameData.templeAttributeContainer.Keys.CopyTo(keys, 0);
        // tempTypeId is read as a TempleType. eUnknow picks a random key; any other value indexes
        // the copied key array at tempTypeId - 1, so tempTypeId 2 takes the second key in the
        // container's key order.
        TempleType templeType = (TempleType)Enum.Parse(typeof(TempleType), tempTypeId.ToString());
        if (templeType == TempleType.eUnknow)
        {
            index = UnityEngine.Random.Range(0, keys.Length);
        }
        else
        {
            index = tempTypeId - 1;
        }
        templeAttr = GameData.templeAttributeContainer[(TempleType)keys[index]] as TempleAttribute;
        UISprite sprite = gameObject.GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.spriteName = templeAttr.spriteName;
        }
        fxObj = SkillFxManager.CreateTempleLight(this);
    }

    public override void OnLeftClick()
    {
        // isUsed makes the temple work only once.
        if (!isUsed)
        {
            isUsed = true;
            UISprite sprite = gameObject.GetComponent<UISprite>();
            sprite.color = Color.gray;
            NGUITools.Destroy(fxObj);
            Singleton2Mono<AudioManager>.GetInstance().PlayTemplePalaceSound();
            Hero hero = Hero.GetInstance();
            TempleSkillBase templeSkill = TempleSkillBase.GenerateTempleSkillByAttrbute(templeAttr);
            if (templeSkill != null)
            {
                templeSkill.SetCoder(hero);
                templeSkill.SetTarget(hero);
                // The cell joins usableGridList only when a skill was actually created.
                GameData.usableGridList.Add(matrixPos);
            }
        }
    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowTempleTip(templeAttr);
    }
}
