using Melnotro.BOM;
using Melnotro.BOM.Schema;

namespace Melnotro.ActiveBOM.Catalog
{
    /// <summary>
    /// BOM item instance contains state for an individual instance of an item, like designator and index in the BOM.
    /// </summary>
    internal sealed class ActiveBomCatalogItemInstance : IActiveBomCatalogItemInstance
    {
        /// <summary>
        /// Only the catalog item is fixed; designator, index and quantity start at their defaults
        /// until imported or assigned.
        /// </summary>
        public ActiveBomCatalogItemInstance(IActiveBomCatalogItem catalogItem)
        {
            CatalogItem = catalogItem;
        }


        /// <summary>
        /// Gets the catalog item for this instance.
        /// </summary>
        public IActiveBomCatalogItem CatalogItem { get; }

        /// <summary>
        /// Gets the type of the catalog item.
        /// </summary>
        public BomItemType ItemType => this.CatalogItem.ItemType;

        /// <summary>
        /// Gets the unique identifier of the catalog item.
        /// </summary>
        public string UniqueId => this.CatalogItem.UniqueId;


        /// <summary>
        /// Gets or sets the comma-delimited designator list for this instance.
        /// </summary>
        public string PhysicalDesignator { get; set; }

        /// <summary>
        /// Gets or sets the zero-based index of this instance.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the quantity of this instance.
        /// </summary>
        public int Quantity { get; set; }


        /// <summary>
        /// Exports (copies) the instance state to the given parameter map.
        /// </summary>
        public void ExportTo(IBomParameterDictionary parameters)
        {
            // Designators are compared naturally, so a list such as "R2" sorts before "R10".
            parameters.SetParameter("Designator", PhysicalDesignator, BomParameterSource.Calculated, BomParameterStrValueComparer.Natural);
            parameters.SetParameter("Quantity", Quantity, BomParameterSource.ManuallyEdited);
            // The instance does not keep its own unique id; export takes it from the catalog item.
            parameters.SetParameter("UniqueId", UniqueId, BomParameterSource.Calculated);
        }

        /// <summary>
        /// Imports (copies) the state from the given parameter map to the instance.
        /// </summary>
        public void ImportFrom(IParameterList parameters)
        {
            // Missing keys give an empty designator and zero index and quantity; item type and
            // unique id are not read back, since they come from the catalog item.
            PhysicalDesignator = parameters.Get("Designator", "");
            Index = parameters.Get("Index", 0);
            Quantity = parameters.Get("Quantity", 0);
        }

        /// <summary>
        /// Exports (copies) the instance state to the given parameter map.
        /// </summary>
        public void ExportTo(IParameterList parameters)
        {
            parameters.Set("ItemType", ItemType);
            parameters.Set("UniqueId", UniqueId);
            parameters.Set("Designator", PhysicalDesignator);
            parameters.Set("Index", Index);
            parameters.Set("Quantity", Quantity);
        }


        /// <summary>
        /// Assigns (copies) all the properties from the source.
        /// </summary>
        public void Assign(IActiveBomCatalogItemInstance other)
        {
            // Catalog item is not copied, so the target keeps its own catalog link.
            PhysicalDesignator = other.PhysicalDesignator;
            Index = other.Index;
            Quantity = other.Quantity;
        }

        /// <summary>
        /// Copies the state of the source and assigns it to `this`.
        /// </summary>
        public void CopyFrom(IActiveBomCatalogItemInstance source)
        {
            Assign(source);
        }

        /// <summary>
        /// Copies the state of `this` to the destination.
        /// </summary>
        public void CopyTo(IActiveBomCatalogItemInstance destination)
        {
            destination.AsCopyable().Assign(this);
        }
    }
}
