using System.Collections.Generic;

namespace Melnotro.Edp.PartSearch.Interfaces.SupplyChain
{
    /// <summary>
    /// A design component from no vault, known by its parameters (its supplier links among them).
    /// </summary>
    public class UnmanagedDesignComponentDescriptor : DesignComponentDescriptorBase
    {
        public UnmanagedDesignComponentDescriptor(IDictionary<string, string> parameters)
        {
            Parameters = parameters;
        }

        public IDictionary<string, string> Parameters { get; }
    }
}
