/*
 * Gives static access to the current server session: the enterprise vault, connection and
 * on-premises checks, license tier, feature flags and the settings service. Each property calls
 * through to the server manager on every read instead of storing a value. GetFolder resolves a
 * backslash-separated path one segment at a time. Each step looks up the child by HRID under the
 * previous folder's GUID and falls back to a system-folder query.
 */
using Melnotro.Edp.Interfaces.EOM.FileUpload;
using Melnotro.WSM.Dialogs.LibraryDialog.Enums;
using EDP;
using Polly;
using Rt_EDMS;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Interop;

namespace Melnotro.WSM.Dialogs.LibraryDialog.Helpers
{
	public static class ServerHelper
	{
		public static IEDMS_AFSManager AfsManager => Utils.GetAFSManager();
		public static IEDMS_DXPServerManager DXPServerManager => Utils.GetDXPServerManager();
		public static IEDMS_Vault CurrentVault => DXP.Edms.GetDxpServerManager()?.GetEnterpriseVault();
		public static bool IsConnected => CurrentVault != null;
		/// <summary>
		/// This is true only when connected and the AFS manager reports that the vault is not a
		/// workspace. A null AFS manager yields false.
		/// </summary>
		public static bool IsOnPremConnected => IsConnected && DXP.Edms.GetAfsManager()?.IsWorkspace(CurrentVault) == false;
		public static LicenseType LicenseType => GetLicenseType();

		public static async Task<IULB_Folder> GetFolder(IEDMS_Vault vault, string fullPath)
		{
			if (string.IsNullOrEmpty(fullPath) || vault == null)
			{
				return null;
			}

			// Empty segments are dropped, so leading or doubled backslashes are ignored. The null
			// seed makes the first segment be looked up with an empty parent GUID.
			return await fullPath.Split(new[] { "\\" }, StringSplitOptions.RemoveEmptyEntries)
				.AggregateAsync<string, IULB_Folder>(null, async (current, folderHrid) =>
				{
					return await GetFolder(vault, current, folderHrid);
				});
		}

		public static async Task<IULB_Folder> GetFolder(IEDMS_Vault vault, IULB_Folder parentFolder, string folderHrid)
		{
			string parentFolderGuid = parentFolder?.GetGUID() ?? string.Empty;
			IULB_Folder folder = vault.FolderByHRID(folderHrid, parentFolderGuid);
			// An inactive folder found by HRID ends the lookup with null; the system-folder search
			// is not tried.
			if (folder != null && !folder.GetIsActive())
			{
				return null;
			}

			return folder ?? (folder = await FindSystemFolderByHrid(vault, folderHrid, parentFolderGuid));
		}

		private static async Task<IULB_Folder> FindSystemFolderByHrid(IEDMS_Vault vault, string folderHrid, string parentFolderGuid)
		{
			var folders = await vault.GetULBScopedFoldersPreparedAsync((IEDMS_Vault vault, object paramObj, out string error) =>
				{
					error = string.Empty;
					return vault.QueryULBFolders_ByParamsAsync(parentFolderGuid, hrid: folderHrid, flags: (int)TEDMS_ULBSearchFlags.EDMS_ULB_SEARCH_FLG_SYSTEM, out error);
				},
				null, (vault) => string.Empty /*errorProvider*/, hide: EDMS_FolderHideKind.FHK_NONE, order: EDMS_FolderOrder.FOK_HRIDALPHABETICAL);

			// Matches the HRID case-insensitively and keeps only active folders; with no match the
			// result is null.
			return folders.Folders.FirstOrDefault(folder => string.Equals(folder.GetHRID(), folderHrid, StringComparison.OrdinalIgnoreCase) && folder.GetIsActive());
		}

		public static IEDMS_SettingsService GetCurrentSettingsService()
		{
			return DXP.Edms.GetDxpServerManager().GetSettingsService();
		}

		private static LicenseType GetLicenseType()
		{
			// Features are checked in order, so the first allowed label wins. For example, a vault
			// allowing both PRO and ENT reports Professional.
			if (DXP.Utils.IsFeatureAllowed(CurrentVault, "Melnotro_AFS_ShowLabel_PRO"))
			{
				return LicenseType.Professional;
			}

			if (DXP.Utils.IsFeatureAllowed(CurrentVault, "Melnotro_AFS_ShowLabel_ENT"))
			{
				return LicenseType.Enterprise;
			}

			if (DXP.Utils.IsFeatureAllowed(CurrentVault, "Melnotro_AFS_ShowLabel_NEXUS"))
			{
				return LicenseType.Nexus;
			}

			return LicenseType.Standard;
		}

		public static bool IsSuffixedFeatureAllowed(IEDMS_Vault vault, string featureName)
		{
			if (vault == null)
			{
				return false;
			}

			return vault.GetUserDetails()?.IsSuffixedFeatureAllowed(featureName) ?? false;
		}

		public static bool IsDictionariesSupportedAndAllowed()
		{
			IEDMS_Vault vault = CurrentVault;
			// Requires a vault, the user's suffixed feature permission and server support for
			// dictionaries, checked in that order.
			return vault != null && IsSuffixedFeatureAllowed(vault, "Melnotro_AFS_Dictionaries") && vault.IsFeatureSupported("DictionariesSupport");
		}
	}
}
