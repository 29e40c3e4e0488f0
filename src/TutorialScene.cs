/*
 * Sets up the tutorial scene. On Start it marks the scene type, makes a 5×5 grid, resets tooltips,
 * buffs, backpack, masks and props, opens the entry mask, and sets a scene-monster record whose
 * ids are 1. It also sets TutorialBattleItem's flag again so a new run counts that step before the
 * tips start.
 */
using UnityEngine;

public class TutorialScene : SceneBase<TutorialScene> {
	public MaskGrid entryMask;
	public TutorialTip tips;

	protected override void Awake()
	{
		base.Awake();
		Singleton2Mono<TutorialScene>.SetIntance(this);
	}

	// Use this for initialization
	protected override void Start () {
		base.Start();

		GameData.curSceneType = SceneType.eTutorial;

		//重置地图
		GameMacro.SetGridSize(5,5);

		CommonTooltip.Instance.ClearAll();

		HelpBehavior.InitSideBar();

		BuffManagerBase.GetInstance().Clear();
		BackpackInit.Instance.Reset(true);
		SetLevelLabel();

		MaskControl.instance.Reset();
		entryMask.gridState = GridState.eUnblock;
		entryMask.ChangeGameStateForBlockGrid(entryMask.gridState);

		GameData.InitIsSkullInfo();

		GameData.curSceneMonster = new SceneMonsterAttribute();
		GameData.curSceneMonster.tcId = 1;
		GameData.curSceneMonster.eliteTcId = 1;
		GameData.curSceneMonster.rsId = 1;

		PropUIManager.ClearAllProp();
		PropUIManager.SetPropPanel(DbObjectBase<PropAttribute>.getClassWithId(13, false), 0);
		MagicBltUI.IncreaseValToMax();
		TutorialBattleItem.isFirstShow = true;

		tips.Init();
	}

	private void SetLevelLabel() {
		BackpackInit.Instance.SetLevel(0);
	}
}
