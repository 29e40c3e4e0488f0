/// <summary>
/// Names two action kinds, an animation sequence and a break, numbered 0 and 1.
/// </summary>
public enum ACTION_TYPE
{
	ANIM_SEQUENCE,
	BREAK
}
