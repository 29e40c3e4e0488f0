// Stand-in for NGUI's SpringPanel: springs a panel's object to a local position over the frames
// (a larger strength is faster), shifting the panel's clip offset back by as much, as scrolling
// does. It turns itself off on arrival.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel[] found = go.GetComponents<SpringPanel>();
		SpringPanel sp = found.Length > 0 ? found[0] : go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Exp(-strength * RealTime.deltaTime));
		if ((after - target).sqrMagnitude < 0.01f)
		{
			after = target;
			enabled = false;
		}
		transform.localPosition = after;
		UIPanel[] panels = GetComponents<UIPanel>();
		if (panels.Length > 0)
		{
			panels[0].clipOffset -= new Vector2(after.x - before.x, after.y - before.y);
		}
	}
}
