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

    public static void Logout() {
        // Logging out drops the user table, so the stored login is gone until the next login.
        DbManager.Instance.DropTableUser();
    }
}
