using Mono.Data.Sqlite;

public class GeniusDatabase
{
	public static bool AddGeniusAttribute()
	{
		return true;
	}


	public static bool AddGenius( GeniusAttribute attribute )
	{
		return true;
	}

	public static bool LearnGenius( GeniusAttribute attribute )
	{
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

	public static bool UpdateProperty()
	{
		SqliteDataReader reader = DbManager.GetInstance().SelectWhere("user_genius", new string[]{"*"}, new string[]{"user_id"}, new string[]{"="}, new string[]{GameData.uuid.ToString()});
		return true;
	}
}
