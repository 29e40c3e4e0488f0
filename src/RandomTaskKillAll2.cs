/// <summary>
/// A kill-all task like RandomTaskKillAll that also sets up a KillPalaceSkill on the hero when
/// begun.
/// </summary>
public class RandomTaskKillAll2 : RandomTask
{
	public override void Begin()
	{
		KillPalaceSkill palacekill = new KillPalaceSkill();
		palacekill.SetTarget(Hero.GetInstance());

		UpdateTips(string.Format(Localization.Localize("at_left_monster_count"), GameData.monsterList.Count - GameData.currentKilled));
		base.Begin();
	}
	
	public override bool IsDone()
	{
		if (GameData.currentKilled == GameData.monsterList.Count)
			return true;
		return false;
	}

	public override void OnLoadedNewLevel()
	{
		// This runs only while the task is still registered. Leaving a level with monsters alive
		// therefore costs the hero HP and 20 of the magic bar and shows a punishment toast, and
		// the task stays registered.
		if (!IsDone())
		{
            Hero.GetInstance().DecreaseHP(0.5f);

			MagicBltUI.DecreaseVal(20);
            CommonTooltip.Instance.ShowToast(Localization.Get("at_task_not_complete_punish"), 3f);
		}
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
