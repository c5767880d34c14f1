using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// The supply of an item that has none of its own (an alternate item): no part choices or links,
    /// and nothing is read from its component.
    /// </summary>
    internal sealed class EmptySupplyInfo : BomSupplyInfo
    {
        public EmptySupplyInfo(IBomCatalogItem catalogItem)
            : base(catalogItem)
        {
        }

        public override BomParameterSource ParameterSource => BomParameterSource.AlternateItem;

        public override void ImportFrom(IBomRepositoryComponent component)
        {
        }
    }
}
