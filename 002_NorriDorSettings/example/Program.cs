// Example: saves the EDI core's settings with EDICoreSettings, or loads them back.
// Usage: mono SettingsExample.exe save PATH EVRINEX_CODE EDI_CODE | mono SettingsExample.exe load
using System;

namespace NorriDor.Settings.Example
{
	internal static class Program
	{
		private static int Main(string[] args)
		{
			var settings = new EDICoreSettings();
			if (args.Length == 4 && args[0] == "save")
			{
				settings.Path = args[1];
				settings.SupplierEvrinexCode = args[2];
				settings.SupplierEdiCode = args[3];
				Console.WriteLine("Save: " + settings.Save());
				return 0;
			}
			if (args.Length == 1 && args[0] == "load")
			{
				Console.WriteLine("Load: " + settings.Load());
				Console.WriteLine("Path: " + settings.Path);
				Console.WriteLine("SupplierEvrinexCode: " + settings.SupplierEvrinexCode);
				Console.WriteLine("SupplierEdiCode: " + settings.SupplierEdiCode);
				return 0;
			}
			Console.Error.WriteLine("usage: mono SettingsExample.exe save PATH EVRINEX_CODE EDI_CODE | load");
			return 2;
		}
	}
}
