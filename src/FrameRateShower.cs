using UnityEngine;

public class FrameRateShower : MonoBehaviour
{
    private float timeA;
    //fps
    public int fps = 0;
    public int lastFPS = 0;

    public GUIStyle textStyle;

    void Start()
    {
        // Caps the frame rate at the display refresh, so the number shown will not go above it.
        QualitySettings.vSyncCount = 1;
        timeA = Time.timeSinceLevelLoad;

        DontDestroyOnLoad(this);

        textStyle.fontSize = 24;
        textStyle.normal.textColor = Color.white;

    }

    void Update()
    {
        // The level time starts again at each scene load, while this object is kept across scenes,
        // so the count starts again with it.
        if (Time.timeSinceLevelLoad < timeA)
        {
            timeA = Time.timeSinceLevelLoad;
            fps = 0;
        }
        // Counts frames for about one second, then shows the count. The +1 includes the frame that
        // ends the window.
        if (Time.timeSinceLevelLoad - timeA <= 1)
        {
            fps++;
        }
        else
        {
            lastFPS = fps + 1;
            timeA = Time.timeSinceLevelLoad;
            fps = 0;
        }
    }

    void OnGUI()
    {
        GUI.Label(new Rect(Screen.width * 0.8f, 20, 50, 50), "FPS : " + lastFPS, textStyle);
    }
}
