// Stands in for JsonFx.Json (the JsonFx library's reader) by handing on to System.Text.Json.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace JsonFx.Json
{
	/// <summary>
	/// Reads JSON text into objects: public fields and properties by name (any case), numbers
	/// also from strings.
	/// </summary>
	public class JsonReader
	{
		private static readonly JsonSerializerOptions Options = new JsonSerializerOptions {
			IncludeFields = true,
			PropertyNameCaseInsensitive = true,
			NumberHandling = JsonNumberHandling.AllowReadingFromString,
		};

		public static T Deserialize<T>(string value)
		{
			return JsonSerializer.Deserialize<T>(value, Options);
		}
	}
}
