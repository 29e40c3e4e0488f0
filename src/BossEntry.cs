/*
 * On click, starts a random dungeon for the task after the current one, then destroys this object.
 */
using UnityEngine;

public class BossEntry : MonoBehaviour
{

    void OnClick()
    {
        DiabloScene.StartRandomDungeon(GameData.GetCurrentTask() + 1);
        NGUITools.Destroy(gameObject);
    }
}
