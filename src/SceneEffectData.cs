/*
 * Serializable holders that pair a name with EffectManager references, with an optional random
 * effect or a position offset.
 */
using UnityEngine;

[System.Serializable]
public class BasicEffectData
{
	public string m_name;
	public EffectManager m_effect_sync;
	public EffectManager m_effect_random;
}

[System.Serializable]
public class SceneEffectData
{
	public string m_name;
	public EffectManager m_effect_sync;
	public Vector3 m_position_offset;
}
