/// <summary>
/// Shows the remaining monster count when begun and after each death, for example 2 with 5 monsters
/// and 3 kills. At zero it grants one experience and shows a toast, after which SendMonsterBeDied
/// removes the task.
/// </summary>
public class RandomTaskKillAll : RandomTask
{
	public override void Begin()
	{
		UpdateTips(string.Format(Localization.Localize("at_left_monster_count"), GameData.monsterList.Count - GameData.currentKilled));
		base.Begin();
	}
	
	public override bool IsDone()
	{
		if (GameData.currentKilled == GameData.monsterList.Count)
			return true;
		return false;
	}	

	public override void OnMonsterDied(MonsterBase monster)
	{
		UpdateTips(string.Format(Localization.Localize("at_left_monster_count"), GameData.monsterList.Count - GameData.currentKilled));

		if (IsDone())
		{
			Hero hero = Hero.GetInstance();
			hero.AddExp(1F);
			CommonTooltip.Instance.ShowToast(Localization.Localize ("at_kill_all_monster"), 3f);
		}
	}
}
