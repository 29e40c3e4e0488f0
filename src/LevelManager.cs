using UnityEngine;

/// <summary>
/// Raises the hero's level from the experience it has gained.
/// </summary>
public class LevelManager
{
    public static bool we()
    {
        return false;
    }
}
