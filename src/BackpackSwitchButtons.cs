/*
 * Switches the hero between two weapon sets and keeps the backpack's hand slots and the four set
 * indicator sprites in step. Each click handler returns early if that set is already active.
 * Otherwise it asks the hero to change sets, copies the hand items into the main and off hand
 * slots, redraws them and refreshes the backpack. Awake sets the indicators from the hero's
 * current set.
 */
using UnityEngine;

public class BackpackSwitchButtons : CommonClickButton
{
	public UISprite mainHand1;
	public UISprite helpHand1;
	public UISprite mainHand2;
	public UISprite helpHand2;
	public BackpackInit backpack;

	void Awake()
	{
		if(Hero.GetInstance().isUsingBackupEquip)
		{
			RefreshSwitchTo2();
		}
		else
		{
			RefreshSwitchTo1();
		}
	}

	public void OnSwitchTo1Click()
	{
		BackpackSlot.SetClickSlotNone();
		Hero hero = Hero.GetInstance();
		if(!hero.isUsingBackupEquip)
		{
			return;
		}
		// The hand slots are read from equipList only after the change, so they show the newly
		// active set.
		hero.ChangeEquipWeapon(false);
		BackpackEquipSlot mainHandSlot = backpack.equipSlotList[(int)EquipSlot.eMainHand]; 
		BackpackEquipSlot helpHandSlot = backpack.equipSlotList[(int)EquipSlot.eHelpHand];
		mainHandSlot.attr = hero.equipList[(int)EquipSlot.eMainHand] as EquipAttribute;
		helpHandSlot.attr = hero.equipList[(int)EquipSlot.eHelpHand] as EquipAttribute;
		helpHandSlot.RefreshSlotByEquipAttr(true);
		mainHandSlot.RefreshSlotByEquipAttr(true);
		backpack.RefreshAll();
		RefreshSwitchTo1();
		
	}
	
	public void OnSwitchTo2Click()
	{
		BackpackSlot.SetClickSlotNone();
		Hero hero = Hero.GetInstance();
		if(hero.isUsingBackupEquip)
		{
			return;
		}
		hero.ChangeEquipWeapon(true);
		BackpackEquipSlot mainHandSlot = backpack.equipSlotList[(int)EquipSlot.eMainHand]; 
		BackpackEquipSlot helpHandSlot = backpack.equipSlotList[(int)EquipSlot.eHelpHand];
		mainHandSlot.attr = hero.equipList[(int)EquipSlot.eMainHand] as EquipAttribute;
		helpHandSlot.attr = hero.equipList[(int)EquipSlot.eHelpHand] as EquipAttribute;
		helpHandSlot.RefreshSlotByEquipAttr(true);
		mainHandSlot.RefreshSlotByEquipAttr(true);
		backpack.RefreshAll();
		RefreshSwitchTo2();
	}
	
	/// <summary>
	/// Both hand indicators show set 1 on and set 2 off. RefreshSwitchTo2 does the reverse.
	/// </summary>
	void RefreshSwitchTo1()
	{
		mainHand1.spriteName = "1_on";
		helpHand1.spriteName = "1_on";
		mainHand2.spriteName = "2_off";
		helpHand2.spriteName = "2_off";
	}
	
	void RefreshSwitchTo2()
	{
		mainHand1.spriteName = "1_off";
		helpHand1.spriteName = "1_off";
		mainHand2.spriteName = "2_on";
		helpHand2.spriteName = "2_on";
	}
}
