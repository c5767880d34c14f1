/*
 * Shows the supply chain of a vault-stored component, whose part choices are held in a vault-based
 * part choice list and edited in a dialog. Init stores the vault and revision IDs, passes the IDs
 * to the part choice list, and clears the cached parameters and the error. When the DXP service is
 * available, Init also asks whether the item is editable. Loading is delegated to the part choice
 * list, and exceptions become ErrorText. Add and Remove change the list locally and then push it
 * with UpdateDataAsync, which reloads instead if the push fails. Edit opens the part search editor
 * and reloads when that editor reports a change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Melnotro.Edp.PartSearch.Interfaces;
using Melnotro.Edp.PartSearch.Interfaces.SupplyChain;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.PartSearch.Views.SupplyChain.ViewModels
{

	public class SupplyChainViewModel_VaultBased : SupplyChainViewModelBase, ISupplyChainWpfViewModel_VaultBased
	{
		public override bool IsEditingInDialog => true;

		/// <summary>
		/// The constructor assigns a vault-based list, so this cast yields that same instance.
		/// </summary>
		private PartChoiceListViewModel_VaultBased VaultBasedPartChoices =>
          PartChoices as PartChoiceListViewModel_VaultBased;

		/// <summary>
		/// Static fields, resolved once and shared by all instances.
		/// </summary>
		private static readonly IVaultHelper VaultHelper = SupplyChainEntry.Instance.VaultHelper;
		private static readonly IDxpHelper DxpHelper = ServiceFactory.Instance.GetDxpHelper();

		private string vaultGuid;
		private string revisionGuid;
		private IDictionary<string, string> componentParameters;

		public SupplyChainViewModel_VaultBased(bool isReadOnly)
		  : base(isReadOnly)
		{
			PartChoices = new PartChoiceListViewModel_VaultBased
			{
				IsSelectable = true,
				IsEditable = false
			};
		}

		public void Init(string vaultGuid, string itemGuid, string revisionGuid)
		{
			this.vaultGuid = vaultGuid;
			this.revisionGuid = revisionGuid;
			VaultBasedPartChoices.VaultGuid = vaultGuid;
			VaultBasedPartChoices.ItemGuid = itemGuid;
			VaultBasedPartChoices.RevisionGuid = revisionGuid;
			// Clearing the cache makes the next ComponentParameters access fetch values for the
			// new component.
			componentParameters = null;
			PartChoices.ErrorText = null;

			// Without the service, IsEditable keeps its current value, which is false right after
			// construction.
			if (!DxpHelper.IsServiceAvailable()) return;
			try
			{
				VaultBasedPartChoices.IsEditable = DxpHelper.IsItemEditable(vaultGuid, itemGuid);
			}
			catch (Exception ex)
			{
				// The failure is shown through the part choice list's ErrorText, and IsEditable
				// stays unchanged.
				PartChoices.ErrorText = ex.Message;
			}
		}

		protected override async Task<bool> HandleLoadSupplyChainDataAsync(System.Threading.CancellationToken cancellationToken)
		{
			try
			{
				ErrorText = string.Empty;
				// Returns the part choice load result, and any exception turns into false with an
				// error text.
				return await PartChoices.LoadDataAsync(cancellationToken, true).ConfigureAwait(true);
			}
			catch (Exception ex)
			{
				ErrorText = GetErrorText(ex);
				return false;
			}
		}

        private static string GetErrorText(Exception ex)
        {
            // Server exceptions get a "Server error: " prefix; all others use their plain message.
            if (ex is Engine.Interfaces.Exceptions.ServerException se)
            {
                return "Server error: " + se.GetErrorMessage();
            }

            return ex.GetErrorMessage();
        }

        private async Task UpdateDataAsync()
		{
			try
			{
				await VaultBasedPartChoices.UpdateDataAsync().ConfigureAwait(true);
			}
			catch (Exception)
			{
				// If pushing the changes fails, the list is reloaded and all exceptions from the
				// reload are discarded.
				await PartChoices.LoadDataAsync(true).IgnoreAllExceptions();
			}
        }

        protected override async void HandleAdd(IEnumerable<KeyValuePair<Engine.Interfaces.PartChoice.PartChoice, ManufacturerPart>> items)
		{
			foreach (var p in items)
			{
				VaultBasedPartChoices.AddItem(p.Key, p.Value);
			}
			await UpdateDataAsync().ConfigureAwait(true);
			try
			{
				// The list is reloaded even after a successful push, and any reload failure is
				// shown as ErrorText.
				await PartChoices.LoadDataAsync(true);
			}
			catch (Exception ex)
			{
				ErrorText = GetErrorText(ex);
			}
		}

		protected override async void Remove()
		{
			// The selection is copied first so that removing items cannot change the sequence
			// being looped over.
			foreach (var item in VaultBasedPartChoices.SelectedItems.ToList())
			{
				VaultBasedPartChoices.Items.Remove(item);
			}

			await UpdateDataAsync();
		}

		protected override bool CanAdd()
		{
			return base.CanAdd()
				&& VaultBasedPartChoices.IsSelectable
				&& VaultBasedPartChoices.Items != null;
		}

		protected override bool CanRemove()
		{
			return base.CanRemove()
				&& VaultBasedPartChoices.IsSelectable
				&& VaultBasedPartChoices.SelectedItems != null
				&& VaultBasedPartChoices.SelectedItems.Any();
		}

		protected override IDictionary<string, string> ComponentParameters => GetComponentParameters();

		private IDictionary<string, string> GetComponentParameters()
		{
			try
			{
				// The parameters are fetched once per Init. If the fetch throws, the value stays
				// null and the next access tries again.
				if (componentParameters == null)
				{
					ComponentInfo info = new ComponentInfo(ComponentInfo.ComponentType.Vault, revisionGuid, vaultGuid);
					componentParameters = VaultHelper.GetComponentParameters(info);
				}
			}
			catch (Exception)
			{
				// ignore exception
			}
			return componentParameters;
		}

		protected override async Task Edit()
		{
			// Part Search must initialize before the editor can open; otherwise an error box is
			// shown.
			bool serverInitialized = EDP.Utils.InitializePartSearchServer();
			if (!serverInitialized)
			{
				MessageBox.ShowError("Can't initialize Part Search", "Error");
				return;
			}

			// ConfigureAwait(true) here keeps the reload below on the UI thread.
			bool isModified = await PartSearchEntry.Instance.CreateOrEditPclAsync(vaultGuid, VaultBasedPartChoices.ItemGuid, revisionGuid, ComponentParameters).ConfigureAwait(true);
			// The data is reloaded only when the editor reports that it made a change.
			if (isModified)
			{
				// Reload supply chain
				await UpdateDataAsync().ConfigureAwait(true);
				await PartChoices.LoadDataAsync(true);
			}
		}
	}
}
