// Stand-in for NGUI's UICamera: the event system's state that handlers read. The host (or a
// test) sets it as the player acts: hoveredObject is the object under the pointer, currentTouch
// the touch being handled.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification
	{
		None,
		Always,
		BasedOnDelta,
	}

	/// <summary>
	/// One touch or the mouse. clickNotification says whether its release still counts as a
	/// click.
	/// </summary>
	public class MouseOrTouch
	{
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	public static GameObject hoveredObject;

	public static MouseOrTouch currentTouch = new MouseOrTouch();
}
