// Stand-in for NGUI's UITexture: a widget showing a whole texture. It draws nothing.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture;
}
