using System;
using System.IO;

namespace TorraLia.Log
{
	public static class LogManager
	{
		/// <summary>
		/// Appends one line with the time, the title and the text to the file
		/// </summary>
		public static void Add(String file, String title, String text)
		{
			File.AppendAllText(file, String.Format("{0:O} {1} {2}{3}", DateTime.Now, title, text, Environment.NewLine));
		}
	}
}
