/*
 * Shows a development build banner near the lower right corner and is kept across scene loads as
 * the registered singleton instance. Start replaces the default version and date with the stored
 * build info when there is any. OnGUI picks a label suffix from the static buildType each frame.
 */
using UnityEngine;

public class DevelopmentInfo : Singleton2Mono<DevelopmentInfo>
{
    public static DevelopmentInfo mInstance;

    //the version of the game
    public string version = "0.9";
    /// <summary>
    /// Defaults to the date the component was created; Start overrides it only when build info
    /// exists.
    /// </summary>
    public string date = System.DateTime.Now.ToString("MM/dd/yyyy");
    public static BuildType buildType = BuildType.ePlayer;
    public static bool forceChinese = true;

    private void Awake()
    {
        Object.DontDestroyOnLoad(gameObject);
        Singleton2Mono<DevelopmentInfo>.SetIntance(this);
    }


    void Start()
    {
        textStyle.fontSize = 12;
        textStyle.normal.textColor = Color.white;
        textStyle.alignment = TextAnchor.MiddleRight;

        //attr
        BuildInfoAttribute attr = BuildInfoAttribute.GetBuildInfo();

        if (attr != null)
        {
            version = attr.buildVer;
            date = attr.buildTime;
        }
    }

    public GUIStyle textStyle;

    void OnGUI()
	{
		string platform = string.Empty;
		// eTesting and ePlayer share one label; a build type not listed here leaves the suffix
		// empty.
		switch(buildType)
		{
		case BuildType.eIndiecade:
			platform = " For IndieCade";
			break;
		case BuildType.eIGF:
			platform = " For IGF-China";
			break;
		case BuildType.eTesting:
		case BuildType.ePlayer:
			platform = " For Testing";
			break;
		case BuildType.eSonkwo:
			platform = " For Sonkwo";
			break;
		case BuildType.eGameConnection:
			platform = "For Game-Connection";
			break;
		}
		
		GUI.Label(new Rect(Screen.width*0.95f,Screen.height*0.94f,30,18), 
			"Development Build" + platform + "[" + version + "] " + date
			+ "\n Copyright 2012-2014 Jalravik Ltd.\n All rights reserved.", textStyle);
	}
}
