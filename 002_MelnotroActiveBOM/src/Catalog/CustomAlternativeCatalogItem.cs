#region References

using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Schema;
using Melnotro.Dxp.Interfaces.Services.MessageLogging;
using System;
using System.Linq;

#endregion

namespace Melnotro.ActiveBOM.Catalog
{
    /// <summary>
    /// Special catalog item that represents a custom alternative for a custom catalog item.
    /// The supply info within the item may differ from that of the parent.
    /// </summary>
    internal sealed class CustomAlternativeCatalogItem : CustomCatalogItem
    {
        /// <summary>
        /// The catalog is taken from the parent, so an alternative always lives in its parent's
        /// catalog.
        /// </summary>
        public CustomAlternativeCatalogItem(IBomCatalogItem parentItem)
            : base(parentItem.Catalog)
        {
            Parent = parentItem;
        }

        public override IBomCatalogItem Parent { get; }

        /// <summary>
        /// Prefixes the parent's id with a backslash, so alternatives of different parents never
        /// share a full id.
        /// </summary>
        public override string UniqueIdFull => Parent.UniqueId + "\\" + base.UniqueIdFull;

        public override bool IsAlternateItem => true;

        public override void ExportTo(IBomParameterDictionary parameters)
        {
            // Supply info is written into the component parameters first, so the loop below also
            // copies the alternative's own supply data.
            ExportImportHelper.AsExportable<IParameterList>(SupplyInfo).ExportTo(ComponentParameters);
            base.ExportTo(parameters);

            foreach (var parameter in ComponentParameters)
            {
                try
                {
                    // Each parameter is set on its own, so one rejected value does not stop the
                    // rest from being copied.
                    parameters.SetParameter(parameter.Key, parameter.Value);
                }
                catch (FormatException)
                {
                    // setting the column values will fail if the column is formatted as number.
                }
            }
        }

        public override void ImportFrom(IParameterList parameters)
        {
            base.ImportFrom(parameters);
            // An alternative keeps its own comment, which may differ from the parent's.
            Comment = parameters.Get("Comment", "");
        }

        public override void ExportTo(IParameterList parameters)
        {
            ExportImportHelper.AsExportable<IParameterList>(SupplyInfo).ExportTo(ComponentParameters);
            base.ExportTo(parameters);

            parameters.Set("Comment", Comment);
        }
    }
}
