/*
 * 数据库操作科目: User
 * 
 */
using Mono.Data.Sqlite;
public class UserDatabase : DbObjectBase<UserDatabase>
{

	public UserDatabase() { }

	public static bool Login(string username, string password)
	{
		return JalravikUserAttribute.Login(username, password);
	}

    // Saves the user's property row (gold and token coins) held in GameData.curUserProp.
    public static void SaveDatabase() {
        if (GameData.curUserProp != null) {
            GameData.curUserProp.updateInstanceMy(null, null);
        }
    }

    public static void Logout() {
        // Logging out drops the user table, so the stored login is gone until the next login.
        DbManager.GetInstance().DropTableUser();
    }
}
