/*
 * Single-use auxiliary. The first left click plays sheet 1 of its animation, calls
 * EtchAffix.Cleaner and counts the use, and isUsed makes later clicks do nothing.
 */
using UnityEngine;

/// <summary>
/// 蚀洗
/// </summary>
public class EtchCleaner : AuxiliaryBase
{
	public MutiSpriteAnimation spriteAni;

	protected override void Start ()
	{
		base.Start ();
	}

	public override void OnLeftClick ()
	{
		base.OnLeftClick ();
		if (!isUsed) {
			isUsed = true;
			spriteAni.PlayAtSheetIndex (1, false);
			EtchAffix.Cleaner ();
			DataStatistics.data.usedAuxiliaries++;
		}
	}
}
