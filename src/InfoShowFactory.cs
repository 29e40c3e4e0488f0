using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools the floating numbers (InfoShow) that show damage and healing: an instance goes back to
/// the pool when its tweens end (InfoShow.OnTweenComplete).
/// </summary>
public class InfoShowFactory
{
    protected static GameObject prefab = null;
    protected static List<GameObject> pool = new List<GameObject>();

    public static void LoadResource()
    {
        prefab = Resources.Load(GameData.GetBattlePath("info_show"), typeof(GameObject)) as GameObject;
    }

    public static void Generate(InfoShowObject info)
    {
        GameObject obj;
        if (pool.Count > 0)
        {
            obj = pool[pool.Count - 1];
            pool.RemoveAt(pool.Count - 1);
        }
        else
        {
            if (prefab == null)
            {
                LoadResource();
            }
            obj = Object.Instantiate(prefab) as GameObject;
            obj.transform.parent = GameData.GetSceneElement("battleLayer2").transform;
            obj.transform.localScale = Vector3.one;
        }
        obj.SetActive(true);
        obj.transform.position = info.pos;
        UILabel label = obj.GetComponent<UILabel>();
        label.text = info.content;
        label.color = info.color;
        InfoShow show = obj.GetComponent<InfoShow>();
        show.isCritical = info.isCritical;
        show.StartPlay();
    }

    public static void PutBackInst(GameObject inst)
    {
        inst.SetActive(false);
        pool.Add(inst);
    }

    /// <summary>
    /// Drops the pooled instances; they belong to the scene that is left.
    /// </summary>
    public static void Clean()
    {
        pool.Clear();
    }
}
