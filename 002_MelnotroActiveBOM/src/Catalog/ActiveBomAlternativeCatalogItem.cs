/*
 * Models an alternate catalog item that acts as a manual vault item tied to a parent item, sharing
 * the parent's catalog and marking itself as an alternate. Both export paths first write the
 * supply info into ComponentParameters before the base export runs.
 */
using System;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Schema;

namespace Melnotro.ActiveBOM.Catalog
{
    internal sealed class ActiveBomAlternativeCatalogItem : ManualVaultCatalogItem
    {
        #region Constructor(s)

        public ActiveBomAlternativeCatalogItem(IBomCatalogItem parentItem) : base(parentItem.Catalog)
        {
            // The base constructor receives the parent's catalog, so the alternate lives in the
            // same catalog as its parent.
            Parent = parentItem;
        }

        #endregion

        #region Protected and Private Methods

        /// <summary>
        /// For example, parent id "A" and base full id "B" give "A\B".
        /// </summary>
        public override string UniqueIdFull => Parent.UniqueId + "\\" + base.UniqueIdFull;

        #endregion

        #region Implementation of IBomCatalog

        public override bool IsAlternateItem => true;
        public override IBomCatalogItem Parent { get; }

        #endregion

        #region Implementation of IBomElementExportImport<IBomParameterDictionary>

        public override void ExportTo(IBomParameterDictionary parameters)
        {
            // Refreshing ComponentParameters first means the loop below copies current supply
            // values.
            SupplyInfo.AsExportable<IParameterList>().ExportTo(ComponentParameters);

            base.ExportTo(parameters);

            foreach (var componentParameter in ComponentParameters)
            {
                // A parameter that throws FormatException is skipped; the remaining ones are still
                // set.
                try
                {
                    parameters.SetParameter(componentParameter.Key, componentParameter.Value,
                        BomParameterSource.SupplierData);
                }
                catch (FormatException)
                {
                }
            }
        }

        #endregion

        #region Implementation of IExportable<IParameterList>

        public override void ExportTo(IParameterList parameters)
        {
            SupplyInfo.AsExportable<IParameterList>().ExportTo(ComponentParameters);

            base.ExportTo(parameters);
        }

        #endregion
    }
}
