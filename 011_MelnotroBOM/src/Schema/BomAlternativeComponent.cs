using BomCatalog = Melnotro.BOM.Catalog;

namespace Melnotro.BOM.Schema
{
    /// <summary>
    /// An alternate of a component: the alternative catalog item in the same quantity, with the
    /// original as its parent and base component.
    /// </summary>
    internal class BomAlternativeComponent : BomComponent
    {
        public BomAlternativeComponent(IBomSchema schema, BomCatalog.IBomCatalogItem alternativeCatalogItem, IBomComponent originalComponent)
            : base(schema, alternativeCatalogItem, originalComponent.Quantity, originalComponent)
        {
            Parent = originalComponent;
        }
    }
}
