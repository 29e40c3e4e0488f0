/*
 * Builds each dungeon floor of the battle scene and sets its music and quest state.
 * StartRandomDungeon stores the floor to enter, destroys the current puppets and shows the loading
 * screen. When the scene starts, InitLevelPrefab resets the shared static GameData and builds the
 * floor in order: level data, emptied battle layers, grids (boss or normal layout), tomb stone,
 * DMS system, affix skills, hero, music and quest event conditions. State passes between floors
 * through static fields and PlayerPrefs keys such as "diedLevel" and "HeroGift". The current task
 * must be final before anything that reads GetCurrentTask runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PixelCrushers.DialogueSystem;

/// <summary>
/// Scene singleton; Awake registers this instance with Singleton2Mono&lt;DiabloScene&gt;.
/// </summary>
public class DiabloScene : SceneBase<DiabloScene>
{
	/// <summary>
	/// Static, so it stays false for every later floor built in the same run of the program, and
	/// GameData.Sort runs only on the first floor built.
	/// </summary>
	public static bool isFirstEnterScene = true;
	
	/// <summary>
	/// Holds the DialogueSystemController; InitLevelPrefab may set its language before activating
	/// it.
	/// </summary>
	public GameObject dmObj;
	
	private static int gridCols = GameMacro.columns;
	
	public static void StartRandomDungeon(int curFloor)
	{
		// The floor is stored before the load messages and the skill check, so anything in them
		// that calls GetCurrentTask sees the new floor.
		int num = curFloor;
		GameData.SetCurrentTask(num);
		// A floor that the game goes to is laid afresh: a saved run was taken up, if any.
		PlayerPrefs.SetInt("GamePause", 0);
		RandomTask.SendLoadNewLevel();
		DiabloScene.CheckIsNeedSkillSoon();
		// Unity's Destroy takes effect at the end of the frame, and the entries are not removed
		// from puppetList here.
		for (int i = 0; i < GameData.puppetList.Count; i++)
		{
			Puppet puppet = (Puppet)GameData.puppetList[i];
			UnityEngine.Object.Destroy(puppet.gameObject);
		}
		CommonTooltip.Instance.ShowLoading("diablo", true, true);
	}
	
	/// <summary>
	/// Clears needSkillSoon as soon as one monster is not dead. Example: states [eDied, alive]
	/// clear it at i = 1. If the list is empty or every monster has died, the flag stays set.
	/// </summary>
	private static void CheckIsNeedSkillSoon()
	{
		if (GameData.needSkillSoon)
		{
			for (int i = 0; i < GameData.monsterList.Count; i++)
			{
				Monster monster = GameData.monsterList[i] as Monster;
				if (monster.state != ActorState.eDied)
				{
					GameData.needSkillSoon = false;
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// The two cells the boss band lies across; (-1,-1) marks none.
	/// </summary>
	protected Vector2[] bossBandGrids = new Vector2[2];

	protected void SetBossBandGrids(Vector2 first, Vector2 second)
	{
		this.bossBandGrids[0] = first;
		this.bossBandGrids[1] = second;
	}

	/// <summary>
	/// Destroys what an earlier build of the floor left in the battle layers, so the floor is laid
	/// on empty layers.
	/// </summary>
	protected void DestroyResource()
	{
		Transform[] layers = new Transform[] { this.battleLayer0, this.battleLayer1, this.battleLayer2 };
		foreach (Transform layer in layers)
		{
			if (layer != null)
			{
				for (int i = layer.childCount - 1; i >= 0; i--)
				{
					UnityEngine.Object.Destroy(layer.GetChild(i).gameObject);
				}
			}
		}
	}
	
	protected void InitInfoFactoryLevel()
	{
		BackpackInit.Instance.SetLevel(GameData.GetCurrentTask());
	}
	
	/// <summary>
	/// Marks both boss band cells as none, then lays a grid on each cell of each row from
	/// GetMapGridRowOffset(i) up to GetMapGridCols(i) - 1. Each cell is added to usableGridList
	/// except the centre cell, which still gets a grid.
	/// </summary>
	protected void InitBossGrids()
	{
		this.SetBossBandGrids(new Vector2(-1f, -1f), new Vector2(-1f, -1f));
		GameObject maskObj = Resources.Load(GameData.GetBattlePath("mask_new"), typeof(GameObject)) as GameObject;
		GameObject gameObject = GameData.GetSceneElement("battleLayer0");
		GameObject gameObject2 = GameData.GetSceneElement("battleLayer1");
		GameObject gameObject3 = GameData.GetSceneElement("battleLayer2");
		// Integer division happens before the float conversion. With 7 rows and 7 columns the
		// centre is (3,3); with 8 rows its row is 4.
		Vector2 vector = new Vector2(GameMacro.rows / 2, GameMacro.columns / 2);
		for (int i = 0; i < GameMacro.rows; i++)
		{
			int num = GameData.GetMapGridCols(i);
			int j;
			for (j = GameData.GetMapGridRowOffset(i); j < num; j++)
			{
				this.CreateGrid(gameObject, new Vector2(i, j));
				if ((int)vector.x != i || (int)vector.y != j)
				{
					GameData.usableGridList.Add(new Vector2(i, j));
				}
			}
		}
	}
	
	protected override void Awake()
	{
		base.Awake();
		Singleton2Mono<DiabloScene>.SetIntance(this);
	}
	
	protected override void Start()
	{
		base.Start();
		this.InitLevelPrefab();
	}
	
	/// <summary>
	/// Runs once from Start. It also resets many static flags and factories first, because static
	/// GameData survives from the previous floor.
	/// </summary>
	private void InitLevelPrefab()
	{
		HelpBehavior.InitSideBar();
		if (GameData.forceChinese)
		{
			DialogueSystemController component = this.dmObj.GetComponent<DialogueSystemController>();
			// The language is set only while the dialogue object is still inactive, that is,
			// before the SetActive(true) below first runs.
			if (component.gameObject.activeSelf == false)
			{
				component.displaySettings.localizationSettings.language = "zh-CHS";
			}
		}
		this.dmObj.SetActive(true);
		GameData.battleCamera = base.gameObject.GetComponent<Camera>();
		Hero.isInitCompleted = true;
		MonsterBase.isCreateOtherMonster = true;
		CommonTooltip.Instance.ClearAll();
		InfoShowFactory.LoadResource();
		MonsterFactory.Init();
		EventManager.Start();
		RandomTask.SendLoadedNewLevel();
		GameData.ShuffleExchangeList();
		NewInfoManager.HideNewInfo();
		if (GameData.heroList == null)
		{
			Analytics.Init();
		}
		// Task 0 means no floor was chosen, so the user's saved curLvl is used. Every later step
		// reads the task after this point.
		if (GameData.GetCurrentTask() == 0)
		{
			GameData.SetCurrentTask(UserPlayInfoAttribute.GetUserPlayInfoByUserId(GameData.uuid).curLvl);
		}
		else if (GameData.GetCurrentTask() == 1 && GameData.gameMode == GameMode.eDownthrow)
		{
			CommonTooltip.Instance.ShowToast(Localization.Get("at_room_caving"), 3f);
		}
		if (SpecialSceneManager.curSpecialScene != null && SpecialSceneManager.curSpecialScene.type == SpecialSceneType.eDisappearing)
		{
			CommonTooltip.Instance.ShowToast(Localization.Get("at_room_caving"), 3f);
		}
		UserPlayInfoAttribute.UpdateCurrentLvl(GameData.uuid, GameData.GetCurrentTask());
		GameData.MaxPastLevel = GameData.GetCurrentTask();
		BackpackInit.Instance.Reset(true);
		this.InitInfoFactoryLevel();
		// Floors 0 and 1 count as the start of a run: analytics play and the start time stamp
		// happen only there.
		if (GameData.GetCurrentTask() <= 1)
		{
			Analytics.Play();
			DataStatistics.data.startTime = DateTime.Now.ToString();
		}
		GameData.curScene = DataFactory.GetCurLevelDataInfo(GameData.GetCurrentTask(), GameData.isNearbyLevel);
		DataFactory.LoadAssist();
		GameData.monsterCloneList = MonsterDatabase.FrontLevelActivatedMonster(GameData.GetCurrentTask(), true);
		GameData.ClearGameElement();
		GameData.curInteractive = InteractiveAttribute.GetTypeListByFloor(GameData.GetCurrentTask());
		// Layers are emptied after the element lists are cleared and before any grid is laid, so
		// nothing from the previous floor remains.
		this.DestroyResource();
		List<BossMonsterAttrClone> list = MonsterDatabase.GetBossMonsterByFloorNum(GameData.GetCurrentTask());
		// A floor with at least one boss hides the scene object named "mask" and gets the boss
		// grid layout. Any other floor gets normal grids and a mask reset.
		if (list != null && list.Count > 0)
		{
			GameObject gameObject = GameObject.Find("mask");
			if (gameObject != null)
			{
				gameObject.SetActive(false);
			}
			this.InitBossGrids();
		}
		else
		{
			this.InitGrids();
			MaskControl.instance.Reset();
		}
		// Runs after the grids exist, since the tomb is placed on a free grid cell.
		this.CheckTombPlace();
		DMSWeightAttribute.GetWeightBaseMap();
		GameData.dmsAttribute = DMSAttribute.GetByLevel(GameData.GetCurrentTask());
		DMSystem.Implement();
		// One-shot: the flag is cleared before the effect plays at the stored skill cell.
		if (GameData.showSkillSoonFx)
		{
			GameData.showSkillSoonFx = false;
			SkillFxManager.PlayPositionFx(GridBase.MatrixFit((int)GameData.skillPos.x, (int)GameData.skillPos.y, 0f));
		}
		if (this.entryGrid != null)
		{
			GridWork.MoveGridToHeadestLayer(this.entryGrid);
		}
		if (DiabloScene.isFirstEnterScene)
		{
			GameData.Sort();
		}
		DiabloScene.isFirstEnterScene = false;
		GameObject gameObject2 = GameData.GetSceneElement("battleLayer0");
		this.InitAffixSkills();
		HeroDatabase.UnlockHeroWithLvl();
		DataStatistics.SubTotal();
		Hero.InitHeroFight();
		DiabloScene.ChangeByFloor(GameData.GetCurrentTask());
		this.CheckIsCompleteEventCondi();
		// A KillAllMonsterTask is started only when the floor's events do not already include one.
		if (!GameData.containsKillAllEvent)
		{
			new KillAllMonsterTask().Begin();
		}
		if (Hero.GetInstance() != null && Hero.GetInstance().isInit)
		{
			GameData.EventAffixListAutoWork();
		}
	}
	
	/// <summary>
	/// Bounds are inclusive. False is written outside the range, so a flag set on an earlier floor
	/// does not linger. Example: on floor 12, (12,18) is true and (2,10) is false.
	/// </summary>
	protected void CheckEventCondi(int minLvl, int maxLvl, QuestEventCondType type)
	{
		if (GameData.GetCurrentTask() >= minLvl && GameData.GetCurrentTask() <= maxLvl)
		{
			GameData.SetEvc(type, true);
		}
		else
		{
			GameData.SetEvc(type, false);
		}
	}
	
	protected void CheckIsCompleteEventCondi()
	{
		this.CheckEventCondi(2, 18, QuestEventCondType.eLvl_2_18);
		this.CheckEventCondi(2, 10, QuestEventCondType.eLvl_2_10);
		this.CheckEventCondi(12, 18, QuestEventCondType.eLvl_12_18);
		this.CheckEventCondi(18, 18, QuestEventCondType.eLvl_18_18);
		this.CheckEventCondi(10, 18, QuestEventCondType.eLvl_10_18);
		this.CheckEventCondi(2, 16, QuestEventCondType.eLvl_2_16);
		this.CheckEventCondi(5, 15, QuestEventCondType.eLvl_5_15);
		this.CheckEventCondi(15, 18, QuestEventCondType.eLvl_15_18);
		this.CheckEventCondi(2, 12, QuestEventCondType.eLvl_2_12);
		this.CheckEventCondi(15, 15, QuestEventCondType.eLvl_15_15);
		this.CheckEventCondi(12, 12, QuestEventCondType.eLvl_12_12);
		this.CheckEventCondi(12, 16, QuestEventCondType.eLvl_12_16);
		this.CheckEventCondi(19, 19, QuestEventCondType.eLvl_19_19);
		this.CheckEventCondi(5, 18, QuestEventCondType.eLvl_5_18);
		this.CheckEventCondi(4, 18, QuestEventCondType.eLvl_4_18);
		this.CheckEventCondi(9, 16, QuestEventCondType.eLvl_9_16);
		this.CheckEventCondi(7, 16, QuestEventCondType.eLvl_7_16);
		this.CheckEventCondi(3, 12, QuestEventCondType.eLvl_3_12);
		this.CheckEventCondi(5, 16, QuestEventCondType.eLvl_5_16);
		this.CheckEventCondi(7, 18, QuestEventCondType.eLvl_7_18);
		this.CheckEventCondi(11, 18, QuestEventCondType.eLvl_11_18);
		// This flag is only ever set to true here and is never cleared.
		if (PlayerPrefs.GetInt("NothingHappenedCounts", 0) >= 20)
		{
			GameData.SetEvc(QuestEventCondType.eNothingHappend_GT_20, true);
		}
		if (GodAttribute.curGod != null)
		{
			GameData.SetEvc(QuestEventCondType.eIsSatiGod, true);
		}
		else
		{
			GameData.SetEvc(QuestEventCondType.eIsSatiGod, false);
		}
		if (GodAttribute.betrayalCounts >= 1)
		{
			GameData.SetEvc(QuestEventCondType.eBetrayalGod_GT_1, true);
		}
		else
		{
			GameData.SetEvc(QuestEventCondType.eBetrayalGod_GT_1, false);
		}
		if (GodAttribute.betrayalCounts >= 2)
		{
			GameData.SetEvc(QuestEventCondType.eBetrayalGod_GT_2, true);
		}
		else
		{
			GameData.SetEvc(QuestEventCondType.eBetrayalGod_GT_2, false);
		}
		if (UserStarsAttribute.GetAllStarNums() >= 1)
		{
			GameData.SetEvc(QuestEventCondType.eRuneStone_GT_1, true);
		}
		else
		{
			GameData.SetEvc(QuestEventCondType.eRuneStone_GT_1, false);
		}
		// The necromancer flag fires once: curNecAppLevel is reset to 0 so later floors skip it.
		// Example: with curNecAppLevel 8, floor 9 sets it, and floor 10 sees 0.
		if (GameData.curNecAppLevel != 0 && GameData.GetCurrentTask() >= GameData.curNecAppLevel)
		{
			GameData.SetEvc(QuestEventCondType.eNecAppear, true);
			GameData.curNecAppLevel = 0;
		}
	}
	
	/// <summary>
	/// When started as a coroutine, builds the floor after a 0.5 s wait.
	/// </summary>
	private IEnumerator ExecuteInitLevelPrefab()
	{
		yield return new WaitForSeconds(0.5f);
		this.InitLevelPrefab();
		yield break;
	}
	
	/// <summary>
	/// index is ignored; the run is marked completed and the game-over screen is shown.
	/// </summary>
	public void OnHintButtonClick(int index)
	{
		GameOverUI.isCompleted = true;
		CommonTooltip.Instance.ShowGameOver(true, false);
	}
	
	/// <summary>
	/// Picks music by floor band: up to 5, 6–10, 11–19, 20, 21–29, 30, 31–40, 41–49 and 50. Floors
	/// 1, 6, 11 and 30 also call PlayGradientVolume on two tracks when entering their band; other
	/// floors in a band only play its loop. Floors above 50 change nothing.
	/// </summary>
	public static void ChangeByFloor(int floor)
	{
		if (floor <= 5)
		{
			Singleton2Mono<AudioManager>.GetInstance().PlayBurg1Bg();
			if (floor == 1)
			{
				Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("newsroom", 0f, 0.8f, 10f, false);
				Singleton2Mono<AudioManager>.GetInstance().PlayBattleBegin();
			}
		}
		else if (floor <= 10)
		{
			if (floor == 6)
			{
				Singleton2Mono<AudioManager>.GetInstance().PlayIntothegrooveBg(false);
				Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("newsroom", 0.8f, 0f, 30f, true);
				Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("intothegroove", 0f, 1f, 30f, false);
			}
			else
			{
				Singleton2Mono<AudioManager>.GetInstance().PlayIntothegrooveBg(true);
			}
		}
		else if (floor < 20)
		{
			if (floor == 11)
			{
				Singleton2Mono<AudioManager>.GetInstance().PlayLv11Begin();
				Singleton2Mono<AudioManager>.GetInstance().PlayLv11Bg(false);
				Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("intothegroove", 1f, 0f, 10f, true);
				Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("LV10", 0f, 1f, 10f, false);
			}
			else
			{
				Singleton2Mono<AudioManager>.GetInstance().PlayLv11Bg(true);
			}
		}
		else if (floor == 20)
		{
			Singleton2Mono<AudioManager>.GetInstance().PlayArenaBg();
			Singleton2Mono<AudioManager>.GetInstance().PlayArenaIn();
		}
		else if (floor < 30)
		{
			Singleton2Mono<AudioManager>.GetInstance().PlayLv11Bg(true);
		}
		else if (floor == 30)
		{
			Singleton2Mono<AudioManager>.GetInstance().PlayLv20Begin();
			Singleton2Mono<AudioManager>.GetInstance().PlayLv20Bg(true);
			Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("LV10", 1f, 0f, 10f, true);
			Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("20bgm", 0f, 1f, 10f, false);
		}
		else if (floor <= 40)
		{
			if (floor == 40)
			{
				Singleton2Mono<AudioManager>.GetInstance().PlayLv40Begin();
				Singleton2Mono<AudioManager>.GetInstance().PlayLv40Bg(true);
			}
			else
			{
				Singleton2Mono<AudioManager>.GetInstance().PlayLv20Bg(true);
			}
		}
		else if (floor < 50)
		{
			Singleton2Mono<AudioManager>.GetInstance().PlayLv40Bg(true);
		}
		else if (floor == 50)
		{
			Singleton2Mono<AudioManager>.GetInstance().PlayLv50Bg();
		}
	}
	
	/// <summary>
	/// Places a tomb stone only when the saved "diedLevel" is positive and equals the current
	/// floor.
	/// </summary>
	protected void CheckTombPlace()
	{
		int @int = PlayerPrefs.GetInt("diedLevel", 0);
		if (@int > 0 && @int == GameData.GetCurrentTask())
		{
			List<Vector2> list = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
			// Returns with "diedLevel" still set when there is no free cell or no saved
			// "HeroGift", so a later build of the same floor tries again.
			if (!CommonUtils.IsNotEmpty<Vector2>(list))
			{
				return;
			}
			string @string = PlayerPrefs.GetString("HeroGift");
			if (@string == null || @string.Length <= 0)
			{
				return;
			}
			string resPath = GameData.GetBattlePath("tomb_stone");
			ElementInfo elementInfo = HelpBehavior.GenerateInstance(list, resPath, "battleLayer2", GridOccupancyType.eOccupancyAlone);
			if (elementInfo != null)
			{
				// The mask grid is bound to the tomb, and the tomb gets its matrix position.
				elementInfo.maskGrid.bindType = MaskGridBindType.eTombStone;
				TombStone component = elementInfo.objInst.GetComponent<TombStone>();
				if (component != null)
				{
					component.MatrixPos = elementInfo.matrixPos;
				}
			}
			PlayerPrefs.SetInt("diedLevel", 0);
		}
	}
	
	/// <summary>
	/// Returns true at once; the affix skills only start working 0.3 s later, in the coroutine.
	/// </summary>
	protected override bool InitAffixSkills()
	{
		base.StartCoroutine(this.DelayAffixSkillsAutoWork());
		return true;
	}
	
	/// <summary>
	/// After 0.3 s, calls AutoWork on each non-null entry of eventAffixList in list order.
	/// </summary>
	protected IEnumerator DelayAffixSkillsAutoWork()
	{
		yield return new WaitForSeconds(0.3f);
		if (GameData.eventAffixList == null)
		{
			yield return 0;
		}
		for (int i = 0; i < GameData.eventAffixList.Count; i++)
		{
			AffixSkillBase affixSkill = (AffixSkillBase)GameData.eventAffixList[i];
			if (affixSkill != null)
			{
				affixSkill.AutoWork();
			}
		}
		yield return 0;
		yield break;
	}
}
