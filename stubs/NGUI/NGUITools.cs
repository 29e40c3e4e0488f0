// Stand-in for NGUI's NGUITools: helpers over the engine's objects.
using UnityEngine;

public static class NGUITools
{
	/// <summary>
	/// Destroys the object at the end of the frame; a GameObject leaves its parent at once.
	/// </summary>
	public static void Destroy(Object obj)
	{
		if (obj == null)
		{
			return;
		}
		GameObject go = obj as GameObject;
		if (go != null)
		{
			go.transform.parent = null;
		}
		Object.Destroy(obj);
	}

	public static void DestroyImmediate(Object obj)
	{
		if (obj != null)
		{
			Object.DestroyImmediate(obj);
		}
	}

	/// <summary>
	/// The first camera that draws the layer, or null.
	/// </summary>
	public static Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		foreach (Camera cam in Camera.allCameras)
		{
			if ((cam.cullingMask & mask) != 0)
			{
				return cam;
			}
		}
		return null;
	}

	/// <summary>
	/// The component T on the object or the nearest object above it that has one, or null.
	/// </summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
		{
			// GetComponents, unlike GetComponent, adds nothing to a placeholder.
			T[] found = t.gameObject.GetComponents<T>();
			if (found.Length > 0)
			{
				return found[0];
			}
		}
		return null;
	}

	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	/// <summary>
	/// Sizes the box to the widget and centres it on the widget's rectangle (by its pivot).
	/// </summary>
	public static void UpdateWidgetCollider(BoxCollider box, UIWidget w)
	{
		if (box == null || w == null)
		{
			return;
		}
		int p = (int)w.pivot;
		float x = (0.5f - (p % 3) * 0.5f) * w.width;
		float y = ((p / 3) * 0.5f - 0.5f) * w.height;
		box.center = new Vector3(x, y, box.center.z);
		box.size = new Vector3(w.width, w.height, box.size.z);
	}
}
