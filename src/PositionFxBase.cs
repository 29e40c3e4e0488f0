/*
 * Moves this object along a path in local space from StartPos to EndPos, driven by iTween, with
 * each inner key of animationCurve adding a waypoint off the straight line. StartAnimation builds
 * the path and starts the tween. The tween's completion callback OnMoveToEnd sets isEnd, which
 * CheckEnd reports to the base class. It also notifies bindObject. The default curve has two keys
 * only, so it gives a straight path.
 */
using UnityEngine;

public class PositionFxBase : FxWorkBase
{
	public AnimationCurve animationCurve = new AnimationCurve(new Keyframe[]
	{
		new Keyframe(0f, -1f, 0f, 1f),
		new Keyframe(1f, 1f, 1f, 0f)
	});

	public float pointDistance = 5f;

	public float totalTime = 1f;

	public iTween.EaseType easeType = iTween.EaseType.easeInCubic;

	public float speed = 300f;

	public bool useSpeed;

	private Vector3[] path;

	private bool isEnd;

	public GameObject bindObject;

	public void StartAnimation()
	{
		// When StartPos equals EndPos, no tween starts and isEnd keeps its previous value.
		if (Vector3.Distance(this.StartPos, this.EndPos) != 0f)
		{
			this.GenerateRandomPath();
			this.isEnd = false;
			if (this.useSpeed)
			{
				// A speed-based duration means distance divided by speed: a distance of 600 at 300
				// gives 2 seconds.
				this.totalTime = Mathf.Abs((this.StartPos - this.EndPos).magnitude / this.speed);
			}
			iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
			{
				"path",
				this.path,
				"islocal",
				true,
				"movetopath",
				false,
				"time",
				this.totalTime,
				"easetype",
				this.easeType,
				"oncompletetarget",
				base.gameObject,
				"oncomplete",
				"OnMoveToEnd"
			}));
		}
	}

	private void GenerateRandomPath()
	{
		this.path = new Vector3[this.animationCurve.keys.Length];
		float deltaX = this.EndPos.x - this.StartPos.x;
		float deltaY = this.EndPos.y - this.StartPos.y;
		// Zero deltas become 1 so that slope and normalSlope below stay finite.
		if (deltaX == 0f)
		{
			deltaX = 1f;
		}
		if (deltaY == 0f)
		{
			deltaY = 1f;
		}
		this.path[0] = this.StartPos;
		this.path[this.animationCurve.keys.Length - 1] = this.EndPos;
		for (int i = 1; i < this.animationCurve.keys.Length - 1; i++)
		{
			Keyframe keyframe = this.animationCurve.keys[i];
			// Each waypoint sits at fraction keyframe.time along the line, pushed sideways by
			// pointDistance times keyframe.value.
			Vector3 basePoint = new Vector3(this.StartPos.x + keyframe.time * deltaX, this.StartPos.y + keyframe.time * deltaY, 0f);
			float slope = deltaY / deltaX;
			float normalSlope = -1f / slope;
			float normalIntercept = basePoint.y - normalSlope * basePoint.x;
			// The quadratic intersects the normal through basePoint with a circle of that radius
			// around it. For Start (0,0), End (4,4), time 0.5, value 1 and distance 5, it gives
			// basePoint (2,2), A=2, B=-8 and C=-17. That yields x≈5.54 and y≈-1.54.
			float quadA = 1f + Mathf.Pow(normalSlope, 2f);
			float quadB = 2f * (normalSlope * normalIntercept - basePoint.x - normalSlope * basePoint.y);
			float quadC = Mathf.Pow(basePoint.x, 2f) + Mathf.Pow(normalIntercept, 2f) - 2f * normalIntercept * basePoint.y + Mathf.Pow(basePoint.y, 2f) - Mathf.Pow(this.pointDistance * keyframe.value, 2f);
			float x;
			// The sign of the key value picks which root, and so which side of the line, the
			// waypoint lands on.
			if (keyframe.value > 0f)
			{
				x = (-quadB + Mathf.Sqrt(quadB * quadB - 4f * quadA * quadC)) / (2f * quadA);
			}
			else
			{
				x = (-quadB - Mathf.Sqrt(quadB * quadB - 4f * quadA * quadC)) / (2f * quadA);
			}
			float y = normalSlope * x + normalIntercept;
			this.path[i] = new Vector3(x, y, 0f);
		}
	}

	public void OnMoveToEnd()
	{
		this.isEnd = true;
		if (this.bindObject != null)
		{
			this.bindObject.SendMessage("OnPositionFxMoveEnd", SendMessageOptions.DontRequireReceiver);
		}
	}

	protected override bool CheckEnd()
	{
		return this.isEnd;
	}
}
