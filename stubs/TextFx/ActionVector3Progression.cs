// Stand-in for the TextFx plug-in: the base of an animation value that goes from a Vector3 to
// another (and on to a third with m_to_to_bool). ActionPositionVector3Progression derives from it.
using UnityEngine;

[System.Serializable]
public abstract class ActionVector3Progression
{
	public ValueProgression m_progression;
	public EasingEquation m_ease_type;
	public bool m_is_offset_from_last;
	public bool m_to_to_bool;
	public bool m_unique_randoms;
	public bool m_override_animate_per_option;
	public AnimatePerOptions m_animate_per;
	public Vector3 m_from;
	public Vector3 m_to;
	public Vector3 m_to_to;

	public ActionVector3Progression()
	{
	}

	/// <summary>
	/// The number of inspector lines the settings take.
	/// </summary>
	public abstract int NumEditorLines { get; }
}
