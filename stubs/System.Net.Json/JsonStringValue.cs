// Stand-in for the System.Net.Json library: a named JSON string, written quoted and escaped.
using System.Text;

namespace System.Net.Json
{
	public class JsonStringValue : JsonObject
	{
		public string Value { get; set; }

		public JsonStringValue(string name, string value)
		{
			Name = name;
			Value = value;
		}

		public override string ValueText()
		{
			return Value == null ? "null" : Quote(Value);
		}

		/// <summary>
		/// The text in double quotes, with quotes, backslashes and control characters escaped.
		/// </summary>
		public static string Quote(string text)
		{
			StringBuilder sb = new StringBuilder("\"");
			foreach (char c in text)
			{
				switch (c)
				{
				case '"': sb.Append("\\\""); break;
				case '\\': sb.Append("\\\\"); break;
				case '\n': sb.Append("\\n"); break;
				case '\r': sb.Append("\\r"); break;
				case '\t': sb.Append("\\t"); break;
				case '\b': sb.Append("\\b"); break;
				case '\f': sb.Append("\\f"); break;
				default:
					if (c < ' ')
					{
						sb.Append("\\u").Append(((int)c).ToString("x4"));
					}
					else
					{
						sb.Append(c);
					}
					break;
				}
			}
			return sb.Append('"').ToString();
		}
	}
}
