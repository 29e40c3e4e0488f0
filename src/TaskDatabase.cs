/*
 * Stores hero secret-mission progress in the SQLite table user_hero_secret. One method inserts a
 * row linking hero, secret id and completion rate; the other updates the rate of an existing row
 * found by its row id. Both report success only when at least one row changed.
 */
using Mono.Data.Sqlite;

public class TaskDatabase
{
	public TaskDatabase() { }

	/// <summary>
	/// 英雄秘密   
	/// </summary>
	/// <param name="hero">Hero.</param>
	/// <param name="attr">Attr.</param>
	public static bool AddHeroSecretMissionAttr(Hero hero, SecretMissionAttribute attr)
	{
		// A missing hero or attribute returns false without touching the database.
		if (!hero || attr == null)
			return false;

		string[] col = { "user_hero_id", "secret_id", "complete_rate" };
		string[] value = { hero.userHeroId.ToString(), attr.id.ToString(), attr.completeRate.ToString() };

		SqliteDataReader reader = DbManager.GetInstance().InsertIntoSpecific("user_hero_secret", col, value);
		if (reader.RecordsAffected > 0)
		{
			reader.Close();
			return true;
		}
		reader.Close();
		return false;
	}

	public static bool UpdateHeroSecretMissionAttr(SecretMissionAttribute attr)
	{
		if (attr == null)
			return false;

		string[] col = { "complete_rate" };
		string[] value = { attr.completeRate.ToString() };

		// The row is matched on its id column, using userSecretId, not the secret id.
		SqliteDataReader reader = DbManager.GetInstance().UpdateInto("user_hero_secret", col, value, "id", attr.userSecretId.ToString());
		if (reader.RecordsAffected > 0)
		{
			reader.Close();
			return true;
		}
		reader.Close();
		return false;
	}
}
