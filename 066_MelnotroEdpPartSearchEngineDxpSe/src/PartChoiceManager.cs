/*
 * Reads and writes the part choices (ranked manufacturer parts) of one component held in the vault
 * chosen at construction. Reads pick one of two vault clients depending on a per-vault support
 * check, then map the service DTOs into the engine's PartChoice type. Updates compare the edited
 * list with the initial one, build Added, Updated and Removed changes, and send them all in a
 * single UpsertPartChoices call. The async methods run the same synchronous code inside a task
 * started with Task.Factory.StartNew.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice;
using Melnotro.Edp.SupplyChain.Afs;
using static Melnotro.Edp.SupplyChain.Afs.Config;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices;

using ActionPartChoice = Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices.ActionPartChoice;
using PartChoice = Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice.PartChoice;
using PartChoiceResult = Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice.PartChoiceResult;

namespace Melnotro.Edp.PartSearch.Engine.DxpServerSdk
{
	#pragma warning disable CA1416
	public class PartChoiceManager : IPartChoiceManager
	{
		#region Readonly Fields

		private readonly VaultId vaultId;

		#endregion

		#region Constructor

		public PartChoiceManager(VaultId vaultId)
		{
			this.vaultId = vaultId;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The vault is looked up again on every access rather than cached, so IsServiceAvailable
		/// reflects its current state by treating a null lookup as unavailable.
		/// </summary>
		protected IVaultItem Vault => Vaults.GetVault(vaultId);

		#endregion

		public virtual bool IsServiceAvailable()
		{
			return Vault != null;
		}

		public PartChoiceResult GetPartChoices(PartChoiceRequest request)
		{
			return GetPartChoicesInternal(request);
		}

		[SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters")]
		public Task<PartChoiceResult> GetPartChoicesAsync(PartChoiceRequest request)
		{
			// Any exception from the synchronous path is stored in the returned task instead of
			// being thrown here.
			return Task.Factory.StartNew(() =>
			{
				return GetPartChoicesInternal(request);
			});
		}

		private PartChoiceResult GetPartChoicesInternal(PartChoiceRequest request)
		{
			ComponentGetDetails component;
			// The vault is read once, so the support check and the client call use the same
			// instance.
			var vault = Vault;

			IEnumerable<Services.PartCatalog.Contracts.Dto.PartChoices.PartChoice> partChoices;
			if(EDP.Utils.IsPCLControlSupported(vaultId.VaultGuid))
			{
				// Only this branch uses the request's RevisionGuid, as a one-element revision list
				// for a one-component batch.
				component = new ComponentGetDetails()
				{
					ComponentGuid = request.ItemGuid,
					RevisionGuids = [request.RevisionGuid]
				};

				// AsyncHelper.RunSync runs the async client call from this synchronous method; it
				// also needs the vault's SessionId.
				partChoices = AsyncHelper.RunSync(() => vault.PartChoicesClient.GetPartChoicesByMultipleComponentsAsync(vault.SessionId, [component]));
			}
			else
			{
				// This branch queries by component guid alone and does not use RevisionGuid.
				partChoices = vault.PartCatalogClient.GetPartChoicesByComponent(request.ItemGuid);
			}

			return new PartChoiceResult()
			{
				PartChoices = Convert(partChoices)
			};
		}

		private IList<PartChoice> Convert(IEnumerable<Services.PartCatalog.Contracts.Dto.PartChoices.PartChoice> partChoices)
		{
			// The method group binds to the one-argument Convert overload, and ToList builds the
			// list before it is returned.
			return partChoices.Select(Convert).ToList();
		}

		private PartChoice Convert(Services.PartCatalog.Contracts.Dto.PartChoices.PartChoice partChoice)
		{
			// A null Rank from the service becomes 0 through GetValueOrDefault.
			return new PartChoice()
			{
				Description = partChoice.Description,
				Manufacturer = partChoice.ManufacturerName,
				PartId = partChoice.PartId,
				PartNumber = partChoice.Mpn,
				PartSourceGuid = partChoice.PartSourceGuid,
				Rank = partChoice.Rank.GetValueOrDefault(),
				RecordGuid = partChoice.Guid
			};
		}

		/// <summary>
		/// Maps in the opposite direction and adds the owning component and revision guids, which
		/// the engine PartChoice does not carry.
		/// </summary>
		private Services.PartCatalog.Contracts.Dto.PartChoices.PartChoice Convert(PartChoice partChoice, string itemGuid, string revisionGuid)
		{
			return new Services.PartCatalog.Contracts.Dto.PartChoices.PartChoice()
			{
				ComponentGuid = itemGuid,
				ComponentRevisionGuid = revisionGuid,
				Mpn = partChoice.PartNumber,
				PartSourceGuid = partChoice.PartSourceGuid,
				Description = partChoice.Description,
				PartId = partChoice.PartId,
				ManufacturerName = partChoice.Manufacturer,
				Rank = partChoice.Rank,
				Guid = partChoice.RecordGuid
			};
		}

		/// <summary>
		/// Builds a DTO that holds only identity fields, enough to name a record for removal.
		/// </summary>
		private Services.PartCatalog.Contracts.Dto.PartChoices.PartChoice CreatePartChoice(string guid, string itemGuid, string revisionGuid)
		{
			return new Services.PartCatalog.Contracts.Dto.PartChoices.PartChoice()
			{
				ComponentGuid = itemGuid,
				ComponentRevisionGuid = revisionGuid,
				Guid = guid
			};
		}

		public void UpdatePartChoices(PartChoiceUpdateRequest request)
		{
			UpdatePartChoicesInternal(request);
		}

		[SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters")]
		public Task UpdatePartChoicesAsync(PartChoiceUpdateRequest request)
		{
			return Task.Factory.StartNew(() =>
			{
				UpdatePartChoicesInternal(request);
			});
		}

		protected virtual void UpdatePartChoicesInternal(PartChoiceUpdateRequest request)
		{
			// Except uses PartChoice's own Equals/GetHashCode and yields distinct items. For
			// example, initial {A rank 1, B} and new {A rank 3, C} give added {C}, removed {B},
			// and edited {A}.
			var added = request.PartChoices.Except(request.InitialPartChoices);
			var removed = request.InitialPartChoices.Except(request.PartChoices);
			// The join uses the same equality, so a choice counts as edited only when it is in
			// both lists and its Rank differs. The new version is the one that gets sent.
			var edited = from pc in request.PartChoices
						 join ipc in request.InitialPartChoices on pc equals ipc
						 where pc.Rank != ipc.Rank
						 select pc;

			// Changes are queued as all additions, then all updates, then all removals.
			List<PartChoiceChange> changes = new List<PartChoiceChange>();
			changes.AddRange(added.Select(item => CreateAddPartChoiceChange(item, request.ItemGuid, request.RevisionGuid)));
			changes.AddRange(edited.Select(item => CreateUpdatePartChoiceChange(item, request.ItemGuid, request.RevisionGuid)));
			foreach(var partChoice in removed)
			{
				changes.Add(CreateRemovePartChoiceChange(partChoice.RecordGuid, request.ItemGuid, request.RevisionGuid));
				// A removed choice may carry sub-record guids, and each one gets its own Removed
				// change with the same component and revision.
				if(partChoice.SubRecordGuids != null)
				{
					foreach(var subRecordGuid in partChoice.SubRecordGuids)
					{
						changes.Add(CreateRemovePartChoiceChange(subRecordGuid, request.ItemGuid, request.RevisionGuid));
					}
				}
			}
			// When nothing changed, the client is never called.
			if(changes.Any())
			{
				var vault = Vault;
				vault.PartCatalogClient.UpsertPartChoices(changes);
			}
		}

		private PartChoiceChange CreateAddPartChoiceChange(PartChoice partChoice, string itemGuid, string revisionGuid)
		{
			return new PartChoiceChange()
			{
				Action = ActionPartChoice.Added,
				PartChoice = Convert(partChoice, itemGuid, revisionGuid)
			};
		}

		private PartChoiceChange CreateUpdatePartChoiceChange(PartChoice partChoice, string itemGuid, string revisionGuid)
		{
			return new PartChoiceChange()
			{
				Action = ActionPartChoice.Updated,
				PartChoice = Convert(partChoice, itemGuid, revisionGuid)
			};
		}

		private PartChoiceChange CreateRemovePartChoiceChange(string partChoiceGuid, string itemGuid, string revisionGuid)
		{
			return new PartChoiceChange()
			{
				Action = ActionPartChoice.Removed,
				PartChoice = CreatePartChoice(partChoiceGuid, itemGuid, revisionGuid)
			};
		}
	}
	#pragma warning restore CA1416
}
