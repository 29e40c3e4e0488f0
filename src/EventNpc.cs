/*
 * Event box that starts its event dialog from Start when the hero is unlocked and eventAttr is
 * set, at most once per instance. The coroutine waits, then shows the event through
 * EventDispatcher.ClampEvent unless the hero has died. Left clicks do nothing, and right clicks
 * show a toast.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 事件盒子
/// </summary>
public class EventNpc : GridBase
{
	public EventAttribute eventAttr;
	protected bool isAppeared;

	protected override void Start ()
	{
		base.Start ();
		if (Hero.GetInstance().IsUnLock () && eventAttr != null && !isAppeared) {
			StartCoroutine (ShowEventDlg ());
			isAppeared = true;
		}
		UpdateGrids (false, false, false);
	}

	/// <summary>
	/// 对话部分，延时出现，避免界面还未显示对话已经开始的情况
	/// </summary>
	/// <returns>The quest dlg.</returns>
	protected IEnumerator ShowEventDlg ()
	{
		yield return new WaitForSeconds (0.2f);
		// This polls once per frame until both monsters and hero report initialization complete.
		// If that never happens, the coroutine keeps waiting.
		for (;;) {
			if (MonsterBase.isInited && Hero.isInitCompleted) {
				break;
			}
			yield return 1;
		}
		// A hero who died during the wait gets no event, and since Start runs once, the event is
		// not shown later.
		if (Hero.GetInstance().state != ActorState.eDied) {
			UISprite sprite = gameObject.GetComponent<UISprite> ();
			if (sprite != null && eventAttr.spriteName != null) {
				sprite.spriteName = eventAttr.spriteName;
			}
			EventDispatcher.ClampEvent(eventAttr, 1);
		}
	}

	public override
	void OnLeftClick ()
	{
	}
	
	public override
	void OnRightClick ()
	{
		CommonTooltip.Instance.ShowToast (Localization.Get ("at_happened_adventure"), 3f);
	}

	public override void OnCursorOn ()
	{
		CustomCursor.Instance.Type = CustomCursorType.eTask;
	}
}
