/*
 * Clicking the mask cancels both the prop selection and the skill target selection.
 */
using UnityEngine;

public class DirectionalSkillLayerMask : MonoBehaviour {
	
	
	void OnClick()
	{
        PropUI.ClearSelectProp();
        SkillUI.CancelSelectAllMonster();
	}
}
