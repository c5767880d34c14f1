/*
 * Holds the part identity of one harness component (library, table, vault and item identifiers
 * plus a comment), tied to an entry definition by id. Import copies these values from a
 * Component's parameters, IsImplementedBy checks a Component against them field by field, and
 * ClearPart empties them. The entry designator is looked up on demand through the owning
 * HarnessDefinition, so it stays empty until this object belongs to one.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using System;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource
{
    public class ComponentDefinition : BaseLogicalObject
    {
        public int EntryDefinitionId { get; set; }
        public Rt_SystemDesign.TerminationType TerminationType { get; set; }
        /// <summary>
        /// Fixed value: unlike the other properties it has no setter and nothing is stored.
        /// </summary>
        public RT_Library.TLibIdentifierKind LibraryIdentifierKind { get { return RT_Library.TLibIdentifierKind.eLibIdentifierKind_Any; } }
        public bool IsManaged { get; set; }
        public string DesignItemId { get; set; }
        public string SourceLibraryName { get; set; }
        public string DatabaseTableName { get; set; }
        public string VaultGUID { get; set; }
        public string ItemGUID { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Starts empty rather than null, and nothing in this class changes it after construction.
        /// </summary>
        public string MatchedHarnessId { get; set; } = string.Empty;
        public string EntryDesignator
        {
            get
            {
                return GetEntryDesignator();
            }
        }

        public ComponentDefinition(int id)
            : base(id)
        {
        }

        /// <summary>
        /// Resets only the part fields, so EntryDefinitionId, TerminationType and MatchedHarnessId
        /// keep their values.
        /// </summary>
        public void ClearPart()
        {
            DesignItemId = string.Empty;
            SourceLibraryName = string.Empty;
            DatabaseTableName = string.Empty;
            VaultGUID = string.Empty;
            ItemGUID = string.Empty;
            Comment = string.Empty;
            IsManaged = false;
        }
        public void Import(Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components.Component source)
        {
            DesignItemId = source.GetParameterValue("DesignItemId");
            SourceLibraryName = source.GetParameterValue("SourceLibraryName");
            DatabaseTableName = source.GetParameterValue("DatabaseTableName");
            VaultGUID = source.GetParameterValue("VaultGUID");
            ItemGUID = source.GetParameterValue("ItemGUID");
            Comment = source.Comment;
            // Derived from the vault id: a component whose VaultGUID parameter is null or empty
            // imports as unmanaged.
            IsManaged = !string.IsNullOrEmpty(VaultGUID);
        }
        public bool IsImplementedBy(Component other, DefinitionMap entriesMap)
        {
            // Entries are compared by mapped definition id. The other component's first entry id
            // goes through entriesMap, and a component with no entries is looked up with -1.
            if (EntryDefinitionId != entriesMap.GetDefinitionId(other.GetEntries().FirstOrDefault()?.Id ?? -1)) return false;
            // These string comparisons are ordinal and case-sensitive, and null differs from
            // empty, so a field emptied by ClearPart does not match a parameter value that is
            // null.
            if (DesignItemId != other.GetParameterValue("DesignItemId")) return false;
            if (SourceLibraryName != other.GetParameterValue("SourceLibraryName")) return false;
            if (DatabaseTableName != other.GetParameterValue("DatabaseTableName")) return false;
            if (VaultGUID != other.GetParameterValue("VaultGUID")) return false;
            if (ItemGUID != other.GetParameterValue("ItemGUID")) return false;

            if (IsManaged != !string.IsNullOrEmpty(ItemGUID)) return false;

            return true;
        }

        public EntryDefinition GetEntryDefinition()
        {
            // Definitions resolve only through a HarnessDefinition owner, so with no owner or an
            // owner of another type the result is null.
            var harnessDefinition = Owner as HarnessDefinition;
            if (harnessDefinition == null)
                return null;

            return harnessDefinition.EntryDefinitions
                .FirstOrDefault(e => e.Id == EntryDefinitionId);
        }

        private string GetEntryDesignator()
        {
            // Returns an empty string, not null, when the entry definition cannot be found.
            return GetEntryDefinition()?.DisplayDesignator ?? string.Empty;
        }

        public override LogicalObjectKind Kind
        {
            get { return LogicalObjectKind.ComponentDefinition; }
        }

        protected override BaseLogicalObject CreateClone(int id)
        {
            return new ComponentDefinition(id: id);
        }

        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
        }
    }
}
