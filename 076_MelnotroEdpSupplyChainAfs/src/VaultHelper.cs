/*
 * Wraps access to configured vaults keyed by GUID strings: it reports whether a vault is present,
 * converts a component between item and item revision, checks that a component exists and reads
 * its parameters. Two lookup helpers decide what a missing vault does. TryGetVault returns null,
 * and GetVault throws VaultNotFoundException. Most operations come as a sync and async pair that
 * both call one protected virtual Internal method, so a subclass overriding it changes both forms.
 * GetManagedBomInfosAsync walks the links under a project in the content vault and builds one
 * summary per linked child item, taken from the item itself or from its newest linked revision.
 * Other members build a BOM service client, map soft-delete modes, and read session ids and URLs.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Exceptions;
using Melnotro.Sdk.DxpAppServer;
using VaultServiceProxy = Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Melnotro.Edp.SupplyChain.Afs.Wrappers;
using Melnotro.Services.Bom.Client;

namespace Melnotro.Edp.SupplyChain.Afs
{
	public class VaultHelper : IVaultHelper
	{
		/// <summary>
		/// Vault GUID that GetManagedBomInfosAsync and GetItemLastRevisionInfo always read from,
		/// and whose installed feature support IsContentVaultFeatureSupported checks.
		/// </summary>
		public const string ContentVaultGuid = "B7D15EC3-160A-466F-A46C-7801FE6295A7";

		/// <summary>
		/// Goes through TryGetVault, so an unknown GUID gives false rather than throwing.
		/// </summary>
		public bool IsVaultEnabled(string vaultGuid)
		{
			return TryGetVault(vaultGuid) != null;
		}

		public string GetVaultName(string vaultGuid)
		{
			// Null both when the vault is unknown and when its name is null.
			return TryGetVault(vaultGuid)?.Name;
		}

		public bool HasPartCatalog(string vaultGuid)
		{
			// False when the vault is unknown or has no part-catalog client.
			return TryGetVault(vaultGuid)?.PartCatalogClient != null;
		}

		#region Helpers

		/// <summary>
		/// Throws VaultNotFoundException when the configured vaults return null for the id. Callers
		/// that cannot continue without a vault use this.
		/// </summary>
		protected IVaultItem GetVault(string vaultGuid)
		{
			var item = Config.Vaults.GetVault(VaultId.FromGuid(vaultGuid));

			if (item == null)
			{
				throw new VaultNotFoundException(vaultGuid);
			}

			return item;
		}

		/// <summary>
		/// Non-throwing twin of GetVault, so callers must handle a null result.
		/// </summary>
		protected IVaultItem TryGetVault(string vaultGuid)
		{
			return Config.Vaults.GetVault(VaultId.FromGuid(vaultGuid));
		}

		#endregion

		#region GetComponentRevision

		public ComponentInfo GetComponentRevision(ComponentInfo component)
		{
			return GetComponentRevisionInternal(component);
		}

		public Task<ComponentInfo> GetComponentRevisionAsync(ComponentInfo component)
		{
			// Runs the same Internal method on a task started by Task.Factory.StartNew. Exceptions
			// thrown inside surface when the task is awaited.
			return Task.Factory.StartNew(() => GetComponentRevisionInternal(component));
		}

		/// <summary>
		/// Gets the most recent revision of item on the component or current revision
		/// if component is revision or null if component doesn't exist.
		/// </summary>
		protected virtual ComponentInfo GetComponentRevisionInternal(ComponentInfo component)
		{
			// Revision components come back unchanged, without any vault call.
			if (component.Type == ComponentInfo.ComponentType.ItemRevision)
			{
				return component;
			}

			var vault = TryGetVault(component.VaultGuid);

			// An unknown vault yields null here, while GetComponentItemInternal throws through
			// GetVault.
			if (vault == null)
			{
				return null;
			}

			// there are gaps in the revision numbering in AD8 so we need to 
			// determine latest revision by date, not by string comparison

			VaultItemRevision latestRevision = vault.VaultClient.GetItemRevisions($"ItemGUID = '{component.Guid?.Replace("'", "''")}'", new VaultRequestOptions(VaultRequestOption.WithHRIDs)).OrderByDescending(item => item.ReleaseDate).FirstOrDefault();

			// Null when no revision carries this ItemGUID. The filter above doubles single quotes
			// so a quote in the GUID cannot end the string literal early. Ties on ReleaseDate keep
			// the server's order, because OrderByDescending is stable.
			if (latestRevision == null)
			{
				return null;
			}

			// Only the type and GUID change, and the original vault GUID is kept.
			return new ComponentInfo(ComponentInfo.ComponentType.ItemRevision, latestRevision.GUID, component.VaultGuid);
		}

		#endregion

		#region GetComponentItem

		public ComponentInfo GetComponentItem(ComponentInfo component)
		{
			return GetComponentItemInternal(component);
		}

		public Task<ComponentInfo> GetComponentItemAsync(ComponentInfo component)
		{
			return Task.Factory.StartNew(() => GetComponentItemInternal(component));
		}

		/// <summary>
		/// Gets an item of revision on the component or current revision
		/// if component is item or null if component doesn't exist.
		/// </summary>
		protected virtual ComponentInfo GetComponentItemInternal(ComponentInfo component)
		{
			if (component.Type == ComponentInfo.ComponentType.Item)
			{
				return component;
			}

			// GetVault throws VaultNotFoundException for an unknown vault instead of returning
			// null.
			var rev = GetVault(component.VaultGuid).VaultClient.GetItemRevisionByGuid(component.Guid, new VaultRequestOptions(VaultRequestOption.WithHRIDs));

			if (rev == null)
			{
				return null;
			}

			// Maps the revision to its owning item through ItemGUID.
			return new ComponentInfo(ComponentInfo.ComponentType.Item, rev.ItemGUID, component.VaultGuid);
		}

		#endregion

		#region Component Exists

		public bool ComponentExists(ComponentInfo component)
		{
			return ComponentExistsInternal(component);
		}

		public Task<bool> ComponentExistsAsync(ComponentInfo component)
		{
			return Task.Factory.StartNew(()=> ComponentExistsInternal(component));
		}

		protected virtual bool ComponentExistsInternal(ComponentInfo component)
		{
			// The vault lookup runs, and can throw, before the type is checked.
			var vault = GetVault(component.VaultGuid);

			switch (component.Type)
			{
				case ComponentInfo.ComponentType.Item:
					return vault.VaultClient.GetItemByGuid(component.Guid, new VaultRequestOptions(VaultRequestOption.WithHRIDs)) != null;
				case ComponentInfo.ComponentType.ItemRevision:
					return vault.VaultClient.GetItemRevisionByGuid(component.Guid, new VaultRequestOptions(VaultRequestOption.WithHRIDs)) != null;
				default:
					// Any type other than Item or ItemRevision throws.
					throw new ArgumentOutOfRangeException("component");
			}
		}

		#endregion

		public Uri GetVaultUrl(string serverGuid)
		{
			// Throws VaultNotFoundException for an unknown GUID. The Uri constructor throws if
			// ServiceUrl is null or is not an absolute URI.
			return new Uri(GetVault(serverGuid).VaultClient.ServiceUrl);
		}

		public string GetSessionId(string serverGuid)
		{
			return GetVault(serverGuid).SessionId;
		}

		public IDictionary<string, string> GetComponentParameters(ComponentInfo component)
		{
			return GetComponentParametersInternal(component);
		}

		public Task<IDictionary<string, string>> GetComponentParametersAsync(ComponentInfo component)
		{
			return Task.Factory.StartNew(() => GetComponentParametersInternal(component));
		}

		protected virtual IDictionary<string, string> GetComponentParametersInternal(ComponentInfo component)
		{
			var dic = new Dictionary<string, string>();

			// Runs first, so an unknown vault throws before any revision lookup.
			var vault = GetVault(component.VaultGuid);

			// An item component becomes its newest revision by release date. With no revisions the
			// result is null and the empty dictionary is returned.
			component = GetComponentRevisionInternal(component);

			if (component == null)
			{
				return dic;
			}

			// GetComponentRevisionInternal returns only a ComponentInfo, so the revision is
			// fetched again, this time with its parameter values.
			VaultItemRevision revision = vault.VaultClient.GetItemRevisionByGuid(component.Guid, new VaultRequestOptions(VaultRequestOption.WithHRIDs, VaultRequestOption.WithRevisionParameterValues));

			if (revision == null)
			{
				return dic;
			}

			// These four fixed keys go into a new dictionary, so Add cannot hit a duplicate.
			dic.Add("Revision ID", revision.HRID);
			dic.Add("Name", revision.Comment);
			dic.Add("Description", revision.Description);
			dic.Add("Item ID", revision.ItemHRID);

			foreach (VaultItemRevisionParameter param in revision.RevisionParameters)
			{
				// The indexer overwrites instead of throwing, so a parameter whose HRID equals a
				// fixed key, or a repeated HRID, keeps the last value. The default comparer is
				// case-sensitive, so "name" does not replace "Name".
				dic[param.HRID] = param.ParameterValue;
			}

			return dic;
		}

		public async Task<List<ManagedBomItemInfoDto>> GetManagedBomInfosAsync(string projectGuid)
        {
			var result = new List<ManagedBomItemInfoDto>();
			// Always reads the content vault and throws VaultNotFoundException if it is not
			// configured.
			var vaultClient = GetVault(ContentVaultGuid).VaultClient;
			var linkList = await vaultClient.GetItemLinksByParentAsync(projectGuid).ConfigureAwait(false);
			// One group per child item GUID, and each group adds at most one DTO.
			var grouped = linkList.GroupBy(link => link.ChildItemGUID);

			foreach (var group in grouped.ToList())
			{
				// Builds a comma-separated list of quoted, de-duplicated link GUIDs for a GUID IN
				// (...) filter; single quotes are doubled. For links "a" and "b" the filter is
				// 'a','b'. Empty means no link in the group carries a GUID, and the item itself is
				// summarised instead of a revision.
				var linksFilter = string.Join(",", group.Where(link => !string.IsNullOrEmpty(link.GUID)).Select(link => link.GUID).Distinct().Select(filter => $"'{filter.Replace("'", "''")}'").ToList());
				string guid = group.Key;

				if (string.IsNullOrEmpty(linksFilter))
                {
					// Oldest link first. Only its ChildItemGUID is used later, and that equals the
					// group key.
					var orderedGroup = group.OrderBy(link => link.CreatedAt).ToList();
					var item = await vaultClient.GetItemByGuidAsync(guid);

					if (item == null)
                    {
						// An item the vault no longer returns is left out of the result.
						continue;
                    }

					var itemStrings = item.Strings;
					string itemId = item.GUID;
					// Picks the first stage whose lifecycle definition matches the item's,
					// compared case-insensitively. It is null when none matches.
					VaultLifeCycleStage lastStage = (await vaultClient.GetLifeCycleStagesAsync()).FirstOrDefault(stage => string.Equals(item.LifeCycleDefinitionGUID, stage.LifeCycleDefinitionGUID, StringComparison.OrdinalIgnoreCase));
					string name = item.Description;
					string cellString = "";
					string publishNotes = "";
					// Finds the parameter whose HRID is "name" in any case. An empty value falls
					// back to the description.
					var nameParam = (await vaultClient.GetItemParametersByOwnerGUIDAsync(itemId)).FirstOrDefault(param => string.Equals(param.HRID, "name", StringComparison.OrdinalIgnoreCase));

					if (nameParam != null)
					{
						name = nameParam.GetValue(itemStrings);

						if (string.IsNullOrEmpty(name))
                        {
							name = item.Description;
                        }
					}

					// The name given to the DTO is the designator string of the newest link to
					// this child item, or null if that string is null.
					name = linkList.Where(link => link.ChildItemGUID == guid).OrderByDescending(t => t.CreatedAt).Select(t2 => t2.DesignatorString).FirstOrDefault();

					if (lastStage != null)
					{
						cellString = string.IsNullOrEmpty(lastStage.Name) ? "" : itemStrings.GetString(lastStage.Name);
						// Notes come from the newest state change on this stage and item that has
						// a non-empty note. Without one, publishNotes stays empty.
						var stateChange = (await vaultClient.GetLifeCycleStateChangesAsync(stage: lastStage.GUID, item: orderedGroup.First().ChildItemGUID, null)).OrderByDescending(stateChange => stateChange.CreatedAt).FirstOrDefault(stateChange => !string.IsNullOrEmpty(stateChange.Note));

						if (stateChange != null)
						{
							publishNotes = stateChange.Note;
						}
					}

					// The item GUID identifies the DTO, and the item's CreatedAt fills both date
					// arguments.
					result.Add(new ManagedBomItemInfoDto(itemId, name, publishNotes, item.CreatedAt, item.CreatedAt, null, null));
                }
                else
                {
					var sortedGroup = group.OrderBy(link => link.CreatedAt).ToList();
					// Uses the filter built above, for example GUID IN ('a','b') for links a and
					// b.
					var revisions = await vaultClient.GetItemRevisionsAsync($"GUID IN ({linksFilter})");
					// The newest is null when the server finds no revision for the filter, and the
					// group is then skipped.
					var latestRevision = revisions.OrderByDescending(rev => rev.ReleaseDate).FirstOrDefault();

					if (latestRevision == null)
					{
						continue;
					}

					var revisionStrings = latestRevision.Strings;
					string revisionId = latestRevision.GUID;
					// The state is matched by the revision's LifeCycleStateGUID and the stage by
					// that state's stage GUID, both case-insensitively. Either miss leaves
					// lastStage null and the notes empty.
					VaultLifeCycleState lastState = (await vaultClient.GetLifeCycleStatesAsync()).FirstOrDefault(state => string.Equals(state.GUID, latestRevision.LifeCycleStateGUID, StringComparison.OrdinalIgnoreCase));
					VaultLifeCycleStage lastStage = null;

					if (lastState != null)
                    {
						lastStage = (await vaultClient.GetLifeCycleStagesAsync()).FirstOrDefault(stage => string.Equals(stage.GUID, lastState.LifeCycleStageGUID, StringComparison.OrdinalIgnoreCase));
                    }

					string name = latestRevision.Description;
					string cellString = "";
					string publishNotes = "";
					var nameParam = (await vaultClient.GetItemRevisionParametersByOwnerGUIDAsync(revisionId)).FirstOrDefault(param => string.Equals(param.HRID, "name", StringComparison.OrdinalIgnoreCase));

					if (nameParam != null)
					{
						name = nameParam.GetValue(revisionStrings);

						if (string.IsNullOrEmpty(name))
                        {
							name = latestRevision.Description;
                        }
					}

					name = linkList.Where(link => link.ChildItemGUID == guid).OrderByDescending(t => t.CreatedAt).Select(t2 => t2.DesignatorString).FirstOrDefault();

					if (lastStage != null)
					{
						cellString = string.IsNullOrEmpty(lastStage.Name) ? "" : revisionStrings.GetString(lastStage.Name);
						// Unlike the item branch, state changes are narrowed to the newest
						// revision's GUID.
						var stateChange = (await vaultClient.GetLifeCycleStateChangesAsync(stage: lastStage.GUID, item: sortedGroup.First().ChildItemGUID, version: latestRevision.GUID)).OrderByDescending(stateChange => stateChange.CreatedAt).FirstOrDefault(stateChange => !string.IsNullOrEmpty(stateChange.Note));

						if (stateChange != null)
						{
							publishNotes = stateChange.Note;
						}
					}

					// The revision GUID identifies the DTO, and the revision's CreatedAt fills
					// both date arguments.
					result.Add(new ManagedBomItemInfoDto(revisionId, name, publishNotes, latestRevision.CreatedAt, latestRevision.CreatedAt, null, null));
                }
            }

			// Sorted ascending by CreatedAt, so the output does not depend on the order in which
			// the link groups arrived.
			return result.OrderBy(info => info.CreatedAt).ToList();
		}

		private static string GetRevisionStateTrueHtmlColor(string value)
		{
			if (!string.IsNullOrEmpty(value))
			{
				return "#" + GetRevisionStateTrueColor(value);
			}

			return string.Empty;
		}

		private static string GetRevisionStateTrueColor(string value)
		{
			int offset = value.Length == 8 ? 2 : 0;

			return value.Substring(offset + 4, 2) + value.Substring(offset + 2, 2) + value.Substring(offset + 0, 2);
		}

		public IBomServiceClient GetBomServiceClient()
		{
			// A missing server manager, discovery service or service URL each yields null instead
			// of a client.
			string bomServer = EDP.Utils.GetDXPServerManager()?.GetDiscoveryService()?.GetServiceURL("BOMSERVICE_AD");
			if (string.IsNullOrEmpty(bomServer))
				return null;
			return new BomServiceClient(bomServer);
		}

		/// <summary>
		/// Null when no enterprise vault is active.
		/// </summary>
		public string GetActiveEnterpriseVaultSessionId() => Config.Vaults.GetActiveEnterpriseVault()?.SessionId;

		public string GetGlobalSessionId() => DXP.GlobalVars.Portal?.SessionHandle();

		public async Task SoftDeleteItemsAsync(List<string> guids, SoftDeleteModeEnum deleteMode)
		{
			// With no active enterprise vault or no client, the method returns without deleting
			// anything.
			var vault = Config.Vaults.GetActiveEnterpriseVault();
			var vaultServiceClient = vault?.VaultClient;

			if (vaultServiceClient != null)
			{
				await vaultServiceClient.WrappedClient.SoftDeleteItemsAsync(guids, GetSoftDeleteMode(deleteMode), null).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// DecoupleOnly shares BomSafe with BomSafe itself, and any value not listed falls back to
		/// ItemsOnly.
		/// </summary>
		private VaultServiceProxy.SoftDeleteMode GetSoftDeleteMode(SoftDeleteModeEnum softDeleteModeEnum)
		{
			switch (softDeleteModeEnum)
			{
				case SoftDeleteModeEnum.BomOrAll:
					return VaultServiceProxy.SoftDeleteMode.BomOrAll;
				case SoftDeleteModeEnum.ItemsOnly:
					return VaultServiceProxy.SoftDeleteMode.ItemsOnly;
				case SoftDeleteModeEnum.BomSafe:
				case SoftDeleteModeEnum.DecoupleOnly:
					return VaultServiceProxy.SoftDeleteMode.BomSafe;
				case SoftDeleteModeEnum.BomDecouple:
					return VaultServiceProxy.SoftDeleteMode.BomDecouple;
				default:
					return VaultServiceProxy.SoftDeleteMode.ItemsOnly;
			}
		}

		/// <summary>
		/// Returns an empty string, never null, when the GUID or the host is missing. Host "h" and
		/// GUID "g" give "h/bom/g".
		/// </summary>
		public string GetBomItemUrlInEnterpriseVault(string bomItemGuid)
		{
			if (string.IsNullOrEmpty(bomItemGuid))
			{
				return string.Empty;
			}

			var enterpriseVaultUri = EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault()?.GetHostName();

			if (string.IsNullOrEmpty(enterpriseVaultUri))
			{
				return string.Empty;
			}

			return $"{enterpriseVaultUri}/bom/{bomItemGuid}";
		}

        public (DateTime? date, string revisionGuid) GetItemLastRevisionInfo(string itemGuid)
        {
	        // Same newest-by-release-date lookup as GetComponentRevisionInternal, but on the
	        // content vault and by item GUID. Both fields are null when the vault is missing or
	        // the item has no revision.
	        var vault = TryGetVault(VaultHelper.ContentVaultGuid);
	        if (vault == null)
	        {
		        // Debug.Fail only runs in builds that define DEBUG, so release builds just return
		        // the empty pair.
		        Debug.Fail("Attempt to use item versioning without content vault");
		        return (null, null);
	        }
	        VaultItemRevision? latestRevision = vault.VaultClient.GetItemRevisions($"ItemGUID = '{itemGuid?.Replace("'", "''")}'", new VaultRequestOptions(VaultRequestOption.WithHRIDs)).OrderByDescending(item => item.ReleaseDate).FirstOrDefault();
	        return (latestRevision?.ReleaseDate, latestRevision?.GUID);
        }

        public bool IsContentVaultFeatureSupported(string featureName)
        {
	        // Asks the vault manager for the installed vault rather than the configured list. The
	        // result is false when that vault is not installed.
	        var vault = EDP.Utils.GetVaultManager().GetInstalledVaultByGUID(VaultHelper.ContentVaultGuid);
	        return vault?.IsFeatureSupported(featureName) ?? false;
        }
	}
}
