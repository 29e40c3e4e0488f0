/*
 * On start, rotates its object by 0.25 around x, ping-ponging after a 0.4 second delay.
 */
using UnityEngine;

public class RotateSample:MonoBehaviour
{
	private void Start()
	{
		iTween.RotateBy(this.gameObject, iTween.Hash("x", .25, "easeType", "easeInOutBack", "loopType" ,"pingPong", "delay",.4 ));
	}
}
