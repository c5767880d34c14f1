/*
 * Resolves server vaults by GUID, reports connection state, copies vault item links onto schematic
 * objects and turns vault call results into exceptions. TryGetVaultByGuid is the core lookup: one
 * fixed GUID goes to a cloud connection check, and any other GUID goes to the installed vault list
 * and a session check. GetVaultByGuid turns a failure reason into a VaultException. The
 * HandleVaultResult overloads reduce nested or async results to a success flag and a message, and
 * throw when the flag is false.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Melnotro.Dxp.ServerManagement.Vaults.Extensions;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Interfaces.Wrappers.EDP_Platform;
using Melnotro.Edp.Interfaces.Wrappers.Rt_Library;
using DocGenAttributes;
using Rt_EDMS;
using Rt_Library;
using Rt_Schematic;
using RT_Vault;

namespace Melnotro.Edp.Classes.Vault
{
	[DocGenRef(All=true)]
	public static class VaultUtils
	{
		/// <summary>
		/// The comparison is ordinal and ignores case, so upper- and lower-case spellings of one
		/// GUID match; two nulls also compare equal.
		/// </summary>
		public static bool GuidsEquals(string guidA, string guidB)
		{
			return string.Equals(guidA, guidB, StringComparison.OrdinalIgnoreCase);
		}

		public static IEDMS_Vault GetVaultByGuid(string vaultGuid)
		{
			if (TryGetVaultByGuid(vaultGuid, out IEDMS_Vault vault, out string reason))
			{
				return vault;
			}

			throw new VaultException(reason);
		}

		[DocGenRef(All=true)]
		public static IEDMS_Vault? FindVaultByGuid(string vaultGUID)
		{
			// A null or empty GUID returns null without touching the manager, and a missing
			// manager also gives null.
			if(!string.IsNullOrEmpty(vaultGUID))
			{
				return EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(vaultGUID);
			}

			return null;
		}

		public static bool TryGetVaultByGuid(string vaultGuid, [NotNullWhen(true)]  out IEDMS_Vault? vault, out string reason)
		{
			vault = null;
			reason = string.Empty;
			// A flags value holding one default flag, passed to CheckConnection.
			var aVaultFlags = new TEDMS_VaultFlags(new TEDMS_VaultFlag[] { default });

			// The fixed GUID never goes through the installed vault list. Its vault comes from the
			// cloud connection result, and a disconnected status is written into the reason text.
			if (IsContentVaultGuid(vaultGuid))
			{
				var cloudVaultConnectionResult = VaultExtensions.GetCloudVaultConnectionResult();
				if (!cloudVaultConnectionResult.IsConnected)
				{
					reason = $"No connection to Melnotro Content Vault ({cloudVaultConnectionResult.Status})";
					return false;
				}

				vault = cloudVaultConnectionResult.Vault;
				return true;
			}

			var vaultManager = EDP.Utils.GetVaultManager();
			var v = vaultManager.GetInstalledVaultByGUID(vaultGuid);
			if (v == null)
			{
				reason = "Server not found: " + vaultGuid;
				return false;
			}

			// An empty session handle triggers one connection attempt, and the vault counts as
			// connected only if a handle exists afterwards.
			if (string.IsNullOrEmpty(v.GetSessionHandle()))
			{
				v.CheckConnection(aVaultFlags, null, null);
				if (string.IsNullOrEmpty(v.GetSessionHandle()))
				{
					reason = "No connection to server";
					return false;
				}
			}

			vault = v;
			return true;
		}

		public static bool IsOfflineVaultMode(string vaultGuid)
		{
			// Offline means the GUID is not a content vault and no enterprise vault is connected.
			return !IsContentVault(vaultGuid) && !IsConnectedToEnterpriseVault();
		}

		public static bool IsContentVaultGuid(string vaultGuid)
		{
			return String.Equals(vaultGuid, "B7D15EC3-160A-466F-A46C-7801FE6295A7", StringComparison.OrdinalIgnoreCase);
		}

		public static bool IsVaultGenericHrid(string hrid)
		{
			// Matches placeholder names such as "<Any> Vault" or "<x> server". The "<" start check
			// is case-sensitive, but the suffix check is not.
			return hrid.StartsWith("<", StringComparison.Ordinal)
				&& (hrid.EndsWith("> Vault", StringComparison.OrdinalIgnoreCase)
					|| hrid.EndsWith("> Server", StringComparison.OrdinalIgnoreCase));
		}

		public static bool IsContentVault(string vaultGuid)
		{
			var vault = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(vaultGuid);
			// An installed vault answers for itself; an unknown GUID falls back to a comparison
			// with the fixed content GUID.
			return vault == null ? IsContentVaultGuid(vaultGuid) : vault.IsContentVault();
		}

		public static IEDMS_Vault? GetConnectedEnterpriseVault()
		{
			return EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault();
		}

		public static bool IsConnectedToEnterpriseVault()
		{
			return GetConnectedEnterpriseVault() != null;
		}

		public static void UpdateToVaultItemRevision(ISch_Component? component, string? vaultGuid, string? itemGuid, string? revisionGuid, string designItemId, string sourceLibraryName)
		{
			component.SetState_VaultGUID(vaultGuid);
			component.SetState_ItemGUID(itemGuid);
			component.SetState_RevisionGUID(revisionGuid);
			component.SetState_DesignItemId(designItemId);
			component.SetState_SourceLibraryName(sourceLibraryName);
			component.SetState_UseLibraryName(true);
		}

		public static void UpdateToVaultItemRevision(ISch_LibraryComponent libraryComponent, string? vaultGuid, string? itemGuid, string? revisionGuid, string designItemId, string sourceLibraryName)
		{
			libraryComponent.SetState_VaultGUID(vaultGuid);
			libraryComponent.SetState_ItemGUID(itemGuid);
			libraryComponent.SetState_RevisionGUID(revisionGuid);
			libraryComponent.SetState_DesignItemId(designItemId);
			libraryComponent.SetState_SourceLibraryName(sourceLibraryName);
			libraryComponent.SetState_UseLibraryName(true);
		}

		public static void UpdateToVaultItemRevision(ISch_SheetSymbol? sheetSymbol, string? vaultGuid, string? itemGuid, string? revisionGuid)
		{
			sheetSymbol.SetState_VaultGUID(vaultGuid);
			sheetSymbol.SetState_ItemGUID(itemGuid);
			sheetSymbol.SetState_RevisionGUID(revisionGuid);
		}

		public static void HandleVaultResult(bool success, string? message, string? description)
		{
			if (!success)
			{
				// A missing description is replaced with generic text. For example, description
				// "Release" with message "Timeout" throws "Release: Timeout".
				throw new VaultException((string.IsNullOrEmpty(description) ? "A problem has occurred talking to your server" : description) + ": " + message);
			}
		}

		public static void HandleVaultResult(IEDM_Result? result, string? description)
		{
			if (result == null)
			{
				// A null result is treated as a failure with the message "No response received".
				HandleVaultResult(false, "No response received", description);
				return;
			}

			HandleVaultResult(result.GetSuccess(), result.GetMessage(), description);
		}

		public static void HandleVaultResult(IEDM_AsyncResult? result, string? description)
		{
			if (result == null)
			{
				HandleVaultResult(false, "No response received", description);
				return;
			}

			// The async wrapper is unwrapped to its output and checked like a plain result.
			HandleVaultResult(result.GetOutput(), description);
		}

		public static void HandleFirstEditResult(IEDM_AsyncBasicResult? result, string? description)
		{
			// When an inner result exists, its success flag and first error message decide.
			// Otherwise the outer result is checked as a whole, so a null result still throws.
			if (result?.GetResult() != null)
			{
				HandleVaultResult(result.GetResult()!.GetSuccess(), result.GetResult()!.GetFirstErrorMessage(), description);
			}
			else
			{
				HandleVaultResult(result, description);
			}
		}

		public static void HandleFirstEditResult(IEDM_AsyncSimpleResult? result, string? description)
		{
			if (result?.GetResult() != null)
			{
				// Same as the basic variant, except that the inner result's plain message is used.
				HandleVaultResult(result.GetResult()!.GetSuccess(), result.GetResult()!.GetMessage(), description);
			}
			else
			{
				HandleVaultResult(result, description);
			}
		}
	}
}
