// Stand-in for the System.Net.Json library: the base of every JSON value, a name and its text form.
namespace System.Net.Json
{
	public abstract class JsonObject
	{
		public string Name { get; set; }

		/// <summary>
		/// The value alone, without the name.
		/// </summary>
		public abstract string ValueText();

		/// <summary>
		/// "name":value when the object has a name, else the value alone.
		/// </summary>
		public override string ToString()
		{
			if (string.IsNullOrEmpty(Name))
			{
				return ValueText();
			}
			return JsonStringValue.Quote(Name) + ":" + ValueText();
		}
	}
}
