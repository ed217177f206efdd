using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TorraLia.Tools
{
	public static class JsonTools
	{
		/// <summary>
		/// True when the text parses as JSON
		/// </summary>
		public static Boolean IsJson(this String text)
		{
			try
			{
				JToken.Parse(text);
				return true;
			}
			catch (JsonReaderException)
			{
				return false;
			}
		}
	}
}
