// Stand-in for NGUI's Localization: the texts of the game by key, read from the resource
// "Localization" (data/Resources/Localization.txt). The file is CSV: the first line is
// "KEY,English,...", each other line a key and its texts; a field may be quoted ("..." with ""
// for a quote) and "\n" in a text stands for a line break. The first language column is used.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
	static Dictionary<string, string> mDictionary;

	/// <summary>
	/// The text of the key, or the key itself when the file does not hold it.
	/// </summary>
	public static string Get(string key)
	{
		if (mDictionary == null)
		{
			Load();
		}
		string val;
		if (key != null && mDictionary.TryGetValue(key, out val))
		{
			return val;
		}
		return key;
	}

	/// <summary>
	/// The older name of Get.
	/// </summary>
	public static string Localize(string key)
	{
		return Get(key);
	}

	static void Load()
	{
		mDictionary = new Dictionary<string, string>();
		TextAsset asset = Resources.Load("Localization", typeof(TextAsset)) as TextAsset;
		if (asset == null || string.IsNullOrEmpty(asset.text))
		{
			return;
		}
		List<List<string>> rows = ReadCsv(asset.text);
		// Row 0 is the header, "KEY,English,...".
		for (int i = 1; i < rows.Count; i++)
		{
			List<string> row = rows[i];
			if (row.Count < 1 || row[0].Length == 0)
			{
				continue;
			}
			string text = row.Count > 1 ? row[1].Replace("\\n", "\n") : "";
			mDictionary[row[0]] = text;
		}
	}

	static List<List<string>> ReadCsv(string text)
	{
		List<List<string>> rows = new List<List<string>>();
		List<string> row = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (quoted)
			{
				if (c != '"')
				{
					field.Append(c);
				}
				else if (i + 1 < text.Length && text[i + 1] == '"')
				{
					field.Append('"');
					i++;
				}
				else
				{
					quoted = false;
				}
			}
			else if (c == '"')
			{
				quoted = true;
			}
			else if (c == ',')
			{
				row.Add(field.ToString());
				field.Length = 0;
			}
			else if (c == '\n')
			{
				row.Add(field.ToString());
				field.Length = 0;
				rows.Add(row);
				row = new List<string>();
			}
			else if (c != '\r')
			{
				field.Append(c);
			}
		}
		if (field.Length > 0 || row.Count > 0)
		{
			row.Add(field.ToString());
			rows.Add(row);
		}
		return rows;
	}
}
