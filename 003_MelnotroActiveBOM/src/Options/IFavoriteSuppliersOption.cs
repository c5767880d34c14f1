/*
 * Holds preferred part sources and supplier names, with a flag saying whether the suppliers' order
 * counts.
 */
#region Using directives
using System.Collections.Generic;
using Melnotro.BOM;
using Melnotro.BOM.SupplyChain;
#endregion

namespace Melnotro.ActiveBOM.Options
{
    public interface IFavoriteSuppliersOption
    {
        IEnumerable<PartSourceSelection> PartSources { get; set; }

        IEnumerable<string> Suppliers { get; set; }

        bool UseSupplierOrder { get; set; }
    }
}
