using System.Threading.Tasks;
using Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels;
using Melnotro.Edp.PartSearch.Views.Dialogs;
using Melnotro.Edp.PartSearch.Views.Dialogs.ViewModels;
using Melnotro.Edp.PartSearch.Views.Common.Infrastructure;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Controls.Wpf;
using System;

namespace Melnotro.Edp.PartSearch.Views.SupplierLinks.ViewModels
{
    [Obsolete]
    public partial class ComponentSupplyChainViewModel : SupplierLinksViewModel
    {
        /// <summary>
        /// These events bracket every edit attempt, and EndEditPartChoiceList is raised even when
        /// the edit throws.
        /// </summary>
        public event System.EventHandler BeginEditPartChoiceList;
        public event System.EventHandler EndEditPartChoiceList;

        public PartChoiceListViewModel_VaultBased PartChoiceList { get; }

        private bool isPartChoiceListEditorAvailable;

        public bool IsPartChoiceListEditorAvailable
        {
            get => isPartChoiceListEditorAvailable;
            set
            {
                Set(ref isPartChoiceListEditorAvailable, value);
                EditPartChoiceListCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Resolved from the DevExpress default service container on each access.
        /// </summary>
        private static IModalDialogService DialogService => DevExpress.Mvvm.ServiceContainer.Default.GetService<IModalDialogService>();

        public AsyncCommand EditPartChoiceListCommand { get; }

        /// <summary>
        /// The GUIDs live on PartChoiceList, so the supply chain request and the part choice load
        /// use the same identifiers. RevisionGuid is not assigned here, so the request uses
        /// whatever PartChoiceList already holds.
        /// </summary>
        private string ItemGuid { get => PartChoiceList.ItemGuid; set => PartChoiceList.ItemGuid = value; }
        private string VaultGuid { get => PartChoiceList.VaultGuid; set => PartChoiceList.VaultGuid = value; }
        private string RevisionGuid { get => PartChoiceList.RevisionGuid; set => PartChoiceList.RevisionGuid = value; }

        private bool hasData;
        private bool HasData
        {
            get => hasData;
            set
            {
                hasData = value;
                EditPartChoiceListCommand.RaiseCanExecuteChanged();
            }
        }

        public ComponentSupplyChainViewModel()
        {
            EditPartChoiceListCommand = new AsyncCommand(EditPartChoiceListAsync, CanEditPartChoiceList, false, false);
            PartChoiceList = new PartChoiceListViewModel_VaultBased
            {
                IsSelectable = false
            };
        }

        public async Task ShowItemAsync(string itemGuid, string vaultGuid)
        {
            try
            {
                // The IDs must be set before LoadDataAsync, because it builds its request from
                // them.
                ItemGuid = itemGuid;
                VaultGuid = vaultGuid;
                await LoadDataAsync().ConfigureAwait(true);
                // Reached only after a successful load; on an exception HasData keeps its previous
                // value and the error is shown instead of propagating.
                HasData = true;
            }
            catch (System.Exception e)
            {
                ExceptionHelper.ShowException(e);
            }
        }

        public override void Reset()
        {
            base.Reset();
            HasData = false;

            PartChoiceList.Reset();
        }

        protected async Task LoadDataAsync()
        {
            try
            {
                IsLoading = true;
                // Items is cleared first, so if the request throws, Items stays null.
                Items = null;

                IComponentSupplyChainManager supplyChainManager = SupplyChainEntry.Instance.ComponentSupplyChainManager;
                ComponentIdRequest request = new ComponentIdRequest(VaultGuid, ItemGuid, RevisionGuid);

                // The part choice list is loaded only when its editor is available.
                if (IsPartChoiceListEditorAvailable)
                {
                    await PartChoiceList.LoadDataAsync().ConfigureAwait(false);
                }

                // After a ConfigureAwait(false) await, the following lines may run on a
                // thread-pool thread rather than the UI thread.
                PartsWithPartChoiceInfoResult response = await supplyChainManager.GetSupplyChainAsync(request).ConfigureAwait(false);
                Items = new ObservableCollectionEx<ManufacturerSupplierLinkViewModel>(CreateItems(response.ManufacturerPartsPartChoiceInfo));
            }
            finally
            {
                // The finally block clears IsLoading even on failure, while the exception itself
                // still reaches the caller.
                IsLoading = false;
            }
        }

        private async Task EditPartChoiceListAsync()
        {
            try
            {
                BeginEditPartChoiceList?.Invoke(this, System.EventArgs.Empty);
                await DoEditPartChoiceListAsync().ConfigureAwait(true);
            }
            catch (System.Exception e)
            {
                ExceptionHelper.ShowException(e);
            }
            finally
            {
                EndEditPartChoiceList?.Invoke(this, System.EventArgs.Empty);
            }
        }

        private async Task DoEditPartChoiceListAsync()
        {
            EditPartChoiceListDialogViewModel dialog = EditPartChoiceListDialogViewModel.Create(PartChoiceList,
                EditPartChoiceListDialogViewModel.Mode.EditPartChoiceList);
            // Open returns false when the dialog is cancelled, which leaves the part choice list
            // untouched.
            if (DialogService.Open(dialog))
            {
                PartChoiceList.AssignItems(dialog.Items);
                await PartChoiceList.UpdateDataAsync().ConfigureAwait(false);

                // The PartChoiceList was updated; now we need to reload the supply chain
                await LoadDataAsync().ConfigureAwait(false);
                // Dynamic data loading starts only after the supply chain reload has finished.
                PartChoiceList.StartLoadingDynamicData();
            }
        }

        private bool CanEditPartChoiceList()
        {
            return IsPartChoiceListEditorAvailable && HasData;
        }
    }
}
