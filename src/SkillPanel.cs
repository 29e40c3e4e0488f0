using UnityEngine;

/// <summary>
/// The skill bar panel of the battle page.
/// </summary>
public class SkillPanel : MonoBehaviour
{
    public static SkillPanel mInstance = null;

    public void SetSkillEnable(bool flag)
    {
    }
}
