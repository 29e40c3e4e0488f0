/*
 * Serializable Vector3 progression for position values that adds an m_force_position_override
 * flag, reports how many editor lines its settings take, and can copy itself field by field.
 */
using UnityEngine;

[System.Serializable]
public class ActionPositionVector3Progression : ActionVector3Progression
{
	public bool m_force_position_override;

	/// <summary>
	/// All three endpoints start at start_vec, so the value stays constant until the settings
	/// change.
	/// </summary>
	public ActionPositionVector3Progression( Vector3 start_vec ):base()
	{
		m_from=start_vec;
		m_to=start_vec;
		m_to_to=start_vec;
	}

	public override int NumEditorLines
	{
		get
		{
			if (  m_progression==ValueProgression.Constant)
			{
				return 4;
			}
			else if ( m_progression==ValueProgression.Random)
			{
				return 7;
			}
			// Constant needs 4 lines and Random 7; other progressions need 6, or 8 when
			// m_to_to_bool adds the third endpoint.
			return ( m_to_to_bool )?8:6;
		}
	}

	public ActionPositionVector3Progression CloneThis()
	{
		// The Vector3.zero passed here is replaced, because the initializer then copies m_from,
		// m_to and m_to_to.
		return new ActionPositionVector3Progression( Vector3.zero ){
			m_progression=m_progression,
			m_ease_type=m_ease_type,
			m_from=m_from,
			m_to=m_to,
			m_to_to=m_to_to,
			m_to_to_bool=m_to_to_bool,
			m_is_offset_from_last=m_is_offset_from_last,
			m_unique_randoms=m_unique_randoms,
			m_force_position_override=m_force_position_override,
			m_override_animate_per_option=m_override_animate_per_option,
			m_animate_per=m_animate_per
				};
	}

}
