/*
 * Accumulates triggered values into one static rate shared by every instance, needing a target.
 */
using UnityEngine;

public class BloodVialRateIncAffix : AttributeAffixBase
{
	public static float bloodVialRate = 0;
	protected override void SetEffect(float val)
	{
		if(target!=null)
		{
			bloodVialRate += val;
			Debug.Log ("BloodVialRateIncAffix trigger!");
		}
	}
}
