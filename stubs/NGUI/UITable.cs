// Stand-in for NGUI's UITable: lays its active children out in rows of `columns` (0: one row),
// each child as large as its widget, with padding between them, going down from the top left.
using UnityEngine;

public class UITable : MonoBehaviour
{
	public int columns;
	public Vector2 padding = Vector2.zero;

	public void Reposition()
	{
		float x = 0f;
		float y = 0f;
		float rowHeight = 0f;
		int column = 0;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeSelf)
			{
				continue;
			}
			UIWidget[] widgets = t.GetComponents<UIWidget>();
			float w = widgets.Length > 0 ? widgets[0].width : 0f;
			float h = widgets.Length > 0 ? widgets[0].height : 0f;
			t.localPosition = new Vector3(x + padding.x, y - padding.y, t.localPosition.z);
			x += w + padding.x * 2f;
			rowHeight = Mathf.Max(rowHeight, h + padding.y * 2f);
			if (++column >= columns && columns > 0)
			{
				column = 0;
				x = 0f;
				y -= rowHeight;
				rowHeight = 0f;
			}
		}
	}
}
