/*
 * Turns the board into chasms one grid at a time. Every second AutoWork call makes a random usable
 * grid a chasm and drops it from the usable list. Once none remain, it opens the special door,
 * calls DecreaseHP(1f) on the target and returns false to stop.
 */
using UnityEngine;

public class DisappearingSpecialScene : SkillBase 
{

	protected int  step;
    protected int  stepInterval = 1;

	public DisappearingSpecialScene()
	{
		isTargetSelf = true;
		isSkillEffectTeammates = true;
		isSkillEnabled = true;
		isImmediate = false;
	}


	public override bool AutoWork()
	{

		if(!base.AutoWork())
		{
			return false;
		}

		if (step == stepInterval)
		{
	        step = 0;

			if(GameData.usableGridList.Count > 0)
			{
				int index = UnityEngine.Random.Range(0,GameData.usableGridList.Count);
				Vector2 matrixPos = GameData.usableGridList[index];

	            InteractivePool.GenerateTerrain (matrixPos, TerrainType.eChasm, true);
				GameData.usableGridList.RemoveAt(index);
			}
	    }
	    else
	    {
	        step++;
	    }
		
		if(GameData.usableGridList.Count <= 0)
		{
			GameData.OpenSpecialDoor();
			targetActor.DecreaseHP(1f);

			return false;
		}

		return true;
	}
	
}
