using System.Collections.Generic;

namespace System.Net.Json
{
	/// <summary>
	/// Kinda like the JsonObject, this class is unfinished and doesn't
	/// offer very much functionality.
	/// </summary>
	public class JsonArrayCollection : JsonCollection
	{
		public JsonArrayCollection()
		{
		}

		public JsonArrayCollection( string name )
			: base( name )
		{
		}

		public JsonArrayCollection( IEnumerable<JsonObject> collection )
			: base( collection )
		{
		}

		public JsonArrayCollection( string name, IEnumerable<JsonObject> collection )
			: base( name, collection )
		{
		}

		/// <summary>
		/// These characters make the collection write out as a JSON array.
		/// </summary>
		protected override char BeginCollection
		{
			get { return '['; }
		}

		protected override char EndCollection
		{
			get { return ']'; }
		}
	}
}
