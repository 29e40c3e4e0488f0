/*
 * On finishing, hides the assigned monster if there is one, then destroys this effect.
 */
using UnityEngine;

public class PropSwordFx : FxWorkBase
{
	[HideInInspector]
	public Monster monster;

	protected override void EndWork()
	{
		base.EndWork();
		if (this.monster)
		{
			this.monster.gameObject.SetActive(false);
		}
		NGUITools.Destroy(base.gameObject);
	}
}
