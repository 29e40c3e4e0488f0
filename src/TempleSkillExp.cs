/*
 * Temple buff whose SetEffect does nothing; disabling only writes a log line.
 */
using UnityEngine;

public class TempleSkillExp : TempleSkillBase
{
	public TempleSkillExp(TempleAttribute attr): base(attr) {
		
	}
	public override void SetEffect ()
	{
		
	}
	public override void DisableEffect ()
	{
		Debug.Log("experience restore to normal");
	}
}
