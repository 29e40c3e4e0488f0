/// <summary>
/// Lists three states a letter animation can be in: playing, stopped or waiting.
/// </summary>
public enum LETTER_ANIMATION_STATE
{
	PLAYING,
	STOPPED,
	WAITING
}
