using System.Collections.Generic;
using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// What a catalog item is supplied by: its part choices and manufacturer links, read from the
    /// item's component and written into its BOM parameters by the kind of supply info.
    /// </summary>
    public abstract class BomSupplyInfo : IBomSupplyInfo, IImportable<IBomRepositoryComponent>, IExportable<IBomParameterDictionary>, IExportable<IParameterList>
    {
        protected BomSupplyInfo(IBomCatalogItem catalogItem)
            : this(catalogItem, new BomPartChoiceCollection())
        {
        }

        protected BomSupplyInfo(IBomCatalogItem catalogItem, IBomPartChoiceCollection partChoices)
        {
            CatalogItem = catalogItem;
            PartChoices = partChoices;
        }

        public IBomCatalogItem CatalogItem { get; }

        public IBomPartChoiceCollection PartChoices { get; }

        public List<IBomManufacturerLink> ManufacturerLinks { get; } = new List<IBomManufacturerLink>();

        public virtual bool LinkedToVault => false;

        public abstract BomParameterSource ParameterSource { get; }

        public bool IsUpdated { get; private set; }

        public IAggregateResult UpdateResult { get; protected set; } = new AggregateResult();

        /// <summary>
        /// Replaces the part choices by the updated ones and marks the supply info updated.
        /// </summary>
        public bool UpdatePartChoices(IEnumerable<IBomPartChoice> partChoices)
        {
            bool changed = PartChoices.Update(partChoices);
            IsUpdated = true;
            return changed;
        }

        public abstract void ImportFrom(IBomRepositoryComponent component);

        /// <summary>
        /// Writes nothing unless the kind of supply info has parameters of its own.
        /// </summary>
        public virtual void ExportTo(IBomParameterDictionary parameters)
        {
        }

        public virtual void ExportTo(IParameterList parameters)
        {
        }

        /// <summary>
        /// Sets the parameter as coming from this supply info's source.
        /// </summary>
        protected void SetBomParameter(IBomParameterDictionary parameters, string name, string value) =>
            parameters.Set(name, value, ParameterSource);
    }
}
