/*
 * Collects gameplay statistics per run and writes their totals to XML. The static data record
 * fills during a run; SubTotal folds it into total and starts a new data record. Save writes total
 * to a file named after the outer and inner addresses and the time. GetOuterIp uses NewWebClient,
 * so each request to the lookup pages gives up after two seconds, and any failure yields an empty
 * string.
 */
using UnityEngine;
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;

[System.Serializable]
public class LevelInfo
{
    public int levelIndex;
    public int heroLevel = 1;
}

[System.Serializable]
public class DataInfo
{
    public string startTime = string.Empty;
    public string endTime = string.Empty;
    public string outerIp = string.Empty;
    public string innerIp = string.Empty;
    public string avatarName = string.Empty;
    public int finalLvl = 1;
    public int finalFloor = 1;
    public bool isGodMode = false;
    
    public int propAppearCounts;
    public int templeAppearCounts;
    public int palaceAppearCounts;
    public int randomItemAppearCounts;
    public int gameAppearCounts;
    public int furnaceAppearCounts;
    public int shopAppearCounts;
    public int mixSucccessCounts;
    public int mixFailCounts;
    public int killNormalMonsterCounts;
    public int killNormalMonsterScores;
    
    public int killRemoteMonsterCounts;
   
    public int killEliteMonsterCounts;
    public int killEliteMonsterScores;
    public int killBossMonsterCounts;
    public int killBossMonsterScores;
    public int trapCounts;
    public int trapScores;
    public int gainedCoins;
    public int usedCoins;
    public int usedAuxiliaries;
    public int usedProps;
    public int getTokenCoins;
    public int usedTokenCoins;
    public int getSoulPoints;
    public int soulBottleUseCounts;
    public int clearBonus;
    
    public List<LevelInfo> levelInfo = new List<LevelInfo>();
    
    //method
    public bool GetTotal(DataInfo data)
	{
        // Merges another record into this total and returns false only for a null record. Text
        // fields keep the first non-empty value and god mode stays true once set, while every
        // counter is summed, so totals of 3 and 4 kills give 7.
        if (data == null)
            return false;

        if (startTime.Length <= 0)
            startTime = data.startTime;

        if (endTime.Length <= 0)
            endTime = data.endTime;

        if (avatarName.Length <= 0)
            avatarName = data.avatarName;

        if (!isGodMode)
            isGodMode = data.isGodMode;
        
        // Overwritten rather than summed: the last merged record decides the final level and
        // floor.
        finalLvl = data.finalLvl;
        finalFloor = data.finalFloor;

        propAppearCounts += data.propAppearCounts;
        templeAppearCounts += data.templeAppearCounts;
        palaceAppearCounts += data.palaceAppearCounts;
        randomItemAppearCounts += data.randomItemAppearCounts;
        gameAppearCounts += data.gameAppearCounts;
        furnaceAppearCounts += data.furnaceAppearCounts;
        shopAppearCounts += data.shopAppearCounts;
        mixSucccessCounts += data.mixSucccessCounts;
        mixFailCounts += data.mixFailCounts;
        killNormalMonsterCounts += data.killNormalMonsterCounts;
        killNormalMonsterScores += data.killNormalMonsterScores;
        
        killRemoteMonsterCounts += data.killRemoteMonsterCounts;
       
        killEliteMonsterCounts += data.killEliteMonsterCounts;
        killEliteMonsterScores += data.killEliteMonsterScores;
        killBossMonsterCounts += data.killBossMonsterCounts;
        killBossMonsterScores += data.killBossMonsterScores;
        trapCounts += data.trapCounts;
        trapScores += data.trapScores;

        gainedCoins += data.gainedCoins;
        usedCoins += data.usedCoins;

        usedAuxiliaries += data.usedAuxiliaries;
        usedProps += data.usedProps;

        getTokenCoins += data.getTokenCoins;
        usedTokenCoins += data.usedTokenCoins;

        getSoulPoints += data.getSoulPoints;
        soulBottleUseCounts += data.soulBottleUseCounts;

        clearBonus += data.clearBonus;

        // Appends this record's level entries to the total's list, keeping earlier entries.
        levelInfo.AddRange(data.levelInfo);
        
        return true;
	}

