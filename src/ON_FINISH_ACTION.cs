/// <summary>
/// Says what to do on finish: nothing, disable or destroy the object, or reset the animation.
/// </summary>
public enum ON_FINISH_ACTION{
  	NONE,
  	DISABLE_OBJECT,
  	DESTROY_OBJECT,
	RESET_ANIMATION
}
