/*
 * Lists color choices, including a Shuffle entry; Json.NET's StringEnumConverter serializes each
 * value by name rather than by number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorraLia.Display.Media
{
	[JsonConverter(typeof(StringEnumConverter))]
	public enum ManColor
	{
		White,
		LightBlue,
		Blue,
		LightGreen,
		Orange,
		Red,
		Purple,
		Rose,
		Grey,
		Yellow,
		Shuffle
	}

}
