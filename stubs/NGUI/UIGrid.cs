// Stand-in for NGUI's UIGrid: lays its active children out in cells of cellWidth by cellHeight,
// in child order, along a row (or a column), starting a new one after maxPerLine (0: never).
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	public void Reposition()
	{
		int x = 0;
		int y = 0;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeSelf)
			{
				continue;
			}
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				y++;
			}
		}
	}
}
