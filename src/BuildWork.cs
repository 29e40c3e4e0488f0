/*
 * Computes a build version from a count that a batch script writes, runs publish scripts, resets
 * the player's saved data and changes a database file's password. VersiontWork must run the script
 * before it reads sum.txt. It stores the result in the static buildVer and in the build info
 * record, with the static mainVer as the first number.
 */
using UnityEngine;

using System.IO;
using System.Diagnostics;

public class BuildWork
{
	public static int mainVer;
	public BuildWork(){}
	
	//build version. time => master version * subVersion / milestone 
	public static float mileStone = 2150;
	/// <summary>
	/// Last version computed by VersiontWork; it stays empty until a script run exits with code 0.
	/// </summary>
	public static string buildVer = string.Empty;

	//build version by hands
	public static void VersiontWork()
	{
		Process myProcess = new Process();  
		myProcess.StartInfo.FileName = "./Assets/BuildWork/build.bat";  
		myProcess.StartInfo.UseShellExecute = false;  
		myProcess.StartInfo.RedirectStandardInput = true;  
		myProcess.StartInfo.RedirectStandardOutput = true;  
		myProcess.StartInfo.RedirectStandardError = true;  
		myProcess.StartInfo.CreateNoWindow = false;  
		myProcess.Start();
		myProcess.BeginOutputReadLine();
		myProcess.BeginErrorReadLine();
		myProcess.WaitForExit();
		
		string result = myProcess.ExitCode.ToString();
		
		UnityEngine.Debug.Log("exit code => " + result);

		if(result == "0")
		{
			StreamReader sr = File.OpenText("sum.txt"); 
			
			string tmpInfo = sr.ReadToEnd(); 
			// sum.txt is expected to hold the count right after the first colon; any text after a
			// second colon is ignored.
			string[] temp = tmpInfo.Split(':');
			int total = int.Parse(temp[1]);
			
			// The count is divided by mileStone. smallVer is ten times that ratio rounded down,
			// and facVer is its second to fifth decimals, so a ratio of 2.34567 gives 23 and 4567
			// and the version mainVer.23.4567.
			float baseVal = (float)total / (float)mileStone;
			int smallVer = Mathf.FloorToInt(baseVal * 10);
			int facVer = Mathf.FloorToInt(baseVal * 100000) % 10000;
			
			string version = mainVer.ToString() + "." + smallVer.ToString() + "." + facVer.ToString();
			UnityEngine.Debug.Log("version => " + version.ToString());
			buildVer = version;
			
			BuildInfoAttribute attr = new BuildInfoAttribute();
			attr.buildVer = buildVer;
			attr.buildTime = System.DateTime.Now.ToString("MM/dd/yyyy");
			attr.buildTimeSec = System.DateTime.Now.Ticks;
			
			attr.UpdateBuildInfo();		
				
		}
	}
	
	/// <summary>
	/// Runs batFile from publishDir with that folder as working directory, passing version as the
	/// argument when one is given, and blocks until the script exits.
	/// </summary>
	public static void StartPublish(string publishDir, string batFile, string version = null)
	{
		Process myProcess = new Process();  
		myProcess.StartInfo.FileName = publishDir + "/" + batFile;
		myProcess.StartInfo.WorkingDirectory = publishDir;
		
		if(version!=null)
			myProcess.StartInfo.Arguments = version;
		
		myProcess.StartInfo.UseShellExecute = true;  
		myProcess.StartInfo.CreateNoWindow = false;  
		myProcess.Start();
		myProcess.WaitForExit();
		
	}
	
	/// <summary>
	/// Returns the saved game to a fresh state: trial time set to now, level 0, arena level 1,
	/// stars 0, and owned data, hints, gods, events and prices reset. The shared DbManager
	/// connection is closed only after every step.
	/// </summary>
	public static void RestDatabase()
	{
		DataFactory.UpdateTrialTime(System.DateTime.Now.Ticks);
		UserPropertyAttribute.ResetUserProperty();
		UserPlayInfoAttribute.UpdateCurrentLvl(GameData.uuid, 0);
		UserPlayInfoAttribute.UpdateCurrentArenaLvl(GameData.uuid, 1);
		DataFactory.ResetGameData();
		DataFactory.ClearProperties();
		DbManager.GetInstance().DeleteAll("monster_book").Close();
		DataFactory.ClearHeroData();
		HintAttribute.ResetAllState();
		UserStarsAttribute.ResetStars(0);
		HeroDatabase.ResetLockState();	
		GeniusDatabase.ClearOwnedGeniusList();
		DataFactory.ResetAuxiliaryTemplates();
		GodAttribute.RestAllGods2Lock();
		EventAttribute.ResetEvent();
		
		HeroAttrClonePlus.ResetHeroPlus();

		EquipBaseAttribute.ResetAllPrice();
		PropAttribute.ResetAllPrice();		
		
		DbManager.GetInstance().Disconnect();		
	}
	
	
	/// <summary>
	/// Opens the file at path as a URI connection string, sets its password to the localized db_pwd
	/// text and closes the connection.
	/// </summary>
	public static void EncryptDatabase(string path)
	{
		DbManager db = new DbManager("URI=file:" + path);
		db.ChangePassword(Localization.Get("db_pwd"));
		db.Disconnect();
	}
}
