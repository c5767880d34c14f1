/*
 * Vault catalog item of the AutoVault type that adds an alternative group name and a list of
 * alternative unique IDs to the base vault item's data. When a group name is set, it changes how
 * the item identifies itself: it is appended to the unique ID after a backslash and to the
 * description in parentheses, so items that differ only by group stay distinct. Assign, the
 * parameter-list import and export, and the "Alternative Group Name" parameter mapping all carry
 * the group name.
 */
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Schema;
using System;
using System.Linq;

namespace Melnotro.ActiveBOM.Catalog
{
    internal sealed class AutomaticVaultCatalogItem : ActiveBomVaultCatalogItem
    {
        public AutomaticVaultCatalogItem(IBomCatalog catalog)
            : base(catalog, BomItemType.AutoVault)
        {
        }

        public override string UniqueId
        {
            get
            {
                // A blank or whitespace-only group name leaves the base ID untouched; for example,
                // base "ABC" with group "G1" gives "ABC\G1".
                if (string.IsNullOrWhiteSpace(AlternativeGroupName))
                    return base.UniqueId;

                return base.UniqueId + "\\" + AlternativeGroupName;
            }
        }

        public override string Description
        {
            get
            {
                if (string.IsNullOrWhiteSpace(AlternativeGroupName))
                    return base.Description;

                return base.Description + " (" + AlternativeGroupName + ")";
            }
        }

        public override void Assign(IActiveBomCatalogItem other)
        {
            base.Assign(other);
            this.AlternativeGroupName = other.AlternativeGroupName;
            // The IDs are assigned into this item's existing collection rather than replacing the
            // collection object.
            this.AlternativeUniqueIds.Assign(other.AlternativeUniqueIds);
        }

        public override void ImportFrom(IParameterList parameters)
        {
            base.ImportFrom(parameters);
            this.AlternativeGroupName = parameters.Get("AlternativeGroupName", "");
            // The IDs are stored as one comma-joined string, and empty entries are dropped. For
            // example, "a,,b" yields two IDs, and a missing or empty value clears the list.
            this.AlternativeUniqueIds.Assign(parameters.Get("AlternativeUniqueIds", "").Split(new char[1]{ ',' }, StringSplitOptions.RemoveEmptyEntries));
        }

        public override void ExportTo(IParameterList parameters)
        {
            base.ExportTo(parameters);
            // Without a group name, only the base export is written, so a later import reads the
            // three alternative keys back as empty defaults.
            if (string.IsNullOrWhiteSpace(this.AlternativeGroupName))
                return;

            // UniqueIdOnly is written under the UniqueId key instead of the overridden UniqueId,
            // which would carry the group suffix.
            parameters.Set("UniqueId", this.UniqueIdOnly);
            parameters.Set("AlternativeGroupName", this.AlternativeGroupName);
            parameters.Set("AlternativeUniqueIds", string.Join<string>(",", this.AlternativeUniqueIds));

        }

        public override void ExportTo(Melnotro.BOM.Schema.IBomParameterDictionary parameters)
        {
            base.ExportTo(parameters);
            if (string.IsNullOrWhiteSpace(this.AlternativeGroupName))
                return;

            // The group name is tagged with Supplier as its parameter source.
            parameters.SetParameter("Alternative Group Name", this.AlternativeGroupName, BomParameterSource.Supplier);
        }

        protected override void InitializeParameterMappings()
        {
            base.InitializeParameterMappings();
            // This mapping lets the group name be read and set by its parameter name, like the
            // base item's mapped parameters.
            this.Parameters.AddMapping("Alternative Group Name", ParameterMapping<string>.Create(() => this.AlternativeGroupName, value => this.AlternativeGroupName = value));
        }
    }
}
