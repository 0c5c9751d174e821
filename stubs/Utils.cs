// Stand-in for the GeneXus runtime for .NET, which no registry reached here serves: the settings
// file, and the string and logging helpers that the programs call.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace GeneXus.Configuration {
	public static class Config
	{
		/// <summary>
		/// The settings file: the one shipped beside the program, unless a \config: switch names
		/// another.
		/// </summary>
		public static string ConfigFileName { get; set; } = Path.Combine( AppContext.BaseDirectory, "app.config");

		/// <summary>
		/// The value of one appSettings entry of the settings file; "" when it has none.
		/// </summary>
		public static string GetValue( string key )
		{
			XElement setting = XDocument.Load( ConfigFileName).Descendants( "add").FirstOrDefault( e => (string)e.Attribute( "key") == key);
			return (string)setting?.Attribute( "value") ?? "";
		}
	}
}

namespace GeneXus.Utils {
	public static class StringUtil
	{
		public static string Trim( string text )
		{
			return text.Trim( ' ');
		}

		public static string RTrim( string text )
		{
			return text.TrimEnd( ' ');
		}

		/// <summary>
		/// The number with that many decimals, padded with blanks on the left to the length.
		/// </summary>
		public static string Str( decimal value, int length, int decimals )
		{
			return value.ToString( "F" + decimals, CultureInfo.InvariantCulture).PadLeft( length);
		}
	}

	public static class GXUtil
	{
		/// <summary>
		/// Stands in for the system's event log: the source and the error's message go to standard
		/// error.
		/// </summary>
		public static void SaveToEventLog( string source, Exception e )
		{
			Console.Error.WriteLine( source + ": " + e.Message);
		}
	}
}
