using System;
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Alternatives.ViewModels
{
    /// <summary>
    /// Alternatives of a part that an external data provider added, with the provider's icon and name.
    /// </summary>
    public class AlternativesAddedEventArgs : EventArgs
    {
        public AlternativesAddedEventArgs(IReadOnlyCollection<PartAlternative> alternatives, Uri externalDataProviderIconUrl, string externalDataProviderName)
        {
            Alternatives = alternatives;
            ExternalDataProviderIconUrl = externalDataProviderIconUrl;
            ExternalDataProviderName = externalDataProviderName;
        }

        public IReadOnlyCollection<PartAlternative> Alternatives { get; }

        public Uri ExternalDataProviderIconUrl { get; }

        public string ExternalDataProviderName { get; }
    }
}
