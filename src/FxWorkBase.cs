/*
 * Base lifecycle for skill effects. Start calls BeginWork, which plays the begin sound. The first
 * Update that does not end calls PlayWork once. From then on, each Update checks CheckEnd, and
 * when it returns true, EndWork runs once. Subclasses override these hooks to apply gameplay
 * results or to destroy the object. The creator sets Owner, Target and the positions.
 */
using UnityEngine;

public class FxWorkBase : ObjectBase
{
    protected Actor owner;
    protected Actor target;

    protected Vector3 startPosition;                       //  起始位置

    protected Vector3 endPosition;                         //  终点位置
    public AudioClip beginAudio;
    public AudioClip playAuido;
    public AudioClip endAudio;

    /// <summary>
    /// 战斗攻击者
    /// </summary>
    public Actor Owner
    {
        get
        {
            return owner;
        }
        set
        {
            owner = value;
        }
    }

    /// <summary>
    /// 攻击目标
    /// </summary>
    public Actor Target
    {
        get
        {
            return target;
        }
        set
        {
            target = value;
        }
    }

    public Vector3 StartPos
    {
        get { return startPosition; }
        set
        {
            startPosition = value;
        }
    }

    public Vector3 EndPos
    {
        get { return endPosition; }
        set
        {
            endPosition = value;
        }
    }

    /// <summary>
    /// 根据资源路径实例化特效
    /// </summary>
    /// <param name="pathName"></param>
    /// <returns></returns>
    public static GameObject InstantiateFx(string pathName)
    {
        GameObject go = null;

        var prefab = Resources.Load(pathName, typeof(GameObject)) as GameObject;

        if (prefab)
        {
            go = Object.Instantiate(prefab) as GameObject;
        }

        return go;
    }
    /// <summary>
    /// One-shot guards: PlayWork and EndWork each run at most once.
    /// </summary>
    private bool hasDoneCenter = false;
    private bool hasDoneEnd = false;
    protected override void Start()
    {        
        BeginWork();
    }

    protected override void Update()
    {
        // Once hasDoneEnd is set, CheckEnd is no longer called. If the end comes on the very first
        // Update, PlayWork still runs on a later frame.
        if (!hasDoneEnd && CheckEnd())
        {
            EndWork();
        }else if (!hasDoneCenter)
        {
            PlayWork();
        }
    }

    /// <summary>
    /// Default end condition. It requires a ParticleSystem on this object and counts child systems
    /// too.
    /// </summary>
    protected virtual bool CheckEnd()
    {
        return !GetComponent<ParticleSystem>().IsAlive(true);
    }

    protected virtual void BeginWork()
    {
        if (beginAudio != null)
        {
            AudioManager.GetInstance().PlaySoundFx(beginAudio, 1f, false);
        }
    }

    protected virtual void PlayWork()
    {
        hasDoneCenter = true;
        if (playAuido != null)
        {
            AudioManager.GetInstance().PlaySoundFx(playAuido, 1f, false);
        }
    }

    protected virtual void EndWork()
    {
        hasDoneEnd = true;
        if (endAudio != null)
        {
            AudioManager.GetInstance().PlaySoundFx(endAudio, 1f, false);
        }
    }
}
