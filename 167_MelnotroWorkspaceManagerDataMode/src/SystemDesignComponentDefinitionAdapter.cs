/*
 * Wraps a DMSystemDesignComponentDefinition as IDM_SystemDesignComponentDefinition, on top of the
 * designator and unique id members that SystemDesignObjectAdapter supplies. Most members read one
 * property of the wrapped definition: ids, designator, comment, revision, library and vault
 * identifiers, and matching ids for both sides. A few setters write straight back to the wrapped
 * definition: termination type, display name, mapped entry id and harness names. Nothing is cached
 * in the adapter, so a value set here is what the next getter reads, as far as the wrapped
 * property keeps it.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SystemDesignComponentDefinitionAdapter : SystemDesignObjectAdapter,RT_SystemDesign.ECO.IDM_SystemDesignComponentDefinition
    {
        public SystemDesignComponentDefinitionAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}

        private DMSystemDesignComponentDefinition AdaptedObject => GetAdaptedObject<DMSystemDesignComponentDefinition>();

        /// <summary>
        /// Names the same DM class that AdaptedObject asks GetAdaptedObject for, replacing the base
        /// adapter's DMSystemDesignObject name.
        /// </summary>
        protected override string AdaptedObjectClassName() => "DMSystemDesignComponentDefinition";

        public int DM_GetSdId()
        {
            return AdaptedObject.SdId;
        }

        public int DM_GetEntryDefinitionId()
        {
            return AdaptedObject.EntryDefinitionId;
        }

        public string DM_GetEntryDesignator()
        {
            return AdaptedObject.EntryDesignator;
        }

        /// <summary>
        /// Reads the same EntryDesignator property as DM_GetEntryDesignator, so the two methods
        /// always return the same string.
        /// </summary>
        public string DM_PhysicalDesignator()
        {
            return AdaptedObject.EntryDesignator;
        }

        public string DM_Comment()
        {
            return AdaptedObject.Comment;
        }

        public string DM_RevisionId()
        {
            return AdaptedObject.RevisionId;
        }

        public bool DM_IsComponent()
        {
            return AdaptedObject.IsComponent;
        }

        public int DM_GetTerminationType()
        {
            return AdaptedObject.TerminationType;
        }

        /// <summary>
        /// Written straight to the wrapped definition, so DM_GetTerminationType returns this value
        /// afterwards, unless the definition changes it.
        /// </summary>
        public void DM_SetTerminationType(int argTerminationType)
        {
            AdaptedObject.TerminationType = argTerminationType;
        }

        /// <summary>
        /// The library identifier kind is passed through as the RT_Library enum the definition
        /// already holds; no conversion happens here.
        /// </summary>
        public RT_Library.TLibIdentifierKind DM_GetLibraryIdentifierKind()
        {
            return AdaptedObject.LibraryIdentifierKind;
        }

        public bool DM_GetIsManaged()
        {
            return AdaptedObject.IsManaged;
        }

        public string DM_GetDesignItemId()
        {
            return AdaptedObject.DesignItemId;
        }

        public string DM_GetSourceLibraryName()
        {
            return AdaptedObject.SourceLibraryName;
        }

        public string DM_GetDatabaseTableName()
        {
            return AdaptedObject.DatabaseTableName;
        }

        public string DM_GetVaultGUID()
        {
            return AdaptedObject.VaultGUID;
        }

        public string DM_GetItemGUID()
        {
            return AdaptedObject.ItemGUID;
        }

        public string DM_GetMatchingIdSd()
        {
            return AdaptedObject.MatchingIdSd;
        }

        public string DM_GetMatchingIdHar()
        {
            return AdaptedObject.MatchingIdHar;
        }

        public string DM_GetDisplayName()
        {
            return AdaptedObject.DisplayName;
        }

        public void DM_SetDisplayName(string argDisplayName)
        {
            AdaptedObject.DisplayName = argDisplayName;
        }

        public int DM_GetMappedEntryId()
        {
            return AdaptedObject.MappedEntryId;
        }

        /// <summary>
        /// Unlike the mapped entries of SystemDesignConnectionDefinitionAdapter, which live in
        /// fields on that adapter, the mapped entry id here is kept on the wrapped definition
        /// itself.
        /// </summary>
        public void DM_SetMappedEntryId(int argEntryId)
        {
            AdaptedObject.MappedEntryId = argEntryId;
        }

        /// <summary>
        /// Harness names can only be written through this interface; the class has no matching
        /// getter.
        /// </summary>
        public void DM_SetHarnessNames(string argHarnessNames)
        {
            AdaptedObject.HarnessNames = argHarnessNames;
        }
    }
}
