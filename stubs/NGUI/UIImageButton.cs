// Stand-in for NGUI's UIImageButton: a sprite button. It holds whether it takes clicks.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public bool isEnabled = true;
}
