// Stand-in for the iTween plug-in: tweens driven by a hashtable of arguments. Each call adds an
// iTween component to the target; on the engine frames it carries the target from its values at
// Start to the end values over "time" seconds (after "delay"), eased by "easetype". Then it
// sends "oncomplete" to "oncompletetarget" (default: the target) with "oncompleteparams", and
// removes itself. A "looptype" of loop or pingPong never completes. Keys are read in any case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInCubic,
		easeInOutBack,
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong,
	}

	string method;
	Hashtable args;
	float time = 1f;
	float delay;
	EaseType easeType = EaseType.linear;
	LoopType loopType = LoopType.none;
	bool isLocal;
	float percent;
	bool reverse;
	Vector3[] path;
	Quaternion startRotation;
	Vector3 amount;

	/// <summary>
	/// A hashtable of the name/value pairs, with keys that ignore case. The calls read their
	/// arguments from one made here.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	/// <summary>
	/// Moves to "position", or along "path" (from the current position first unless "movetopath"
	/// is false); "islocal" moves the local position.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "moveto");
	}

	/// <summary>
	/// Turns by "amount" (or "x", "y", "z") degrees.
	/// </summary>
	public static void RotateAdd(GameObject target, Hashtable args)
	{
		Launch(target, args, "rotateadd");
	}

	/// <summary>
	/// Turns by "amount" (or "x", "y", "z") whole turns.
	/// </summary>
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Launch(target, args, "rotateby");
	}

	static void Launch(GameObject target, Hashtable args, string method)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.method = method;
		tween.args = args;
	}

	static Vector3 ReadAmount(Hashtable args)
	{
		if (args.Contains("amount"))
		{
			return (Vector3)args["amount"];
		}
		return new Vector3(ReadFloat(args, "x", 0f), ReadFloat(args, "y", 0f), ReadFloat(args, "z", 0f));
	}

	static float ReadFloat(Hashtable args, string key, float defaultValue)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : defaultValue;
	}

	static T ReadEnum<T>(Hashtable args, string key, T defaultValue) where T : struct
	{
		object value = args[key];
		if (value is T)
		{
			return (T)value;
		}
		T parsed;
		if (value is string && Enum.TryParse<T>((string)value, true, out parsed))
		{
			return parsed;
		}
		return defaultValue;
	}

	void Start()
	{
		// A newer tween of the same kind on the same object replaces the older ones.
		foreach (iTween other in GetComponents<iTween>())
		{
			if (other != this && other.method == method)
			{
				Destroy(other);
			}
		}
		time = ReadFloat(args, "time", 1f);
		delay = ReadFloat(args, "delay", 0f);
		easeType = ReadEnum(args, "easetype", EaseType.linear);
		loopType = ReadEnum(args, "looptype", LoopType.none);
		isLocal = args.Contains("islocal") && (bool)args["islocal"];
		if (method == "moveto")
		{
			Vector3 current = isLocal ? transform.localPosition : transform.position;
			if (args.Contains("path"))
			{
				Vector3[] points = (Vector3[])args["path"];
				bool moveToPath = !args.Contains("movetopath") || (bool)args["movetopath"];
				path = new Vector3[points.Length + (moveToPath ? 1 : 0)];
				if (moveToPath)
				{
					path[0] = current;
				}
				points.CopyTo(path, moveToPath ? 1 : 0);
			}
			else
			{
				path = new Vector3[] { current, (Vector3)args["position"] };
			}
		}
		else
		{
			startRotation = transform.localRotation;
			amount = ReadAmount(args) * (method == "rotateby" ? 360f : 1f);
		}
	}

	void Update()
	{
		if (delay > 0f)
		{
			delay -= Time.deltaTime;
			return;
		}
		percent += time > 0f ? Time.deltaTime / time : 1f;
		if (percent < 1f)
		{
			Apply(Ease(reverse ? 1f - percent : percent));
			return;
		}
		if (loopType == LoopType.none)
		{
			Apply(1f);
			GameObject target = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			if (args.Contains("oncomplete"))
			{
				target.SendMessage((string)args["oncomplete"], args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
			}
			Destroy(this);
			return;
		}
		if (loopType == LoopType.pingPong)
		{
			reverse = !reverse;
		}
		percent = 0f;
		Apply(reverse ? 1f : 0f);
	}

	void Apply(float t)
	{
		if (method == "moveto")
		{
			// Straight segments between the path points, each taking an equal share of the time.
			float f = t * (path.Length - 1);
			int i = Mathf.Clamp((int)f, 0, path.Length - 2);
			Vector3 pos = Vector3.LerpUnclamped(path[i], path[i + 1], f - i);
			if (isLocal)
			{
				transform.localPosition = pos;
			}
			else
			{
				transform.position = pos;
			}
		}
		else
		{
			transform.localRotation = startRotation * Quaternion.Euler(amount * t);
		}
	}

	float Ease(float t)
	{
		switch (easeType)
		{
		case EaseType.easeInCubic:
			return t * t * t;
		case EaseType.easeInOutBack:
			const float s = 1.70158f * 1.525f;
			t *= 2f;
			if (t < 1f)
			{
				return 0.5f * (t * t * ((s + 1f) * t - s));
			}
			t -= 2f;
			return 0.5f * (t * t * ((s + 1f) * t + s) + 2f);
		default:
			return t;
		}
	}
}
