/*
 * Shows a manufacturer part in a part-choice list and fills in its supplier offers, price and
 * stock once dynamic data arrives. A subclass supplies a DynamicData loader and hooks
 * DynamicDataOnPropertyChanged to it. When Data is set, DisplayDynamicData copies the part's
 * descriptive fields and builds the supplier list through the GetSupplierParts helpers. It then
 * takes unit price and stock from a summary, raises change notifications and fires
 * DynamicDataChanged. Priority is rebuilt from these values on every read, so sorting reflects the
 * latest data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.SupplyChain.Views;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;
using Melnotro.SupplyChain.Views.Services;
using Melnotro.SupplyChain.Views.ViewModels;
using Melnotro.SupplyChain.Views.ViewModels.SupplierParts;

namespace Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels
{
    public class PartChoiceViewModelBase : ManufacturerPartViewModel
    {
        /// <summary>
        /// Created once for the type and shared by every instance; it turns supplier links into
        /// presentation items and computes the price and stock summary.
        /// </summary>
        private static readonly ISupplierLinksPresentationManager PresentationManager = ServiceFactory.Instance.GetSupplierLinksPresentationManager();

        private bool isSupplyInfoShown;
        /// <summary>
        /// Set by the first forced DisplayDynamicData call; after that, supplier rows, price and
        /// stock are no longer overwritten.
        /// </summary>
        private bool isDynamicDataSetForced = false;

        /// <summary>
        /// Parts whose supplier rows are listed ahead of all others whenever the supplier list is
        /// rebuilt.
        /// </summary>
        private List<ManufacturerPart> customPartsForMergeSuppliers = null;
        public PartChoiceDynamicDataViewModel DynamicData { get; protected set; }
        protected ManufacturerLifecycleStatusId LifecycleStatusId { get; set; }
        public override RankMode RankMode => RankMode.System;

        public override int Rank
        {
            get => this.SystemRank;
            set => this.SystemRank = value;
        }

        /// <summary>
        /// A rank of 0 or less counts as no rank to clear.
        /// </summary>
        public override bool CanClearRank => this.SystemRank > 0;

        public PartChoiceViewModelBase() : base(DxpCommandSender.Instance)
        {
        }

        public override bool IsSupplyInfoShown
        {
            // Reports true only when the flag is set and at least one supplier row exists; a null
            // list counts as zero rows.
            get => isSupplyInfoShown && (SupplierParts?.SupplierParts?.Count ?? 0) > 0 ;
            set
            {
                isSupplyInfoShown = value;
                OnPropertyChanged(nameof(IsSupplyInfoShown));
            }
        }

        public int? IndexInList { get; set; }

        /// <summary>
        /// When IndexInList is set, only the list position decides order; otherwise a missing price
        /// becomes 0 and stock is cast to double.
        /// </summary>
        public PartChoicePriority Priority => IndexInList.HasValue
            ? new PartChoicePriority(IndexInList.Value)
            : new PartChoicePriority(Rank, LifecycleStatusId, PriceValue?.Amount ?? 0,
                (double)TotalStockValue,
                ManufacturerName);

        public SupplierPartListViewModel SupplierParts { get; private set; }

        public void SetCustomPartsForMergeSuppliers(List<ManufacturerPart> customPartsListForMerge)
        {
            // Keeps the reference given; it takes effect on the next DisplayDynamicData call that
            // rebuilds suppliers.
            this.customPartsForMergeSuppliers = customPartsListForMerge;
        }

        public void StartLoadingDynamicData()
        {
            // Does nothing when no loader was supplied.
            DynamicData?.Start();
        }

        protected void DynamicDataOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the Data property matters; other notifications from the loader are ignored.
            if (e.PropertyName == nameof(DynamicData.Data))
            {
                // No merged parts and not forced, so suppliers come from this part's own links
                // plus any custom parts.
                DisplayDynamicData(DynamicData.Data, null, false);
                DynamicDataChanged?.Invoke();
            }
        }

        /// <summary>
        /// Descriptive fields are always refreshed, but the supplier block runs only until a forced
        /// call has run. The forced call itself still rebuilds suppliers. So after a forced call
        /// with a merged list, later data from the loader cannot replace that list with the
        /// single-part one.
        /// </summary>
        protected void DisplayDynamicData(PartChoiceDynamicDataItem data, List<ManufacturerPart> partsForMergedSuppliers, bool forced)
        {
            this.Description = data.Part.Description;
            this.PartSourceType = data.Part.PartSourceType;
            this.DetailsUrl = data.Part.DetailsUrl;
            this.ProductPictureUrl = data.Part.ImageUrl;
            this.DatasheetUrl = data.Part.DatasheetUrls?.FirstOrDefault();
            this.LifecycleStatus = new LifecycleStatusViewModel(data.Part.LifecycleStatusId);
            this.LifecycleStatusId = data.Part.LifecycleStatusId;
            // Blocks until the UI thread runs the update at Background priority, so the datasheet
            // command re-checks whether it can run with the new URL.
            Application.Current.Dispatcher.Invoke(() => ((RelayCommand<object>)NavigateToDatasheetCommand)?.RaiseCanExecuteChanged(),
                DispatcherPriority.Background);

            if (!isDynamicDataSetForced)
            {

                if (forced)
                {
                    isDynamicDataSetForced = true;
                }

                var supplierParts = this.GetSupplierParts(data.Part, partsForMergedSuppliers,
                    out Melnotro.SupplyChain.Views.Dto.SupplierParts.SummaryStatus supplierSummary);

                // When supplier links are hidden the previous list stays, and SolutionCount below
                // counts that list, not the new one; price and stock still come from the new
                // summary.
                if (this.ShowSpnLinks)
                {
                    this.SupplierParts = supplierParts;
                }

                this.SolutionCount = SupplierParts?.SupplierParts.Count ?? 0;
                this.PriceValue = supplierSummary.UnitPrice;
                this.TotalStockValue = supplierSummary.TotalAvailableQuantity;
            }

            // Priority is included because lifecycle, price and stock feed it; these notifications
            // are raised even when the supplier block was skipped.
            OnPropertiesChanged(nameof(Description), nameof(ProductPictureUrl), nameof(ProductPicture), nameof(DatasheetUrl), nameof(LifecycleStatus),
                nameof(SolutionCount), nameof(SupplierParts), nameof(PriceValue), nameof(DisplayPrice), nameof(TotalStockValue), nameof(TotalStock), nameof(Priority));
        }

        /// <summary>
        /// Lets subclasses raise DynamicDataChanged, which a field-like event only allows inside
        /// its declaring class.
        /// </summary>
        protected void OnDynamicDataChanged()
        {
            DynamicDataChanged?.Invoke();
        }

        /// <summary>
        /// Rows are ordered with custom parts first, then either the merged parts or, when none are
        /// given, this part's own links with its custom offers merged in. The summary is computed
        /// over the presentation items of all these rows together.
        /// </summary>
        private SupplierPartListViewModel GetSupplierParts(ManufacturerPart part, List<ManufacturerPart> partsForMergedSuppliers, out SummaryStatus supplierSummary)
        {
            List<SupplierPartViewModel> supplierPartsInner = new List<SupplierPartViewModel>();
            List<SupplierLinkPresentation> presentationItems = new List<SupplierLinkPresentation>();

            if (this.customPartsForMergeSuppliers != null)
            {
                var customSupplierPartsViewModels = GetSupplierPartsViewModels(this.customPartsForMergeSuppliers,
                    out IList<SupplierLinkPresentation> customPresentationItems);
                supplierPartsInner.AddRange(customSupplierPartsViewModels);
                presentationItems.AddRange(customPresentationItems);
            }

            if (partsForMergedSuppliers != null)
            {
                var supplierPartsViewModels = GetSupplierPartsViewModels(partsForMergedSuppliers,
                    out IList<SupplierLinkPresentation> mergedPresentationItems);
                supplierPartsInner.AddRange(supplierPartsViewModels);
                presentationItems.AddRange(mergedPresentationItems);
            }
            else
            {
                supplierPartsInner.AddRange(GetSupplierPartsViewModels(part, true, out IList<SupplierLinkPresentation> oneManufacturerPresentationItems));
                presentationItems.AddRange(oneManufacturerPresentationItems);
            }

            supplierSummary = PresentationManager.GetSummaryStatus(presentationItems, PresentationOptions.Default);
            return new SupplierPartListViewModel(supplierPartsInner);
        }

        private List<SupplierPartViewModel> GetSupplierPartsViewModels(List<ManufacturerPart> partsForMerge, out IList<SupplierLinkPresentation> presentationItems)
        {
            var suppPartsViewModels = new List<SupplierPartViewModel>();
            presentationItems = new List<SupplierLinkPresentation>();

            if (partsForMerge != null)
            {
                // Reorders into a new list, so the caller's list keeps its order; parts group by
                // source type in descending enum order, then by source name ignoring case.
                partsForMerge = partsForMerge
                    .OrderByDescending(prt => prt.PartSourceType)
                    .ThenBy(partMerge => partMerge.PartSourceName, StringComparer.OrdinalIgnoreCase)
                    .ToList();
                List<SupplierPartViewModel> viewModels = new List<SupplierPartViewModel>();
                foreach (var partForMerge in partsForMerge)
                {
                    // Passing false presents only each merged part's SupplierLinks rather than
                    // GetAllSupplierParts().
                    viewModels = GetSupplierPartsViewModels(partForMerge, false, out IList<SupplierLinkPresentation> resultPresentationItems);
                    // Standard vault parts keep the presentation manager's order; other sources
                    // list suppliers by name from Z to A.
                    if (partForMerge.PartSourceType != PartSourceType.StandardVault)
                    {
                        // lexicographic sort supplier within one part
                        viewModels = viewModels
                            .OrderByDescending(i => i.SupplierName, StringComparer.OrdinalIgnoreCase)
                            .ToList();
                    }

                    suppPartsViewModels.AddRange(viewModels);
                    presentationItems.AddRange(resultPresentationItems);
                }
            }

            return suppPartsViewModels;
        }

        private List<SupplierPartViewModel> GetSupplierPartsViewModels(ManufacturerPart part, bool mergeCustomOffersIfPossible, out IList<SupplierLinkPresentation> presentationItems)
        {
            // A missing part or link list yields two empty lists rather than an error.
            if (part == null || part.SupplierLinks == null)
            {
                presentationItems = new List<SupplierLinkPresentation>();
                return new List<SupplierPartViewModel>();
            }

            presentationItems = PresentationManager.GetPresentation(mergeCustomOffersIfPossible ? part.GetAllSupplierParts() : part.SupplierLinks, PresentationOptions.Default);
            // Rows fall back to the standard vault provider type when the part has no provider
            // info.
            return presentationItems.Select(item => new SupplierPartViewModel(item, part, part.ProviderInfo?.SourceType ?? PartProviderType.StandardVault)).ToList();
        }

        /// <summary>
        /// Raised after new dynamic data has been displayed, or by a subclass through
        /// OnDynamicDataChanged.
        /// </summary>
        public event Action DynamicDataChanged;

        private void OnPropertiesChanged(params string[] propertyNames)
        {
            foreach (var name in propertyNames)
            {
                OnPropertyChanged(name);
            }
        }
    }
}
