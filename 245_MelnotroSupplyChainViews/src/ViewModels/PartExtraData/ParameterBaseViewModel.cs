using System;
using System.Collections.Generic;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.SupplyChain.Views.ViewModels.PartExtraData
{
    /// <summary>
    /// One parameter shown for a part: its name and value, and for a parameter an extra-data
    /// provider supplied (external), the provider's parameter id and icon, the texts shown when the
    /// provider has no value or no such parameter, and its documents.
    /// </summary>
    public class ParameterBaseViewModel : NotifyPropertyChangedBase
    {
        public ParameterBaseViewModel(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public string Value { get; }

        public bool IsExternal { get; set; }

        public string ExternalParameterId { get; set; }

        public Uri ExternalDataProviderIconUrl { get; set; }

        public string ExtraDataPropertyNullValue { get; set; }

        public string ExtraDataPropertyNotFoundTooltip { get; set; }

        public List<DocumentReference> DocumentReferences { get; set; }
    }
}
