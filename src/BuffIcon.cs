/*
 * Buff and debuff icon data. The base class holds a remaining count and returns empty strings.
 * BuffIcon looks up its sprite, name and detail from BuffInfoAttribute by its buff state. The
 * static helpers return null when a state has no info.
 */
using UnityEngine;

public class BuffDebuffIconBase
{
	public int leftCount;

	public virtual string GetSpriteName()
	{
		// The base defaults are empty strings, while the BuffIcon helpers return null for unknown
		// states, so callers can get either one.
		return string.Empty;
	}

	public virtual string GetName()
	{
		return string.Empty;
	}

	public virtual string GetDetail()
	{
		return string.Empty;
	}
}

public class BuffIcon : BuffDebuffIconBase {
	public ActorBuffState buffType;

	public override string GetSpriteName()
	{
		return GetBuffSpriteNameByType(buffType);
	}

	public override string GetName()
	{
		return GetBuffName(buffType);
	}

	public override string GetDetail()
	{
		return GetBuffDetail(buffType);
	}

	public static string GetBuffSpriteNameByType(ActorBuffState state)
	{
		BuffInfoAttribute attr = BuffInfoAttribute.GetInfoByType(state);
		if(attr == null)
		{
			return null;
		}
		return attr.spriteName;
	}

	public static string GetBuffName(ActorBuffState state)
	{
		BuffInfoAttribute attr = BuffInfoAttribute.GetInfoByType(state);
		if(attr == null)
		{
			return null;
		}
		return attr.name;
	}

	public static string GetBuffDetail(ActorBuffState state)
	{
		BuffInfoAttribute attr = BuffInfoAttribute.GetInfoByType(state);
		if(attr == null)
		{
			return null;
		}
		return attr.detail;
	}

	/// <summary>
	/// Reads the count from the buff manager's map. A state missing from the map counts as zero.
	/// </summary>
	public static int GetBuffCount(ActorBuffState state)
	{
		if(BuffManagerBase.GetInstance().buffCountMap.ContainsKey(state))
		{
			return BuffManagerBase.GetInstance().buffCountMap[state];
		}
		else
		{
			return 0;
		}
	}
}
