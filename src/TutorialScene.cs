using UnityEngine;

public class TutorialScene : SceneBase<TutorialScene> {
	public MaskGrid entryMask;
	public TutorialTip tips;

	protected override void Awake()
	{
		// Registered so singleton lookups of TutorialScene return this instance.
		base.Awake();
		Singleton2Mono<TutorialScene>.SetIntance(this);
	}

	// Use this for initialization
	protected override void Start () {
		base.Start();

		// Set first; tutorial objects check this scene type before advancing steps.
		GameData.gameSceneType = SceneType.eTutorial;

		//重置地图
		GameMacro.SetMapMaxIndex(5,5);

		CommonTooltip.Instance.ClearAll();

		HelpBehavior.InitSideBar();

		BuffManagerBase.GetInstance().Clear();
		BackpackInit.Instance.Reset(true);
		SetLevelLabel();

		MaskControl.instance.Reset();
		entryMask.gridState = GridState.eUnblock;
		entryMask.Init();

		GameData.InitScene();

		// Fresh scene settings with table ids of 1; maxLvl is left at its default.
		GameData.sceneMonsterAttribute = new SceneMonsterAttribute();
		GameData.sceneMonsterAttribute.tcId = 1;
		GameData.sceneMonsterAttribute.eliteTcId = 1;
		GameData.sceneMonsterAttribute.rsId = 1;

		PropUIManager.InitPropsPanel();
		PropUIManager.AddProp(DbObjectBase<PropAttribute>.LoadById(13, false), 0);
		MagicBltUI.IncreaseValToMax();
		// Lets the tutorial battle item advance the step again in this run.
		TutorialBattleItem.isFirstShow = true;

		tips.Init();
	}

	private void SetLevelLabel() {
		BackpackInit.Instance.SetLevel(0);
	}
}
