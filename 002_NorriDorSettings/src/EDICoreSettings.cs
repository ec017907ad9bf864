/*
 * Stores three string settings under one HKEY_LOCAL_MACHINE subkey and reads them back, with Save
 * and Load returning false instead of throwing.
 */
using Microsoft.Win32;

namespace NorriDor.Settings
{
	public class EDICoreSettings
	{
		private const string RegistryPath = @"Software\Simplex\SynoVel";

		public string Path { get; set; }

		public string SupplierEvrinexCode { get; set; }

		public string SupplierEdiCode { get; set; }

		public bool Save()
		{
			try
			{
				using (RegistryKey registry = Registry.LocalMachine.CreateSubKey(RegistryPath))
				{
					if (registry == null) return false;

					// A null property makes SetValue throw, so Save returns false after any
					// earlier values were already written.
					registry.SetValue("Path", Path);
					registry.SetValue("SupplierEvrinexCode", SupplierEvrinexCode);
					registry.SetValue("SupplierEdiCode", SupplierEdiCode);
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		public bool Load()
		{
			try
			{
				using (RegistryKey registry = Registry.LocalMachine.OpenSubKey(RegistryPath))
				{
					if (registry == null) return false;

					// A missing value falls back to an empty string, and a non-string value fails
					// the cast, so Load returns false.
					Path = (string)registry.GetValue("Path", "");
					SupplierEdiCode = (string)registry.GetValue("SupplierEdiCode", "");
					SupplierEvrinexCode = (string)registry.GetValue("SupplierEvrinexCode", "");
				}
				// The properties keep the loaded values even when this returns false.
				if (Path == string.Empty || SupplierEdiCode == string.Empty || SupplierEvrinexCode == string.Empty)
					return false;

				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
