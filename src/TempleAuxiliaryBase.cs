/*
 * Base for the temple auxiliaries. A left click on an unused temple opens the rune-stone install
 * dialog and passes it this instance. OnSelectRuneStone then stores the stone type, applies it,
 * marks the temple used, counts the use and turns on fxObj. CheckRuneStone calls the gold, silver
 * or copper hook, which subclasses override. Any other type, such as eNone, applies nothing but
 * still uses up the temple.
 */
using UnityEngine;

/// <summary>
/// 神庙的ITEM都是一类消耗道具，激活后可选择特定符文石设置神庙效果
/// 神庙选中符文石后判断星等级(星等级用SceneStarType表示，其中SceneStarType.eNone,表示神庙安装时无符文石)
/// Hero只有一台神庙，所以符文石每次只能安装在一个神庙，不会出现重复的符文石效果
/// </summary>
public class TempleAuxiliaryBase : AuxiliaryBase
{
	//符文石类型
	public SceneStarType mainType;
	//激活的特效
	public GameObject fxObj;

	protected override void Start ()
	{
		base.Start ();
	}

	public override void OnLeftClick ()
	{
		base.OnLeftClick ();
		if (isUsed) {
			return;
		}
		//使用后，道具栏会消失，使用效果会打开符文石UI,所以该对话框会一直显示
		CommonTooltip.Instance.ShowInstalRuneStone (true, auxiliaryAttr.name, auxiliaryAttr.detail, this);
	}

	/// <summary>
	/// 符文石ui接口
	/// </summary>
	/// <param name="type">策划 标记的符文石获得方式</param>
	/// <param name="subType">星宿途径std，獾神吕玛西，海鲜神海螺之灵</param>
	public virtual void OnSelectRuneStone (SceneStarType type, SceneStarSubType subType)
	{
		if (isUsed) {
			return;
		}
		// mainType must be stored before ApplyTemple, because CheckRuneStone switches on it.
		// isUsed is set only after the hook has run.
		mainType = type;
		ApplyTemple ();
		isUsed = true;
		DataStatistics.data.usedAuxiliaries++;
		fxObj.SetActive (true);
	}

	public virtual void ApplyTemple ()
	{
		CheckRuneStone ();
	}

	protected virtual void CheckRuneStone ()
	{
		switch (mainType) {
		case SceneStarType.eGold:
			GoldEffect ();
			break;
		case SceneStarType.eSilver:	
			SilverEffect ();
			break;
		case SceneStarType.eCopper:
			CopperEffect ();
			break;
		}
	}

	protected virtual void GoldEffect ()
	{
	}

	protected virtual void SilverEffect ()
	{
	}

	protected virtual void CopperEffect ()
	{
	}
}
