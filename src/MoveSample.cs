/*
 * On start, tweens its own game object along a two-point path over 6.1 seconds with linear easing.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoveSample:MonoBehaviour
{
	List<Vector3> path = new List<Vector3>();

	private void Start()
	{
		//Add a goal position
		path.Add(new Vector3(0,1,0));

		path.Add(new Vector3(1, 0, 0));
		// ToArray copies the list, so later changes to path do not reach this tween.
		iTween.MoveTo(this.gameObject, iTween.Hash("path", path.ToArray(), "time", 6.1f, "looktime", 1.0f, "easeType", iTween.EaseType.linear));
	}
}
