/*
 * Wraps one part choice of an unmanaged component for display, copying its manufacturer, number,
 * description and rank. When the choice has a related part, it attaches dynamic data. That data is
 * built only when first requested, from the part's supplier links, through a presentation manager
 * shared by all instances.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;
using Melnotro.SupplyChain.Views.Services;

namespace Melnotro.Edp.PartSearch.Views.PartChoice.IPP.ViewModels
{
    using PartChoice = global::Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice.PartChoice;

    public class UnmanagedComponentPartChoiceViewModel : PartChoiceViewModelBase
    {
        public PartChoice Data { get; private set; }

        /// <summary>
        /// Static, so it is fetched once for the type and reused by every instance.
        /// </summary>
        private static readonly ISupplierLinksPresentationManager PresentationManager =
            ServiceFactory.Instance.GetSupplierLinksPresentationManager();

        public static UnmanagedComponentPartChoiceViewModel Create(PartChoice data)
        {
            var item = new UnmanagedComponentPartChoiceViewModel
            {
                Data = data,
                ManufacturerName = data.Manufacturer,
                MPN = data.PartNumber,
                Description = data.Description,
                SystemRank = data.Rank
            };

            // Choices without a related part get no dynamic data and no change subscription.
            if (data.RelatedPart != null)
            {
                item.DynamicData = new(item.GetDynamicDataLoader());
                item.DynamicData.PropertyChanged += item.DynamicDataOnPropertyChanged;
            }

            return item;
        }

        private Lazy<Task<PartChoiceDynamicDataItem>> GetDynamicDataLoader()
        {
            return new Lazy<Task<PartChoiceDynamicDataItem>>(GetDynamicData);
        }

        private Task<PartChoiceDynamicDataItem> GetDynamicData()
        {
            var item = Data.RelatedPart;
            // Only the summary status is kept from this call; the returned presentation is
            // discarded.
            PresentationManager.GetPresentationAndSummary(item.SupplierLinks, PresentationOptions.Current, out var summaryStatus);

            var result = new PartChoiceDynamicDataItem(Data.RelatedPart, summaryStatus);
            // All work here is synchronous, so the Lazy yields an already-completed task.
            return Task.FromResult(result);
        }
    }
}
