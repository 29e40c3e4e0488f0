/*
 * Shows and hides one info button through static members. Start stores this object and hides it,
 * DisplayNewInfo records a monster and shows the button, and a click or TriggerClick clears the
 * monster and hides the button. Static calls made before Start find infoBtn unset.
 */
using UnityEngine;

public class NewInfoManager : ObjectBase
{
	protected static GameObject infoBtn;

	protected static MonsterBase monsterInfo;

	protected override void Start()
	{
		NewInfoManager.infoBtn = base.gameObject;
		NewInfoManager.infoBtn.SetActive(false);
	}

	public static void SetMonster(MonsterBase monster)
	{
		NewInfoManager.monsterInfo = monster;
	}

	/// <summary>
	/// Passing null keeps the monster set earlier.
	/// </summary>
	public static void DisplayNewInfo(MonsterBase monster = null)
	{
		if (monster != null)
		{
			NewInfoManager.SetMonster(monster);
		}
		NewInfoManager.infoBtn.SetActive(true);
	}

	public static void HideNewInfo()
	{
		NewInfoManager.SetMonster(null);
		// The null check lets HideNewInfo run before Start has stored the button.
		if (NewInfoManager.infoBtn != null)
		{
			NewInfoManager.infoBtn.SetActive(false);
		}
	}

	protected override void OnClick()
	{
		UnityEngine.Debug.Log("click");
		NewInfoManager.HideNewInfo();
	}

	public static void TriggerClick()
	{
		NewInfoManager.infoBtn.GetComponent<NewInfoManager>().OnClick();
	}
}
