// Stand-in for NGUI's UICursor: the sprite that follows the pointer. Nothing sets a sprite on it
// here, so Clear, which brings back the default sprite, has nothing to undo.
using UnityEngine;

public class UICursor : MonoBehaviour
{
	public static void Clear()
	{
	}
}
