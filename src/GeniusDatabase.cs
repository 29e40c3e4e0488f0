using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

public class GeniusDatabase
{
	// The genius definitions (genius_templete) with their star costs (genius_rs_templete), one
	// for each sub type, go into GameData.geniusDictionary; a cost is the player's own star row.
	public static bool AddGeniusAttribute()
	{
		List<GeniusAttribute> geniusList = GeniusAttribute.getClassArray();
		List<GeniusRequireAttribute> requireList = GeniusRequireAttribute.getClassArray();
		GameData.geniusDictionary.Clear();
		if (geniusList == null)
		{
			return false;
		}

		foreach (GeniusAttribute attr in geniusList)
		{
			if (!GameData.forceChinese)
			{
				// English text replaces the Chinese unless forceChinese is set.
				attr.geniusName = attr.geniusNameEn;
				attr.Detail = attr.DetailEn;
			}
			if (requireList != null)
			{
				foreach (GeniusRequireAttribute require in requireList)
				{
					// Each matching cost adds a star row and its required count at the same index,
					// so the two lists stay parallel.
					if (require.type == attr.type && require.level == attr.level)
					{
						attr.requireStarList.Add(UserStarsAttribute.GetStarAttrByType(GameData.userStarsList, require.starType, require.starSubType));
						attr.requireStarNumList.Add(require.reqVal);
					}
				}
			}
			// One genius per subType; a later one with the same subType replaces the earlier.
			GameData.geniusDictionary[attr.subType] = attr;
		}
		return UpdateProperty();
	}


	// Saves that the user learned the genius: a user_genius row of the user and the genius.
	public static bool AddGenius( GeniusAttribute attribute )
	{
		SqliteDataReader reader = DbManager.GetInstance().InsertIntoSpecific("user_genius", new string[]{"user_id", "genius_id"}, new string[]{GameData.uuid, attribute.id.ToString()});
		bool added = reader.RecordsAffected > 0;
		reader.Close();
		return added;
	}

	public static bool LearnGenius( GeniusAttribute attribute )
	{
		// The flag is set before the insert and stays set whatever it returns.
		attribute.isLearned = true;
		return AddGenius( attribute );
	}

	// Every genius is unlearned again and the user's user_genius rows are deleted.
	public static void ClearOwnedGeniusList()
	{
		foreach (GeniusAttribute attr in GameData.geniusDictionary.Values)
		{
			attr.isLearned = false;
		}
		DbManager.GetInstance().Delete("user_genius", new string[]{"user_id"}, new string[]{GameData.uuid}).Close();
	}

	// Re-reads the user's user_genius rows: a genius is learned when a row names it.
	public static bool UpdateProperty()
	{
		foreach (GeniusAttribute attr in GameData.geniusDictionary.Values)
		{
			// Cleared first so a genius without a row is unlearned again.
			attr.isLearned = false;
		}
		SqliteDataReader reader = DbManager.GetInstance().SelectWhere("user_genius", new string[]{"*"}, new string[]{"user_id"}, new string[]{"="}, new string[]{GameData.uuid.ToString()});
		while (reader.Read())
		{
			foreach (GeniusAttribute attr in GameData.geniusDictionary.Values)
			{
				if (attr.id == Convert.ToInt32(reader["genius_id"]))
				{
					attr.isLearned = true;
				}
			}
		}
		reader.Close();
		return true;
	}
}
