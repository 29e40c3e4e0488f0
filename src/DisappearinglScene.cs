/*
 * Turns opened grids into chasms one at a time. It records which grids count as gone in one of two
 * static lists, chosen by scene type. Each AutoWork call first marks every opened grid that holds
 * a monster, key, portal or terrain object as gone. On every second call it then picks a random
 * opened grid not yet gone, hides the items on it, makes it a chasm and marks it. When the gone
 * count reaches the opened count, it opens the special door and calls DecreaseHP(1f) on the
 * target.
 */
using UnityEngine;
using System.Collections.Generic;

public class DisappearinglScene : SkillBase 
{
	protected static List<Vector2> disappearedGridListOfMainScene = new List<Vector2>();
	protected static List<Vector2> disappearedGridListOfSubScene = new List<Vector2>();
	/// <summary>
	/// Being static, the per-scene lists are shared by all instances. This reference only points at
	/// one of them, and it stays null until SetDisappearedList runs in an eMain or eSubCommon
	/// scene.
	/// </summary>
	protected static List<Vector2> disappearedGridList = null; 
    protected    int  step;
    protected    int  stepInterval = 1;

	public DisappearinglScene()
	{
		isTargetSelf = true;
		isSkillEffectTeammates = true;
		isSkillEnabled = true;
		isImmediate = false;
		
		// Creating any instance empties both shared lists, so earlier instances lose their records
		// too.
		disappearedGridListOfMainScene.Clear();
		disappearedGridListOfSubScene.Clear();
	}

	public override bool AutoWork()
	{
		if(!base.AutoWork())
		{
			return false;
		}

		UpdateDisappearedList();

		SetDisappearedList();

		if (step == stepInterval)
		{
	        step = 0;

	        List<Vector2> openedGridList = GetOpenedGridList();
	        if(openedGridList.Count > 0)
	        {
	            int index = UnityEngine.Random.Range(0, openedGridList.Count);
	            Vector2 matrixPos = openedGridList[index];

	            DrownItems(matrixPos);

	            InteractivePool.GenerateTerrain (matrixPos, TerrainType.eChasm, true);

				disappearedGridList.Add(matrixPos);
	        }
	    }
	    else
	    {
	        step++;
	    }

		// Grids that hold a monster, key, portal or terrain object already count as gone, so the
		// door can open before every opened grid is a chasm.
		if(disappearedGridList.Count >= GameData.openedGridList.Count)
		{
			GameData.OpenSpecialDoor();
			targetActor.DecreaseHP(1f);

			return false;
		}

		Debug.Log("disappeared count => " + disappearedGridList.Count.ToString() + ", opened count => " + GameData.openedGridList.Count.ToString());
		
		return true;
	}

	protected void UpdateDisappearedList()
	{
		foreach(Vector2 matrixPos in GameData.openedGridList)
		{
			int x = (int)matrixPos.x;
			int y = (int)matrixPos.y;

			GameObject tmp = null;

			tmp = GameObject.Find(MonsterBase.GetMonsterObjName(x, y));
			AddDisappearedList(tmp, matrixPos);

			tmp = GameObject.Find(Key.GetKeyObjName(x, y));
			AddDisappearedList(tmp, matrixPos);

			tmp = GameObject.Find(Portal.GetPortalObjName(x, y));
			AddDisappearedList(tmp, matrixPos);

			tmp = GameObject.Find(TerrainItem.GetTerrainObjName(x, y));
			AddDisappearedList(tmp, matrixPos);
		}
	}

	/// <summary>
	/// For any other scene type, the reference keeps the list it pointed at before.
	/// </summary>
	protected static void SetDisappearedList()
	{
		if(GameData.curSceneType == SceneType.eMain)
		{
			disappearedGridList = disappearedGridListOfMainScene;
		}
		else if (GameData.curSceneType == SceneType.eSubCommon)
		{
			disappearedGridList = disappearedGridListOfSubScene;
		}
	}

	protected void AddDisappearedList(GameObject instObj, Vector2 matrixPos) 
	{
		SetDisappearedList();

		// The IndexOf check adds each position at most once, even though each grid is looked up
		// four times.
		if(instObj != null && disappearedGridList.IndexOf(matrixPos) == -1)
		{
			disappearedGridList.Add(matrixPos);
		}
	}

	public static void RemoveFromDisappearedList(Vector2 matrixPos)
	{
		SetDisappearedList();
		
		disappearedGridList.Remove(matrixPos);
	}

	protected List<Vector2> GetOpenedGridList()
	{
		SetDisappearedList();

		List<Vector2> opendList = new List<Vector2>();
		foreach(Vector2 matrixPos in GameData.openedGridList)
		{
			if(disappearedGridList.IndexOf(matrixPos) == -1)
			{
				opendList.Add(matrixPos);
			}
		}
		return opendList;
	}

	protected void DrownItems(Vector2 matrixPos)
	{
		int x = (int)matrixPos.x;
		int y = (int)matrixPos.y;

		GameObject tmp = null;

		tmp = GameObject.Find(AuxiliaryBase.GetAuxiliaryObjName(x, y));
		if(tmp != null)
		{
			tmp.SetActive(false);
			AtkRobot aIns = tmp.GetComponent<AtkRobot>();
			if(aIns != null)
			{
				aIns.Stop();
			}
		}

		tmp = GameObject.Find(TrapBase.GetTrapObjName(x, y));
		if(tmp != null)
		{
			tmp.SetActive(false);
		}

		tmp = GameObject.Find(BloodItem.GetBloodObjName(x, y));
		if(tmp != null)
		{
			tmp.SetActive(false);
		}

		tmp = GameObject.Find(RuneStoneMono.GetRuneStoneObjName(x, y));
		if(tmp != null)
		{
			tmp.SetActive(false);
		}
		
		tmp = GameObject.Find(TreasureBoxMainGame.GetTreasureObjName(x, y));
		if(tmp != null)
		{
			tmp.SetActive(false);
		}	

		// Only the skull lookup also removes the grid from the usable list.
		tmp = GameObject.Find("skull_" + x.ToString() + y.ToString());
		if(tmp != null)
		{
			tmp.SetActive(false);
			GameData.usableGridList.Remove(matrixPos);
		}	

        tmp = GameObject.Find(ElementsFactory.GetElementName(x, y));
        if (tmp != null)
        {
            tmp.SetActive(false);
        }
	}

}
