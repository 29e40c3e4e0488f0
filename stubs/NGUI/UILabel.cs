// Stand-in for NGUI's UILabel: a widget showing text. It draws nothing, but it lays the text out
// to size itself: a character is half the font size wide (a full one for CJK and other wide
// characters) plus spacingX, a line is the font size plus spacingY high.
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Shadow,
		Outline,
	}

	public enum Overflow
	{
		ShrinkContent,
		ClampContent,
		ResizeFreely,
		ResizeHeight,
	}

	public int fontSize = 16;
	public FontStyle fontStyle = FontStyle.Normal;
	public Object ambigiousFont;
	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
	public Vector2 effectDistance = Vector2.one;
	public bool applyGradient;
	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
	public int spacingX;
	public int spacingY;
	public bool supportEncoding = true;

	string mText = "";
	string mProcessedText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public Overflow overflowMethod = Overflow.ShrinkContent;

	/// <summary>
	/// The most lines shown; 0 is no limit.
	/// </summary>
	public int maxLineCount;

	public override int width
	{
		get
		{
			ProcessText();
			return mWidth;
		}
		set { mWidth = value; }
	}

	public override int height
	{
		get
		{
			ProcessText();
			return mHeight;
		}
		set { mHeight = value; }
	}

	/// <summary>
	/// The start of the text that the label shows: all of it unless ClampContent cuts it at the
	/// label's height, or maxLineCount (not with ShrinkContent) at that many lines.
	/// </summary>
	public string processedText
	{
		get
		{
			ProcessText();
			return mProcessedText;
		}
	}

	/// <summary>
	/// Ends a cut text with "..." in place of its last characters.
	/// </summary>
	public void SetDisplayTextWithElipsis()
	{
		string shown = processedText;
		if (shown.Length < mText.Length)
		{
			text = shown.Substring(0, Mathf.Max(0, shown.Length - 3)) + "...";
		}
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		ProcessText();
	}

	/// <summary>
	/// Lays the text out again.
	/// </summary>
	public void Update()
	{
		ProcessText();
	}

	void ProcessText()
	{
		bool wrap = overflowMethod != Overflow.ResizeFreely;
		// ShrinkContent would make the font smaller until all of the text fits.
		int maxLines = overflowMethod == Overflow.ShrinkContent ? 0 : maxLineCount;
		if (overflowMethod == Overflow.ClampContent)
		{
			int fit = Mathf.Max(1, (mHeight + spacingY) / (fontSize + spacingY));
			maxLines = maxLines > 0 ? Mathf.Min(maxLines, fit) : fit;
		}
		int lines = 1;
		float x = 0f;
		float widest = 0f;
		int shown = mText.Length;
		for (int i = 0; i < mText.Length; i++)
		{
			char c = mText[i];
			float w = (c >= 0x2e80 ? fontSize : fontSize * 0.5f) + spacingX;
			bool newLine = c == '\n' || (wrap && x > 0f && x + w > mWidth);
			if (newLine)
			{
				if (maxLines > 0 && lines == maxLines)
				{
					shown = i;
					break;
				}
				lines++;
				x = 0f;
				if (c == '\n')
				{
					continue;
				}
			}
			x += w;
			widest = Mathf.Max(widest, x);
		}
		mProcessedText = mText.Substring(0, shown);
		if (overflowMethod == Overflow.ResizeFreely)
		{
			mWidth = Mathf.CeilToInt(widest);
		}
		if (overflowMethod == Overflow.ResizeFreely || overflowMethod == Overflow.ResizeHeight)
		{
			mHeight = lines * fontSize + (lines - 1) * spacingY;
		}
	}
}
