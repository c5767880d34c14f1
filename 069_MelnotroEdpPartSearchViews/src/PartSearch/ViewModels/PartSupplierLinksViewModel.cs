/*
 * Holds the supplier links (SPNs) for one found part and tracks which of them are selected. Items
 * arrive through the base loader: OnStartLoading shows the loading text, and OnLoaded converts the
 * result into item view models and appends them. TryAddMergedSupplierData can then add items from
 * other parts, but only once. After each change, AdjustItemsCountInfo refreshes HasResult and the
 * count text on the UI dispatcher. Selection changes arrive as messages on the shared messenger,
 * and GetParameters turns the selected items into numbered parameters.
 */
namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels
{
    using Melnotro.Controls.Wpf;
    using Melnotro.Edp.PartSearch.Engine.Interfaces;
    using Melnotro.Edp.PartSearch.Views.Common;
    using Melnotro.Edp.PartSearch.Views.Common.DragDrop;
    using Melnotro.Edp.PartSearch.Views.Common.Messages;
    using Melnotro.Edp.PartSearch.Views.PartSearch.Options.ViewModels;
    using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid;
    using Melnotro.Edp.PartSearch.Views.SupplierLinks.ViewModels;
    using Melnotro.Edp.PartSearch.Views.SupplierLinks.ViewModels.SupplierLinkCommand;
    using Melnotro.Edp.Search.Common.View.ViewModels;
    using Melnotro.Edp.Search.Common.View.ViewModels.Parameters;
    using Melnotro.Edp.SupplyChain.Contracts;
    using Melnotro.Edp.SupplyChain.Contracts.Dto;
    using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
    using Melnotro.SupplyChain.Views.Commands;
    using Melnotro.SupplyChain.Views.Dto.SupplierParts;
    using Melnotro.SupplyChain.Views.Services;
    using DevExpress.Mvvm;
    using DevExpress.Mvvm.Native;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;

    public class PartSupplierLinksViewModel : LoaderViewModelBase<SupplierData>, IParameterSetProvider
    {
        /// <summary>
        /// Passed to every SupplyItemViewModel built in Convert.
        /// </summary>
        private const int PricesShortListLength = 4;
        private const string LoadingSupplierLinks = "Loading SPN data...";
        private const string NoSupplierLinksAvailable = "No SPNs available";
        /// <summary>
        /// Filled with the item count, or with "..." while merged supplier data is marked
        /// undefined.
        /// </summary>
        private const string SupplierLinksAvailableTemplate = "{0} SPNs";

        /// <summary>
        /// Each prefix gets a 1-based index appended in AppendSupplierLinkParameters, giving names
        /// such as "Supplier 1" and "Supplier Part Number 1".
        /// </summary>
        private const string SupplierNameParamTemplate = "Supplier ";
        private const string SupplierPartNumberParamTemplate = "Supplier Part Number ";
        private const string SupplierPackagingParamTemplate = "Supplier Packaging ";
        private const string SupplierUnitPriceParamTemplate = "Supplier Unit Price ";
        private const string SupplierLocationParamTemplate = "Supplier Location ";

        /// <summary>
        /// Static, so it is resolved once and shared by every instance.
        /// </summary>
        private static readonly ISupplierLinksPresentationManager PresentationManager = ServiceFactory.Instance.GetSupplierLinksPresentationManager();
        /// <summary>
        /// Set at the end of TryAddMergedSupplierData so that later calls return at once.
        /// </summary>
        private bool mergedSupplierDataAdded;
        private bool isMergedSupplierDataUndefined;
        /// <summary>
        /// Stays null until the first items arrive, and the count logic treats null as "No SPNs
        /// available".
        /// </summary>
        private ObservableCollection<SupplyItemViewModel> supplyItems;
        private string text;
        private bool isSelectable;

        /// <summary>
        /// The base class receives a factory that returns the task passed in here, so the load
        /// itself is started by the caller.
        /// </summary>
        public PartSupplierLinksViewModel(Task<SupplierData> loader, FoundPartViewModel parent)
            : base(() => loader)
        {
            this.Parent = parent;
            this.IsSelectable = parent.IsSupplierLinksSelectable;
            this.StartDragDropCommand = new RelayCommand<IDragDropInfo>(this.StartDragDrop);
            // Every instance registers with the same default messenger, so each one receives every
            // selection message sent with this token, not just messages about its own items.
            this.Messenger.Register<SupplyItemViewModel>(this, nameof(MessageActionSupplyItemSelected), this.MessageActionSupplyItemSelected);
        }

        public ObservableCollection<SupplyItemViewModel> SupplyItems
        {
            get => this.supplyItems;
            private set => this.Set(ref this.supplyItems, value);
        }

        public string Text
        {
            get => this.text;

            set => this.Set(ref this.text, value);
        }

        public FoundPartViewModel Parent { get; }

        public IBusyIndicator BusyIndicator => this.Parent.BusyIndicator;

        internal DragDropManager DragDropManager => this.Parent.DragDropManager;

        public bool IsSelectable
        {
            get => this.isSelectable;

            set => this.Set(ref this.isSelectable, value);
        }

        /// <summary>
        /// Lazy, so each enumeration re-reads the current IsSelected flags; when SupplyItems is
        /// null it yields an empty sequence.
        /// </summary>
        public IEnumerable<SupplyItemViewModel> SelectedItems => this.SupplyItems?.Where(i => i.IsSelected) ?? Enumerable.Empty<SupplyItemViewModel>();

        public bool HasSelection => this.SelectedItems.Any();

        public ExportOperationViewModel ExportOperation => this.Parent.ExportOperation;

        public ExportOperationViewModel ExportWithParametersOperation => this.Parent.ExportWithParametersOperation;

        public ExportOperationViewModel ExportItemToLibOperation => this.Parent.ExportItemToLibOperation;

        public bool ExportAllowed => !this.Parent.ParentContext.IsEmbeddedMode;

        public ICommand StartDragDropCommand { get; }

        private IMessenger Messenger { get; } = Melnotro.Edp.PartSearch.Views.Common.Messenger.DefaultMessenger;

        /// <summary>
        /// ignoreItem is compared by reference, so exactly that item keeps its selection; passing
        /// null clears every selected item.
        /// </summary>
        public void ClearSelection(object ignoreItem = null)
        {
            foreach (SupplyItemViewModel item in this.SelectedItems)
            {
                if (ignoreItem == null || ignoreItem != item)
                {
                    item.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Returns null when no items have loaded, but returns an empty list when items exist and
        /// none are selected. The pre-increment numbers the first selected item 1.
        /// </summary>
        public IReadOnlyCollection<ParameterViewModel> GetParameters()
        {
            if (this.SupplyItems == null)
            {
                return null;
            }

            var result = new List<ParameterViewModel>();
            int index = 0;
            foreach (SupplyItemViewModel item in this.SelectedItems)
            {
                AppendSupplierLinkParameters(result, ++index, item);
            }

            return result;
        }

        /// <summary>
        /// Also refreshes the count text, so switching the flag changes "... SPNs" to the real
        /// count or back.
        /// </summary>
        public void SetIsMergedSupplierDataUndefined(bool isUndefined)
        {
            this.isMergedSupplierDataUndefined = isUndefined;
            this.AdjustItemsCountInfo();
        }

        /// <summary>
        /// Adds supplier links from other parts after the initial load. partsForMerge must not be
        /// null. The collection is created only when there is at least one part to merge. For
        /// custom parts, parts are sorted by descending source name and their items by descending
        /// supplier name, and each item is inserted at index 0, which reverses both orders. For
        /// example, parts C, B, A with items z, y end up as A's items, then B's, then C's, each in
        /// ascending order, all ahead of the items that were already loaded.
        /// </summary>
        public void TryAddMergedSupplierData(List<ManufacturerPart> partsForMerge, PartSearchSettingsViewModel partSearchSettings, bool isCustomParts)
        {
            if (this.mergedSupplierDataAdded)
            {
                return;
            }

            if (partsForMerge.Count > 0 && this.SupplyItems == null)
            {
                this.SupplyItems = new ObservableCollection<SupplyItemViewModel>();
            }

            var presentationOptions = partSearchSettings.SearchSettings.PresentationOptions;

            if (isCustomParts)
            {
                partsForMerge = partsForMerge.OrderByDescending(partMerge => partMerge.PartSourceName, StringComparer.OrdinalIgnoreCase).ToList();
            }

            foreach (var partMerge in partsForMerge)
            {
                if (partMerge.SupplierLinks.Count > 0)
                {
                    SummaryStatus _;
                    // The summary status output is not used.
                    var source = PresentationManager.GetPresentationAndSummary(partMerge.SupplierLinks, presentationOptions, out _);
                    var viewModels = Convert(source, partMerge);

                    if (isCustomParts)
                    {
                        viewModels = viewModels.OrderByDescending(i => i.SupplierName, StringComparer.OrdinalIgnoreCase).ToObservableCollection();
                    }

                    foreach (var item in viewModels)
                    {
                        if (isCustomParts)
                        {
                            this.SupplyItems.Insert(0, item);
                        }
                        else
                        {
                            this.SupplyItems.Add(item);
                        }
                    }
                }
            }

            // Runs even when nothing was added, so the count text always stops showing "..." after
            // this call.
            this.SetIsMergedSupplierDataUndefined(false);

            this.mergedSupplierDataAdded = true;
        }

        /// <summary>
        /// When an item is selected without either Ctrl key held, all other items in this instance
        /// are deselected. Holding Ctrl keeps the earlier selection. The parameters-changed message
        /// is sent only when the item belongs to this view model's own part, compared by reference,
        /// so merged items and items from other instances do not send it.
        /// </summary>
        internal void MessageActionSupplyItemSelected(SupplyItemViewModel selectedItemViewModel)
        {
            if (selectedItemViewModel.IsSelected && !Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl))
            {
                this.ClearSelection(selectedItemViewModel);
            }

            if (ReferenceEquals(selectedItemViewModel.Part, this.Parent.Data))
            {
                this.Messenger.Send(new SupplierLinkParametersChangedMessage(this));
            }
        }

        protected override void OnStartLoading()
        {
            this.Text = LoadingSupplierLinks;
        }

        /// <summary>
        /// A null or empty result leaves SupplyItems unchanged, but the count text is still
        /// refreshed so the loading text is replaced.
        /// </summary>
        protected override void OnLoaded(SupplierData result)
        {
            if (result != null)
            {
                var viewModels = Convert(result.Presentation, this.Parent.Data);
                if (viewModels != null && viewModels.Count > 0)
                {
                    if (this.SupplyItems == null)
                    {
                        this.SupplyItems = new ObservableCollection<SupplyItemViewModel>();
                    }

                    foreach (SupplyItemViewModel item in viewModels)
                    {
                        this.SupplyItems.Add(item);
                    }
                }
            }

            this.AdjustItemsCountInfo();
        }

        /// <summary>
        /// Runs synchronously through the application dispatcher so that bound properties change on
        /// the UI thread; Application.Current must exist. With three items the text becomes "3
        /// SPNs", or "... SPNs" while merged data is undefined.
        /// </summary>
        private void AdjustItemsCountInfo()
        {
            Application.Current.Dispatcher.Invoke(() =>
                {
                    if (this.SupplyItems != null)
                    {
                        int count = this.SupplyItems.Count;
                        this.HasResult = count > 0;
                        this.Text = string.Format(SupplierLinksAvailableTemplate, this.isMergedSupplierDataUndefined ? "..." : (object)count);
                    }
                    else
                    {
                        this.HasResult = false;
                        this.Text = NoSupplierLinksAvailable;
                    }
                });
        }

        /// <summary>
        /// The source type is looked up through the part's provider GUID and passed to each item.
        /// When an order quantity is set, items are first sorted by attention level and then by
        /// best price and quantity. The final sort by ProviderType is stable, so it keeps that
        /// earlier order among items of the same provider type.
        /// </summary>
        private static ObservableCollection<SupplyItemViewModel> Convert(IEnumerable<SupplierLinkPresentation> source, ManufacturerPart part)
        {
            var presentationOptions = Options.SearchSettings.CurrentPresentationOptions;
            var sourceType = SupplyChainEntry.Instance.PartManager.GetPartProviderInfoByGuid(part.ProviderInfo.Guid).SourceType;
            var viewModels = source.Select(item => new SupplyItemViewModel(item, part, sourceType, PricesShortListLength));

            IEnumerable<SupplyItemViewModel> query;
            // For a nullable value this reduces to OrderQuantity > 0, so null and zero both skip
            // the extra sort.
            bool isFilterNeeded = presentationOptions.OrderQuantity != null && presentationOptions.OrderQuantity.GetValueOrDefault() > 0
                && presentationOptions.OrderQuantity != null;
            if (isFilterNeeded)
            {
                query = viewModels.OrderBy(x => x.OverallStatus.AttentionLevel).ThenBy(
                    x => x.Presentation,
                    new BestPriceAndQuantityComparer(presentationOptions));
            }
            else
            {
                query = viewModels;
            }

            return new ObservableCollection<SupplyItemViewModel>(
                query.OrderBy(s => s.ProviderType));
        }

        /// <summary>
        /// The name and part number are always added. Packaging is added only when it is non-empty,
        /// the unit price is skipped when its text is "-", and the location is skipped when its
        /// text is "Unknown". For example, index 2 with no packaging and a known price produces
        /// "Supplier 2", "Supplier Part Number 2" and "Supplier Unit Price 2", plus a location
        /// entry when one is known.
        /// </summary>
        private static void AppendSupplierLinkParameters(ICollection<ParameterViewModel> result, int index, SupplyItemViewModel item)
        {
            result.Add(new ParameterViewModel(SupplierNameParamTemplate + index.ToString(), item.SupplierName));
            result.Add(new ParameterViewModel(SupplierPartNumberParamTemplate + index.ToString(), item.SupplierPartNoText));
            if (!string.IsNullOrEmpty(item.Presentation.Packaging))
            {
                result.Add(new ParameterViewModel(SupplierPackagingParamTemplate + index.ToString(), item.Presentation.Packaging));
            }

            if (item.Presentation.UnitPriceStatus.ValueText != "-")
            {
                result.Add(new ParameterViewModel(SupplierUnitPriceParamTemplate + index.ToString(), item.Presentation.UnitPriceStatus.ValueText));
            }

            if (item.Presentation.Location.ValueText != "Unknown")
            {
                result.Add(new ParameterViewModel(SupplierLocationParamTemplate + index.ToString(), item.Presentation.Location.ValueText));
            }
        }

        /// <summary>
        /// A null drag parameter is ignored.
        /// </summary>
        private void StartDragDrop(IDragDropInfo parameter)
        {
            if (parameter != null)
            {
                this.DragDropManager.LeftMouseButtonDown(parameter);
            }
        }
    }
}
