using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// The supply info of an item entered by hand (a custom row, a reserved or place-holder item, a
    /// process): its part choices are the ones the user gave, nothing is read from the design.
    /// </summary>
    public sealed class ManualSupplyInfo : BomSupplyInfo
    {
        public ManualSupplyInfo(IBomCatalogItem catalogItem)
            : base(catalogItem)
        {
        }

        public ManualSupplyInfo(IBomCatalogItem catalogItem, IBomPartChoiceCollection partChoices)
            : base(catalogItem, partChoices)
        {
        }

        public override void ImportFrom(IBomRepositoryComponent component)
        {
        }

        public override BomParameterSource ParameterSource => BomParameterSource.Manual;
    }
}
