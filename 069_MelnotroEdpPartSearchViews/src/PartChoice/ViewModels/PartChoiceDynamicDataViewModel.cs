/*
 * Pairs a manufacturer part with its supplier summary status, and exposes that pair as a bindable
 * property once an asynchronous loader finishes. PartChoiceDynamicDataItem is a read-only holder
 * for the pair. PartChoiceDynamicDataViewModel passes a lazily created task to its loader base. In
 * OnLoaded it stores the result in Data.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;

namespace Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels
{
    public class PartChoiceDynamicDataItem
    {
        public ManufacturerPart Part { get; }
        public SummaryStatus SupplierSummary { get; }

        public PartChoiceDynamicDataItem(ManufacturerPart part, SummaryStatus supplierSummary)
        {
            this.Part = part;
            this.SupplierSummary = supplierSummary;
        }
    }

    public class PartChoiceDynamicDataViewModel : LoaderViewModelBase<PartChoiceDynamicDataItem>
    {
        private PartChoiceDynamicDataItem data;

        public PartChoiceDynamicDataItem Data
        {
            get => this.data;
            set => this.Set(ref this.data, value);
        }

        /// <summary>
        /// Because of the Lazy wrapper, the task is created only when its Value is first read, not
        /// when this view model is constructed.
        /// </summary>
        public PartChoiceDynamicDataViewModel(Lazy<Task<PartChoiceDynamicDataItem>> resultTaskCreator) :
            base(resultTaskCreator)
        {
        }

        /// <summary>
        /// Assigns the result through the Data setter, which uses Set, so bindings to Data are
        /// notified of the new pair.
        /// </summary>
        protected override void OnLoaded(PartChoiceDynamicDataItem result)
        {
            this.Data = result;
        }
    }
}
