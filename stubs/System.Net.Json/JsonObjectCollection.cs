// Stand-in for the System.Net.Json library: a JSON object, its members written between braces.
namespace System.Net.Json
{
	public class JsonObjectCollection : JsonCollection
	{
		public JsonObjectCollection()
		{
		}

		protected override char BeginCollection
		{
			get { return '{'; }
		}

		protected override char EndCollection
		{
			get { return '}'; }
		}
	}
}
