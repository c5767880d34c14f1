/*
 * Checks whether a component's source link still resolves and shows the outcome in an info
 * message. Without a vault GUID it searches the installed libraries for a display path. With a
 * GUID it loads the vault from the supplied manager and looks the item up by design item id, then
 * by item GUID.
 */
using System;
using Melnotro.Edp.Interfaces.Wrappers.EDP_Platform;
using Melnotro.Edp.Interfaces.Wrappers.Rt_Library;
using DocGenAttributes;
using rt_basic;
using RT_Client;
using RT_Dxp;
using RT_Library;
using RT_LibraryInterface;
using Rt_EDMS;
using SCHInterfaces;

namespace Melnotro.Edp.Classes.Utils
{
	[DocGenRef(All=true)]
	public static class CommonLibraryUtils
	{
		/// <summary>
		/// Returns a disposable that releases a COM value relative to its owner; ValidateLink
		/// passes the vault and its manager.
		/// </summary>
		public delegate IDisposable CreateComWrapperDelegate(object value, object owner);

		public static void ValidateLink(ISchLibraryComponent component, Func<IEDMS_VaultManager> vaultManagerProvider, CreateComWrapperDelegate comWrapper)
		{
			ValidateLink(
				component.GetState_VaultGUID(),
				component.GetState_LibraryIdentifier(),
				component.GetState_LibIdentifierKind(),
				component.GetState_DesignItemId(),
				component.GetState_ItemGUID(),
				vaultManagerProvider,
				comWrapper);
		}

		public static void ValidateLink(
			string? vaultGuid,
			string libraryIdentifier,
			TLibIdentifierKind libraryIdentifierKind,
			string designItemId,
			string itemGuid,
			Func<IEDMS_VaultManager> vaultManagerProvider,
			CreateComWrapperDelegate comWrapper
		)
		{
			if (string.IsNullOrEmpty(vaultGuid))
			{
				string compDisplayPath = string.Empty;
				var libraryController = EDP.Utils.GetLibraryInterface();
				if (libraryController != null)
				{
					compDisplayPath = libraryController.FindComponentDisplayPath(libraryIdentifierKind, libraryIdentifier, designItemId);
				}

				if (string.IsNullOrEmpty(compDisplayPath))
				{
					DXP.Utils.ShowInfo("Component " + designItemId + " not found in libraries","");
				}
				else
				{
					DXP.Utils.ShowInfo("Component " + designItemId + " found in: " + compDisplayPath,"");
				}
			}
			else
			{
				IEDMS_VaultManager vaultManager = vaultManagerProvider();
				IEDMS_Vault vault = vaultManager.GetInstalledVaultByGUID(vaultGuid);
				// The using block covers the null check, so the wrapper is disposed on the early
				// return as well.
				using (comWrapper(vault, vaultManager))
				{
					if (vault == null)
					{
						DXP.Utils.ShowInfo("Vault " + vaultGuid + " not found","");
						return;
					}

					// The design item id is tried first; the item GUID is consulted only when that
					// lookup returns null.
					object itemObjByDesignItemId = vault.ItemByHRID(designItemId) ?? vault.ItemByGUID(itemGuid);
					if (itemObjByDesignItemId == null)
					{
						DXP.Utils.ShowInfo("Component " + designItemId + " not found","");
					}
					else
					{
						DXP.Utils.ShowInfo("Component " + designItemId + " found","");
					}
				}
			}
		}
	}
}