	/// <summary>
	/// Weighted score: kill, trap and clear scores count as they are, each auxiliary used adds 3
	/// and each prop adds 5. For example, 100 + 50 + 200 kill points, 2 auxiliaries, 1 prop, 10
	/// trap and 30 clear give 401.
	/// </summary>
	public int CalculateScores()
	{
		return killNormalMonsterScores + killEliteMonsterScores + killBossMonsterScores
                        + usedAuxiliaries * 3 + usedProps * 5 + trapScores + clearBonus;
	}
}

//used by get outer ip
public class NewWebClient : WebClient
{
    /// <summary>
    /// Seconds before a request gives up; 2 until Timeout is set.
    /// </summary>
    private int _timeOut = 2;
    public int Timeout
    {
        get
        {
            return _timeOut;
        }
        set
        {
            // Zero or negative values fall back to 10 seconds rather than turning the timeout off.
            if (value <= 0)
            {
                _timeOut = 10;
            }
            else
            {
                _timeOut = value;
            }
        }
    }

    protected override System.Net.WebRequest GetWebRequest(System.Uri address)
    {
        HttpWebRequest objWebRequest = (HttpWebRequest)base.GetWebRequest(address);
        // Seconds become milliseconds for both the connect and the read/write timeout, so the
        // default 2 gives 2000 ms.
        objWebRequest.Timeout = 1000 * this.Timeout;
        objWebRequest.ReadWriteTimeout = 1000 * this.Timeout;
        return objWebRequest;
    }
}

public class DataStatistics
{
    public static DataInfo data = new DataInfo();
    public static DataInfo total = new DataInfo();
    protected static string xmlDirPath = Application.persistentDataPath + "/Xml_work";
    // Where a run's statistics are uploaded (Hero.UploadStatistics): the game's address unless the
    // host sets another.
    public static string uploadHost = "203.0.113.10:8008";

    //outer ip,maybe a delay process
    public static string GetOuterIp()
    {
        try
        {
            WebClient MyWebClient = new NewWebClient();
            MyWebClient.Encoding = Encoding.Default;
            // Posts an empty body to the lookup page, whose reply names a second page in a
            // location.href assignment; that page is then fetched the same way.
            string pageHtml = MyWebClient.UploadString("http://iframe.ip138.com/ipcity.asp", string.Empty);
            Match Result = Regex.Match(pageHtml, "location.href=\"(.*)\"");
            if (Result.Success && (Result.Groups.Count > 1))
            {
                pageHtml = MyWebClient.UploadString(Result.Groups[1].Value, string.Empty);

                // The address is the text between the first '[' and the next ']' of the second
                // reply. A reply without '[' throws, and the catch turns that into an empty
                // string.
                string[] temp = pageHtml.Split('[');
                pageHtml = temp[1];
                temp = pageHtml.Split (']');
                return temp[0];
            }

        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
        }

        return string.Empty;
    }

    //inner ip
    public static string GetInnerIp()
    {
        return Network.player.ipAddress;
    }

    public static string Save()
    {
        // The file name carries both addresses and the time to the second, so two saves in the
        // same second with the same addresses share one file.
        string path = xmlDirPath + "/DataStatistics_" + total.outerIp + "_" + total.innerIp + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml";
        if (!Directory.Exists(xmlDirPath))
        {
            Directory.CreateDirectory(xmlDirPath);
        }
        if (!XmlWork.CheckExist(path))
        {
            XmlWork.CreateFile(path);
        }
        // Writes total, not data, so statistics not yet folded in by SubTotal are left out.
        XmlWork.Save<DataInfo>(path, total);
        return path;
    }
    
    public static void Reset()
    {
        data = new DataInfo();
        total = new DataInfo();
    }
    
    public static void SubTotal()
	{
        // data is replaced after merging so the same run cannot be added to total twice.
        total.GetTotal(data);
        data = new DataInfo();
    }
}
