using UnityEngine;

/// <summary>
/// The skill bar panel of the battle page; its skill buttons take clicks only while enabled.
/// </summary>
public class SkillPanel : MonoBehaviour
{
    public static SkillPanel mInstance = null;

    public SkillUIBase[] skillUIs;

    void Awake()
    {
        mInstance = this;
    }

    void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

    public void SetSkillEnable(bool flag)
    {
        for (int i = 0; i < skillUIs.Length; i++)
        {
            skillUIs[i].enabled = flag;
        }
    }
}
