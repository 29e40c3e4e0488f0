/*
 * Summons a puppet NPC on a random usable grid, copies the hero's key-rule attributes onto it and
 * removes that grid from the usable list.
 */
using UnityEngine;

public class SneerPuppetCallSkill : PropSkillBase
{
	public SneerPuppetCallSkill():
		base()
	{
		isTargetSelf = true;
	}
	public override bool DoWork ()
	{
		base.DoWork ();
		int index = Random.Range(0, GameData.usableGridList.Count);
		Vector2 pos = GameData.usableGridList[index];
		Actor npc = Puppet.CreateSnearNpc(MaskGrid.MatrixFit((int)pos.x, (int)pos.y, -2));
		Hero.GetInstance().SetAttrByKeyRule(ref npc);
		npc.InitHpByKeyRule();
		GameData.usableGridList.Remove(pos);
		return true;
	}
}
