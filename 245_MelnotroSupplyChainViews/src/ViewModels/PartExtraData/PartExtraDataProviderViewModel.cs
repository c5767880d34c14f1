using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.SupplyChain.Views.ViewModels.PartExtraData
{
    /// <summary>
    /// One extra data provider as a part shows it: busy while the part's query runs, and whether its
    /// last answer for the part's alternatives was a failure (quota, provider failure, access denied).
    /// </summary>
    public class PartExtraDataProviderViewModel : NotifyPropertyChangedBase
    {
        private bool isBusy;
        private bool hasAlternativesError;

        public PartExtraDataProviderViewModel(PartExtraDataProvider provider)
        {
            Provider = provider;
        }

        public PartExtraDataProvider Provider { get; }

        public bool IsBusy
        {
            get => isBusy;
            private set => Set(ref isBusy, value);
        }

        public bool HasAlternativesError
        {
            get => hasAlternativesError;
            internal set => Set(ref hasAlternativesError, value);
        }

        public void SetIsBusy(bool busy) => IsBusy = busy;

        /// <summary>Whether the parameter id is one of the provider's alternatives items.</summary>
        internal bool IsAlternativesItem(string parameterId) =>
            (Provider?.Items ?? new List<PartExtraDataItem>()).Any(item => item.Type == PartExtraDataItemType.Alternatives && item.Id == parameterId);
    }
}
