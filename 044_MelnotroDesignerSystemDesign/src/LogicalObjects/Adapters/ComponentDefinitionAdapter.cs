/*
 * Exposes a harness component definition through the ISdComponentDefinition getters, mostly by
 * returning its fields unchanged. A few values are derived on the way: harness names come from the
 * owning harness definition through HarnessDefinitionHelper, and the termination type is returned
 * as its integer enum value. The two matching ids pair this definition's entry definition id with
 * the harness id recorded on that entry definition.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;

using Rt_SystemDesign;
using Rt_SystemDesign.Interfaces;

using RT_Library;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    internal class ComponentDefinitionAdapter : BaseAdapter<ComponentDefinition>, ISdComponentDefinition
    {
        internal ComponentDefinitionAdapter(ComponentDefinition adaptedObject)
            : base(adaptedObject)
        {
        }

        public int GetSdId()
        {
            return AdaptedObject.Id;
        }

        /// <summary>
        /// Owner is cast to HarnessDefinition, so an owner of any other type throws
        /// InvalidCastException; a null owner passes the cast and reaches the helper as null.
        /// </summary>
        public string GetHarnessNames()
        {
            return HarnessDefinitionHelper.GetHarnessDesignators((HarnessDefinition)AdaptedObject.Owner);
        }

        public int GetEntryDefinitionId()
        {
            return AdaptedObject.EntryDefinitionId;
        }

        public int GetTerminationType()
        {
            return (int)AdaptedObject.TerminationType;
        }

        public TLibIdentifierKind GetLibraryIdentifierKind()
        {
            return AdaptedObject.LibraryIdentifierKind;
        }

        public bool GetIsManaged()
        {
            return AdaptedObject.IsManaged;
        }

        public string GetDesignItemId()
        {
            return AdaptedObject.DesignItemId;
        }

        public string GetSourceLibraryName()
        {
            return AdaptedObject.SourceLibraryName;
        }

        public string GetDatabaseTableName()
        {
            return AdaptedObject.DatabaseTableName;
        }

        public string GetVaultGUID()
        {
            return AdaptedObject.VaultGUID;
        }

        public string GetItemGUID()
        {
            return AdaptedObject.ItemGUID;
        }

        public string GetEntryDesignator()
        {
            return AdaptedObject.EntryDesignator;
        }

        public string GetRevisionId()
        {
            return AdaptedObject.DesignItemId;
        }

        public string GetComment()
        {
            return AdaptedObject.Comment;
        }

        /// <summary>
        /// True for every termination type except Harness, so a definition that terminates on a
        /// harness does not count as a component.
        /// </summary>
        public bool GetIsComponent()
        {
            return AdaptedObject.TerminationType != TerminationType.Harness;
        }

        /// <summary>
        /// The SD-side match key is the entry definition id as decimal text, e.g. an id of 42 gives
        /// "42".
        /// </summary>
        public string GetMatchingIdSd()
        {
            return AdaptedObject.EntryDefinitionId.ToString();
        }

        public string GetMatchingIdHar()
        {
            // Falls back to an empty string when GetEntryDefinition returns null or its matched
            // harness id is null, so this key is never null.
            return AdaptedObject.GetEntryDefinition()?.MatchedHarnessId ?? string.Empty;
        }
    }
}
