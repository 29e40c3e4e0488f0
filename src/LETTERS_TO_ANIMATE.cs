/// <summary>
/// Chooses which letters animate: all, first or last ones by word or line, or custom.
/// </summary>
public enum LETTERS_TO_ANIMATE
{
	ALL_LETTERS,
	FIRST_LETTER,
	FIRST_LETTER_WORDS,
	FIRST_LETTER_LINES,
	LAST_LETTER,
	LAST_LETTER_WORDS,
	LAST_LETTER_LINES,
	CUSTOM,
}
