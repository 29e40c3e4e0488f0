	/// <summary>
	/// Defines two loop modes, LOOP and LOOP_REVERSE, numbered 0 and 1.
	/// </summary>
	public enum LOOP_TYPE
	{
		LOOP,
		LOOP_REVERSE
	}
