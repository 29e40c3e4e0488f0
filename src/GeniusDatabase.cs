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

	public static bool UpdateProperty()
	{
		SqliteDataReader reader = DbManager.ins().select("user_genius", new string[]{"user_id"}, new string[]{GameData.userId.ToString()});
		return true;
	}
}
