/*
 * Reads the symbol and footprint release target paths from the connected server's settings
 * service. Initialize must run before the path properties hold values. They stay null when no
 * settings service has ever been obtained.
 */
using Melnotro.WSM.Dialogs.LibraryDialog.Interfaces;
using Rt_EDMS;
using Melnotro.WSM.Dialogs.LibraryDialog.Helpers;

namespace Melnotro.WSM.Dialogs.LibraryDialog.Services
{
	public class VaultSettingsStorage : IVaultSettingsStorage
	{
		private const string ComponentsSymbolReleaseTargetPath = "Components.Symbol.ReleaseTargetPath";
		private const string ComponentsFootprintReleaseTargetPath = "Components.Footprint.ReleaseTargetPath";
		
		private IEDMS_SettingsService settingsService;

		public string ComponentsSymbolReleaseVaultPath { get; private set; }
		public string ComponentsFootprintReleaseVaultPath { get; private set; }

		public void Initialize()
		{
			if (ServerHelper.IsConnected)
			{
				settingsService = ServerHelper.GetCurrentSettingsService();
			}

			// When there is no connection and no earlier service, this returns without setting any
			// paths.
			if (settingsService == null)
			{
				return;
			}

			ComponentsSymbolReleaseVaultPath = GetSettingsReleaseTargetPath(ComponentsSymbolReleaseTargetPath);
			ComponentsFootprintReleaseVaultPath = GetSettingsReleaseTargetPath(ComponentsFootprintReleaseTargetPath);
		}

		private string GetSettingsReleaseTargetPath(string settingsName)
		{
			if (settingsService.GetSetting(settingsName, out var value, out var _))
			{
				// Forward slashes become backslashes before validation, so "Lib/Symbols" becomes
				// "Lib\Symbols". A missing setting or any other invalid character gives an empty
				// string.
				var path = value.Replace("/", "\\");
				if (!path.IsInvalidPathChars())
				{
					return path;
				}
			}

			return string.Empty;
		}
	}
}
