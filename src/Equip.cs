/*
 * Handles an equipment pickup. Clicking it while isInSlot is false hides it and registers it in
 * the equipment database for the current hero. It then stores the returned id and the owner on
 * attr, adds it to the backpack and plays the pick-up sound.
 */
using CdEngine;
using UnityEngine;

public class Equip : ObjectBase
{
    public EquipAttribute attr;
    //是否放在箱子中
    public bool isInSlot = true;

    protected override void OnClick()
    {
        if (isInSlot)
            return;

        gameObject.SetActive(false);

        Hero hero = Hero.GetInstance();
        if (hero)
        {
            int userEquipId = EquipDatabase.AddItem(hero.userHeroId, attr);
            attr.userEquipId = userEquipId;
            attr.owner = hero;

            hero.AddEquipmentToBackpack(attr);

            Singleton2Mono<AudioManager>.GetInstance().PlayPickBox();
        }
    }

    public static Equip GetScriptComponent(GameObject actor)
    {
        return ObjectBase.GetScriptComponent(actor, "Equip") as Equip;
    }

}
