// Stand-in for NGUI's UIImageButton: a sprite button. Whether it takes clicks is its collider's
// state: a disabled button's collider is off, and no click reaches it.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public bool isEnabled
	{
		get { return Input.Reaches(gameObject); }
		set { UIButton.SetCollider(gameObject, value); }
	}
}
