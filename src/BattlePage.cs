/*
 * Keeps the most recently awakened instance in a static, so GetNewPanelDepth can compute a depth
 * above every UIPanel directly under its root.
 */
using UnityEngine;

public class BattlePage : MonoBehaviour
{
	public static BattlePage battlePage;
	public GameObject root;

	void Awake()
	{
		battlePage = this;
	}

	/// <summary>
	/// Returns 10 more than the highest panel depth among the root's direct children, or 0 when
	/// there are none. For example, depths 5 and 20 give 30 in either order.
	/// </summary>
	public static int GetNewPanelDepth()
	{
		int depth = 0;
		foreach (Transform child in battlePage.root.transform)
		{
			UIPanel panel = child.GetComponent<UIPanel>();
			if (panel != null && panel.depth >= depth)
			{
				depth = panel.depth + 10;
			}
		}
		return depth;
    }

	public void GenerateStar()
	{
	}
}
