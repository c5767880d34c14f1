/*
 * Adapts a ManufacturerPart DTO to the shared supply chain manufacturer part view model. Because
 * the constructor is private, Create is the way to build one. Create sets Data, turns the part's
 * supplier links into SupplyItemViewModels through the presentation manager using the current
 * presentation options, and then calls Initialize. Initialize copies the DTO fields into the base
 * display properties.
 */
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using System.Collections.ObjectModel;
using System.Linq;
using SupplyChainViewModels = Melnotro.SupplyChain.Views.ViewModels;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;
using Melnotro.SupplyChain.Views.Services;


namespace Melnotro.Edp.PartSearch.Views.SupplierLinks.ViewModels
{
    public class ManufacturerPartViewModel : SupplyChainViewModels.ManufacturerPartViewModel
    {
        private static ISupplierLinksPresentationManager PresentationManager => ServiceFactory.Instance.GetSupplierLinksPresentationManager();
        private ManufacturerPart data;
        public ManufacturerPart Data
        {
            get { return data; }
            set { Set(ref data, value); }
        }

        /// <summary>
        /// The base view model receives the DxpCommandSender singleton.
        /// </summary>
        private ManufacturerPartViewModel() : base(DxpCommandSender.Instance)
        {
        }

        private ObservableCollection<SupplyItemViewModel> supplyItems;
        public ObservableCollection<SupplyItemViewModel> SupplyItems
        {
            get { return supplyItems; }
            private set { Set(ref supplyItems, value); }
        }

        public static ManufacturerPartViewModel Create(ManufacturerPart manufacturerPart)
        {
            var result = new ManufacturerPartViewModel
            {
                Data = manufacturerPart,
                SupplyItems = Convert(manufacturerPart)
            };
            // Initialize reads the data field, so it must run after Data is assigned in the
            // initializer above.
            result.Initialize();
            return result;
        }

        private static ObservableCollection<SupplyItemViewModel> Convert(ManufacturerPart manufacturerPart)
        {
            var presentationOptions = PresentationOptions.Current;
            var supplierLinkPresentation = PresentationManager.GetPresentation(manufacturerPart.SupplierLinks, presentationOptions);
            // Each presented supplier link becomes one SupplyItemViewModel. The provider source
            // type falls back to Unknown when ProviderInfo is null.
            return new ObservableCollection<SupplyItemViewModel>(supplierLinkPresentation.Select(item => new SupplyItemViewModel(item, manufacturerPart, (manufacturerPart.ProviderInfo != null) ? manufacturerPart.ProviderInfo.SourceType : PartProviderType.Unknown, 2)));
        }

        private void Initialize()
        {
            ManufacturerName = data.Manufacturer;
            MPN = data.PartNumber;
            Description = data.Description;
            // Takes the first datasheet URL, or null when the list is null or empty.
            DatasheetUrl = data.DatasheetUrls?.FirstOrDefault();
            LifecycleStatus = new SupplyChainViewModels.LifecycleStatusViewModel(data.LifecycleStatusId);
            ProductPictureUrl = data.ImageUrl;
            // Rank editing is turned off for these parts.
            CanEditRank = false;
        }
    }
}
