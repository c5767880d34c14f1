/*
 * Builds the view model for one manufacturer part from a supply-chain DTO. It copies the display
 * fields, turns the DTO's supplier parts into supplier-part view models with a stock and price
 * summary, and fills a parameters view model. After construction, events from the parameters'
 * extra data keep the view in step. Overview URL changes re-raise NavigateToPartOptions, and
 * lifecycle requests load lifecycles when a managed descriptor was given. Lifecycle changes
 * replace the lifecycle status collection, and added document references replace the datasheet
 * link and tooltip.
 */
using System.Collections.ObjectModel;
using Melnotro.Edp.ComponentSearch.View.Utils;
using Melnotro.Edp.PartSearch.Interfaces.SupplyChain;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;
using Melnotro.SupplyChain.Views.Helpers;
using Melnotro.SupplyChain.Views.Services;
using Melnotro.SupplyChain.Views.ViewModels;
using Melnotro.SupplyChain.Views.ViewModels.PartExtraData;
using Melnotro.SupplyChain.Views.ViewModels.SupplierParts;
using PartLifecycle = Melnotro.Edp.SupplyChain.Contracts.Dto.PartLifecycle;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    public class ManufacturerPartViewModel : Melnotro.SupplyChain.Views.ViewModels.ManufacturerPartViewModel
    {
        public ManufacturerPartViewModel(
            SupplyChain.Contracts.Dto.ManufacturerPart dto,
            ManagedDesignComponentDescriptor managedDescriptor)
            : base(DxpCommandSender.Instance)
        {
            this.managedDescriptor = managedDescriptor;

            ProductPictureUrl = dto.ImageUrl;
            MPN = dto.PartNumber;
            ManufacturerName = dto.Manufacturer;
            Description = dto.Description;
            PartSourceType = dto.PartSourceType;
            DetailsUrl = dto.DetailsUrl;
            // Takes the first datasheet URL, or null when the list is null or empty; the
            // document-reference handler below may later overwrite it.
            DatasheetUrl = dto.DatasheetUrls?.FirstOrDefault();
            UtmContent = "melnotro_designer_componentspanel";

            LifecycleStatus = new LifecycleStatusViewModel(dto.LifecycleStatusId);

            // The supplier parts merged from the DTO pass through the presentation manager with
            // the current options, which also outputs the summary. Each presented item becomes a
            // SupplierPartViewModel, using the default source type when ProviderInfo is null.
            var supplierParts = new SupplierLinksPresentationManager()
                .GetPresentationAndSummary(MergeSupplierLinksHelper.GetAllSupplierParts(dto), PresentationOptions.Current, out SummaryStatus summary)
                .Select(item => new SupplierPartViewModel(item, dto, dto.ProviderInfo?.SourceType ?? default))
                .ToList();

            SolutionCount = supplierParts.Count;

            SupplierPartsView = new(supplierParts);

            // The summary totals are copied only when at least one supplier part remains; with
            // none, TotalStockValue and PriceValue keep whatever values they already had.
            if (supplierParts.Any())
            {
                TotalStockValue = summary.TotalAvailableQuantity;
                PriceValue = summary.UnitPrice;
            }

            Parameters = new ExtraParametersViewModel(dto.Manufacturer, dto.PartNumber, false);
            Parameters.ExtraData.OverviewUrlChanged +=
                (o, e) => RaisePropertyChanged(nameof(NavigateToPartOptions));
            // Without a managed descriptor the request is ignored, so the lifecycles then come
            // only from the DTO through SetLifecycles at the end of the constructor.
            Parameters.ExtraData.ExtraDataRequested += async (o, e) =>
            {
                if (this.managedDescriptor != null)
                {
                    await Parameters.ExtraData.InitializeLifecycles(
                            this.managedDescriptor.VaultGuid,
                            this.managedDescriptor.ItemGuid,
                            this.managedDescriptor.RevisionGuid)
                        .ConfigureAwait(false);
                }
            };
            // Each change builds a new ObservableCollection from the current lifecycles instead of
            // editing the old one, so bindings see a whole new collection.
            Parameters.ExtraData.LifecyclesChanged += (o, e) =>
                LifecycleStatus.Lifecycles = new ObservableCollection<ProviderPartLifecycleInfo>(
                    Parameters.ExtraData.Lifecycles);

            Parameters.ExtraData.PartExtraDocumentReferencesAdded += (o, e) =>
            {
                DatasheetUrl = e.DocumentReferences.FirstOrDefault()?.Url;
                DatasheetToolTip = DatasheetTooltipHelper.GetTooltipBySource(e.ExternalDataProviderName);
            };

            // Models are removed from the supported extra-data types. Both calls null-propagate,
            // so with no extra-data manager, extraDataIds is null and is passed on as null.
            var supportedTypes = SupplyChainEntry.Instance.PartExtraDataManager
                ?.GetSupportedExtraDataItemTypes()
                ?.Where(type => type != PartExtraDataItemType.Models);
            var extraDataIds = SupplyChainEntry.Instance.PartExtraDataManager
                ?.GetExtraDataIds(supportedTypes, false);
            Parameters.AddParameters(
                dto.Parameters,
                dto.ExtraParameters,
                extraDataIds);
            // The handlers are subscribed before AddParameters and SetLifecycles run, so any of
            // these events raised during those calls are already handled.
            Parameters.ExtraData.SetLifecycles(dto.Lifecycles);
        }

        public override bool IsSupplyInfoShown
        {
            get => isSupplyInfoShown;
            set => Set(ref isSupplyInfoShown, value);
        }

        public override bool CanShowSupplyInfo => SupplierPartsView.SupplierParts.Any();

        public SupplierPartListViewModel SupplierPartsView { get; }

        /// <summary>
        /// May be null; only the lifecycle request handler reads it.
        /// </summary>
        private readonly ManagedDesignComponentDescriptor managedDescriptor;
        private bool isSupplyInfoShown;
    }
}
