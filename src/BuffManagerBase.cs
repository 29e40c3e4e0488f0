/*
 * Keeps the hero's active buffs and debuffs: a count per state and, for each state, an optional
 * effect object on the hero's battle layer and an optional icon in the hero's buff or debuff grid.
 * setBuff and setDeBuff are the entry points: a nonzero count creates whatever object that state
 * still lacks, and a zero count destroys that state's objects and forgets it. Clear destroys all
 * objects and empties every map. Other code reads the count maps, as DebuffIcon.GetDebuffCount
 * does.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuffManagerBase
{
    private static BuffManagerBase instance;
    protected Vector2 startPos = new Vector2((float)GameMacro.heroPanelX, (float)GameMacro.heroPanelY);

    /// <summary>
    /// A state whose count is set to zero is removed, not stored, so a missing key means zero.
    /// </summary>
    public Dictionary<ActorBuffState, int> buffCountMap = new Dictionary<ActorBuffState, int>();
    public Dictionary<ActorDebuffState, int> deBuffCountMap = new Dictionary<ActorDebuffState, int>();

    /// <summary>
    /// Effects and icons are tracked apart because a state can have one without the other, e.g. a
    /// buff with no case in the effect switch can still get an icon.
    /// </summary>
    protected Dictionary<ActorBuffState, GameObject> buffMap = new Dictionary<ActorBuffState, GameObject>();
    protected Dictionary<ActorDebuffState, GameObject> deBuffMap = new Dictionary<ActorDebuffState, GameObject>();
    protected Dictionary<ActorBuffState, GameObject> buffIconMap = new Dictionary<ActorBuffState, GameObject>();
    protected Dictionary<ActorDebuffState, GameObject> deBuffIconMap = new Dictionary<ActorDebuffState, GameObject>();

    private BuffManagerBase()
    {
    }


    /// <summary>
    /// Creates the instance on first call; the constructor is private, so this is the only way to
    /// get one.
    /// </summary>
    public static BuffManagerBase GetInstance()
    {
        if (instance == null)
        {
            instance = new BuffManagerBase();
        }
        return instance;
    }

	/// <summary>
	/// Destroys the objects while the maps still reference them, then empties all six maps, so
	/// every count afterwards reads as absent.
	/// </summary>
	public void Clear()
    {
        foreach (var item in this.buffMap.Values)
        {
            NGUITools.Destroy(item);
        }
        foreach (var item in this.deBuffMap.Values)
        {
            NGUITools.Destroy(item);
        }
        foreach (var item in this.buffIconMap.Values)
        {
            NGUITools.Destroy(item);
        }
        foreach (var item in this.deBuffIconMap.Values)
        {
            NGUITools.Destroy(item);
        }

        this.buffMap.Clear();
        this.deBuffMap.Clear();
        this.buffIconMap.Clear();
        this.deBuffIconMap.Clear();

        this.buffCountMap.Clear();
        this.deBuffCountMap.Clear();
    }

    /// <summary>
    /// The count is stored first and removed again when zero; any nonzero value takes the create
    /// path, and objects that already exist are kept, so a repeat call only updates the number.
    /// </summary>
    public void setBuff(ActorBuffState state, int count)
    {
        this.buffCountMap[state] = count;
        if (count == 0)
        {
            this.buffCountMap.Remove(state);
            if (this.buffMap.ContainsKey(state))
            {
                GameObject buff = this.buffMap[state];
                NGUITools.Destroy(buff);
                this.buffMap.Remove(state);
            }
            if (this.buffIconMap.ContainsKey(state))
            {
                GameObject buffIcon = this.buffIconMap[state];
                NGUITools.Destroy(buffIcon);
                this.buffIconMap.Remove(state);

                // Removing an icon leaves a gap, so the remaining icons are laid out again.
                this.RefreshBuffIconPosition();
            }
        }
        else
        {
            //Buff
            if (!this.buffMap.ContainsKey(state))
            {
                // Only the five listed states have an effect on the hero; others leave spriteName
                // empty and go straight to the icon step.
                var spriteName = string.Empty;
                var localPosOffset = Vector3.zero;
                switch (state)
                {
                    case ActorBuffState.eDmg2Hp:
                        spriteName = "skill_mxj";
                        localPosOffset = new Vector3(1, -5, 0);
                        break;
                    case ActorBuffState.eSacrifice:
                        spriteName = "skill_xxg_Bats";
                        localPosOffset = new Vector3(-25, 9, 0);
                        break;
                    case ActorBuffState.ePhysicalImmune:
                        spriteName = "skill_block";
                        localPosOffset = new Vector3(0, -5, 0);
                        break;
                    case ActorBuffState.eDodgeCall:
                        spriteName = "skill_dodge";
                        localPosOffset = new Vector3(1, -5, 0);
                        break;
                    case ActorBuffState.eReflect:
                        spriteName = "skill_reflection";
                        localPosOffset = new Vector3(1, -5, 0);
                        break;
                    default:
                        break;
                }
                if (!string.IsNullOrEmpty(spriteName))
                {
                    // The prefab path comes from GameData.GetEffectStr; if it fails to load, no
                    // entry is added, so the next nonzero call tries again.
                    var go = Resources.Load(GameData.GetEffectStr(spriteName)) as GameObject;
                    if (go != null)
                    {
                        var effect = GameObject.Instantiate(go) as GameObject;
                        effect.transform.parent = Hero.GetInstance().battleLayer3.transform;
                        effect.transform.localScale = Vector3.one;
                        // Placed at the hero panel origin plus the per-state offset, e.g.
                        // eSacrifice at (heroPanelX - 25, heroPanelY + 9).
                        effect.transform.localPosition = new Vector3(GameMacro.heroPanelX, GameMacro.heroPanelY, 0) + localPosOffset;

                        this.buffMap.Add(state, effect);
                    }
                }
            }

            //Icon
            if (!this.buffIconMap.ContainsKey(state))
            {
                // Each icon clones hero.buffIconBase, is switched active, named after its state
                // and given this sprite name; a state without a sprite name gets no icon.
                var spriteName = BuffIcon.GetBuffSpriteNameByType(state);
                if (!string.IsNullOrEmpty(spriteName))
                {
                    var hero = Hero.GetInstance();
                    var buffIcon = GameObject.Instantiate(hero.buffIconBase) as GameObject;
                    buffIcon.SetActive(true);
                    buffIcon.name = state.ToString();
                    buffIcon.transform.parent = hero.buffGrid.transform;
                    buffIcon.transform.localScale = Vector3.one;

                    var sprite = buffIcon.GetComponent<UISprite>();
                    sprite.spriteName = spriteName;

                    this.buffIconMap.Add(state, buffIcon);
                }

                this.RefreshBuffIconPosition();
            }
        }
    }

    /// <summary>
    /// Follows setBuff for debuffs: same count rules, effects from its own switch, icons placed in
    /// hero.debuffGrid but cloned from the same buffIconBase.
    /// </summary>
    public void setDeBuff(ActorDebuffState state, int count)
    {
        this.deBuffCountMap[state] = count;
        if (count == 0)
        {
            this.deBuffCountMap.Remove(state);
            if (this.deBuffMap.ContainsKey(state))
            {
                GameObject debuff = this.deBuffMap[state];
                NGUITools.Destroy(debuff);
                this.deBuffMap.Remove(state);
            }
            if (this.deBuffIconMap.ContainsKey(state))
            {
                GameObject debuffIcon = this.deBuffIconMap[state];
                NGUITools.Destroy(debuffIcon);
                this.deBuffIconMap.Remove(state);

                this.RefreshDeBuffIconPosition();
            }
        }
        else
        {
            //Debuff
            if (!this.deBuffMap.ContainsKey(state))
            {
                var spriteName = string.Empty;
                var localPosOffset = Vector3.zero;
                switch (state)
                {
                    // eBleed keeps a zero offset, so its effect sits exactly at the hero panel
                    // origin.
                    case ActorDebuffState.eBleed:
                        spriteName = "hurt_hero";
                        break;
                    case ActorDebuffState.ePoison:
                        spriteName = "zhongdu_hero";
                        localPosOffset = new Vector3(2, -5, 0);
                        break;
                    default:
                        break;
                }
                if (!string.IsNullOrEmpty(spriteName))
                {
                    var go = Resources.Load(GameData.GetEffectStr(spriteName)) as GameObject;
                    if (go != null)
                    {
                        var effect = GameObject.Instantiate(go) as GameObject;
                        effect.transform.parent = Hero.GetInstance().battleLayer3.transform;
                        effect.transform.localScale = Vector3.one;
                        effect.transform.localPosition = new Vector3(GameMacro.heroPanelX, GameMacro.heroPanelY, 0) + localPosOffset;

                        this.deBuffMap.Add(state, effect);
                    }
                }
            }

            //Icon
            if (!this.deBuffIconMap.ContainsKey(state))
            {
                var spriteName = DebuffIcon.GetDebuffSpriteNameByType(state);
                if (!string.IsNullOrEmpty(spriteName))
                {
                    var hero = Hero.GetInstance();
                    var debuffIcon = GameObject.Instantiate(hero.buffIconBase) as GameObject;
                    debuffIcon.SetActive(true);
                    debuffIcon.name = state.ToString();
                    debuffIcon.transform.parent = hero.debuffGrid.transform;
                    debuffIcon.transform.localScale = Vector3.one;

                    var sprite = debuffIcon.GetComponent<UISprite>();
                    sprite.spriteName = spriteName;

                    this.deBuffIconMap.Add(state, debuffIcon);
                }

                this.RefreshDeBuffIconPosition();
            }
        }
    }

    /// <summary>
    /// Lays icons out in the dictionary's enumeration order: y rises by 18 per icon and each group
    /// of three moves x 20 further left, by integer division; e.g. the fifth icon (count 4) goes to
    /// (-20, 72).
    /// </summary>
    private void RefreshBuffIconPosition()
    {
        int count = 0;
        foreach (var item in this.buffIconMap.Values)
        {
            item.transform.localPosition = new Vector3(-(count / 3 * 20), 0 + count * 18, 0);

            count++;
        }
    }

    /// <summary>
    /// Same layout as the buff icons but shifted to the right, e.g. count 4 gives (20, 72).
    /// </summary>
    private void RefreshDeBuffIconPosition()
    {
        int count = 0;
        foreach (var item in this.deBuffIconMap.Values)
        {
            item.transform.localPosition = new Vector3(count / 3 * 20, 0 + count * 18, 0);

            count++;
        }
    }
}
