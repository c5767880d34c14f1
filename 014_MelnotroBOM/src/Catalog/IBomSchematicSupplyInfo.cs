/*
 * Supply information that also carries supplier links, each with an index, a name and a part
 * number.
 */
using System.Collections.Generic;

namespace Melnotro.BOM.Catalog
{
    public interface IBomSchematicSupplyInfo : IBomSupplyInfo
    {
        IEnumerable<IBomSupplierLink> SupplierLinks { get; }
    }
}
