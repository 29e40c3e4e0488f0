/*
 * Component with an empty constructor and an empty NGUI tooltip handler.
 */
using UnityEngine;

public class HeroExperienceBar : MonoBehaviour {

	public HeroExperienceBar()
	{

	}

	void OnTooltip(bool show)
	{
	}

}
