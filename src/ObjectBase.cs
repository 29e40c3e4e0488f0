/*
 * Base MonoBehaviour with overridable lifecycle hooks. Update also calls slower hooks on every
 * 10th and every 30th frame, so subclasses that override Update must call the base version to keep
 * those hooks.
 */
using UnityEngine;
using System;

public class ObjectBase : MonoBehaviour 
{
	private int frameCount;

	protected virtual void Awake()
	{
	}

	protected virtual void Start () 
	{
	}
	
	// Update is called once per frame
	protected virtual void Update () 
	{
		frameCount++;
		if(frameCount % 10 == 0)
		{
			Update10Frame();
		}

		// At frame 30 both hooks run, because 30 is also a multiple of 10. The counter then
		// resets, so the cycle repeats every 30 frames.
		if(frameCount % 30 == 0)
		{
			Update30Frame();
			frameCount = 0;
		}
	}

	protected virtual void Update10Frame()
	{
	}

	protected virtual void Update30Frame()
	{
	}

	protected virtual void OnClick()
	{
		
	}

	/// <summary>
	/// Resolves the script type by name with Type.GetType. A null or destroyed actor gives null.
	/// </summary>
	public static object GetScriptComponent(GameObject actor, string scriptType)
	{
		if(actor)
		{
			return actor.GetComponent(Type.GetType(scriptType));
		}
		return null;
	}

	public static void ShowTreasureBoxAlertView(TreasureBoxMainGame treasureBoxScript)
	{
		CommonTooltip.Instance.ShowTreasureBox(true,treasureBoxScript);
	}
}
