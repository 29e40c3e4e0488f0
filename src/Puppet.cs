using UnityEngine;

/// <summary>
/// A puppet that fights on the hero's side: the body of a killed monster (CreatePuppet), a magic
/// call (GeneratePuppet) or a sneer npc (CreateSnearNpc). Its attributes are set by its caller.
/// </summary>
public class Puppet : Actor
{
    protected override void Awake()
    {
        // The attributes come after the puppet is made.
        if (baseAttr == null)
        {
            baseAttr = new ActorAttribute();
        }
        base.Awake();
    }

    /// <summary>
    /// At a world position, as of the body it replaces.
    /// </summary>
    public static Actor CreatePuppet(Vector3 pos)
    {
        Puppet puppet = Create("puppet");
        puppet.transform.position = pos;
        return puppet;
    }

    /// <summary>
    /// At a position on the board (MaskGrid.MatrixFit).
    /// </summary>
    public static Actor GeneratePuppet(Vector3 localPos)
    {
        Puppet puppet = Create("puppet");
        puppet.transform.localPosition = localPos;
        return puppet;
    }

    public static Actor CreateSnearNpc(Vector3 localPos)
    {
        Puppet puppet = Create("sneer_npc");
        puppet.transform.localPosition = localPos;
        return puppet;
    }

    protected static Puppet Create(string prefabName)
    {
        GameObject prefab = Resources.Load(GameData.GetBattlePath(prefabName), typeof(GameObject)) as GameObject;
        GameObject obj = Object.Instantiate(prefab) as GameObject;
        obj.name = prefabName;
        obj.transform.parent = GameData.GetSceneElement("battleLayer2").transform;
        obj.transform.localScale = Vector3.one;
        obj.SetActive(true);
        return obj.GetComponent<Puppet>();
    }
}
