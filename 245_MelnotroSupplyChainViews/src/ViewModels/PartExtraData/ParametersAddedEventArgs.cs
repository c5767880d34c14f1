using System;
using System.Collections.Generic;

namespace Melnotro.SupplyChain.Views.ViewModels.PartExtraData
{
    /// <summary>
    /// The parameters an extra-data provider added to a part.
    /// </summary>
    public class ParametersAddedEventArgs : EventArgs
    {
        public ParametersAddedEventArgs(IReadOnlyList<ParameterBaseViewModel> parameters)
        {
            Parameters = parameters;
        }

        public IReadOnlyList<ParameterBaseViewModel> Parameters { get; }
    }
}
