// Stand-in for the System.Net.Json library: a named list of JSON values, written between the
// characters its subclass gives ({} for an object, [] for an array).
using System.Collections.Generic;
using System.Text;

namespace System.Net.Json
{
	public abstract class JsonCollection : JsonObject
	{
		protected List<JsonObject> items = new List<JsonObject>();

		public JsonCollection()
		{
		}

		public JsonCollection(string name)
		{
			Name = name;
		}

		public JsonCollection(IEnumerable<JsonObject> collection)
		{
			items.AddRange(collection);
		}

		public JsonCollection(string name, IEnumerable<JsonObject> collection)
		{
			Name = name;
			items.AddRange(collection);
		}

		protected abstract char BeginCollection { get; }

		protected abstract char EndCollection { get; }

		public void Add(JsonObject item)
		{
			items.Add(item);
		}

		public override string ValueText()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(BeginCollection);
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0)
				{
					sb.Append(',');
				}
				sb.Append(items[i].ToString());
			}
			sb.Append(EndCollection);
			return sb.ToString();
		}
	}
}
