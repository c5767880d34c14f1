/*
 * Wraps a harness-source component definition as a system-design data-model object. Its DM_
 * getters expose library, vault, revision and matching identifiers. Most values are required
 * init-only properties fixed at creation. Display name, termination type, mapped entry id and
 * harness names can be changed later through their setters. Managed status and library identifier
 * kind are derived from whether an item GUID is present, and the revision and component checks
 * fall back or branch on the stored values.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using RT_Library;
using RT_SystemDesign.ECO;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters.HarnessSource
{
    public class ComponentDefinitionAdapter : HarnessSourceBaseAdapter, IDM_SystemDesignComponentDefinition
    {
        #region Additional fields

        /// <summary>
        /// Managed means ItemGUID is neither null nor empty, so an empty GUID string counts as
        /// unmanaged.
        /// </summary>
        public bool IsManaged => !string.IsNullOrEmpty(ItemGUID);

        /// <summary>
        /// Managed definitions are identified by GUID and all others by name; for example ItemGUID
        /// "" gives eLibIdentifierKind_ByName.
        /// </summary>
        public TLibIdentifierKind LibraryIdentifierKind => IsManaged ? TLibIdentifierKind.eIdentifierByGUID : TLibIdentifierKind.eLibIdentifierKind_ByName;

        public string DisplayName { get; set; }

        public required string Comment { get; init; }

        public required string DatabaseTableName { get; init; }

        public required string DesignItemId { get; init; }

        public required string RevisionId { get; init; }

        public required int EntryDefinitionId { get; init; }

        public required string EntryDesignator { get; init; }

        public required string ItemGUID { get; init; }

        public required string SourceLibraryName { get; init; }

        /// <summary>
        /// Unlike the other required properties this one has a setter, so DM_SetTerminationType can
        /// replace it after construction.
        /// </summary>
        public required Rt_SystemDesign.TerminationType TerminationType { get; set; }

        public required string VaultGUID { get; init; }

        public required string MatchedIdSystemDesign { get; init; }

        public required string MatchedIdHarness { get; init; }

        // If it is -1, the entry is not mapped.
        public int MappedEntryId { get; set; } = -1;

        /// <summary>
        /// Starts empty, so DM_ShortDescriptorString returns an empty string until
        /// DM_SetHarnessNames is called.
        /// </summary>
        private string harnessNames = string.Empty;

        #endregion

        #region Constructors

        public ComponentDefinitionAdapter(System.Guid id, Layer2Id layer2Id, IDocument ownerDocument)
            : base(id, layer2Id, ownerDocument)
        { }

        #endregion

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdSDComponentDefinition;
        }

        public void DM_SetHarnessNames(string argHarnessNames)
        {
            harnessNames = argHarnessNames;
        }

        /// <summary>
        /// Reports the harness names last passed to DM_SetHarnessNames rather than a designator.
        /// </summary>
        public override string DM_ShortDescriptorString()
        {
            return harnessNames;
        }

        #region IDM_SystemDesign

        /// <summary>
        /// Returns -1 whatever the definition holds.
        /// </summary>
        public int DM_GetSdId()
        {
            return -1;
        }

        #endregion

        #region IDM_SystemDesignComponentDefinition

        public int DM_GetEntryDefinitionId()
        {
            return EntryDefinitionId;
        }

        /// <summary>
        /// Exposes the enum as its underlying int; DM_SetTerminationType casts the int back the
        /// other way.
        /// </summary>
        public int DM_GetTerminationType()
        {
            return (int)TerminationType;
        }

        /// <summary>
        /// Any int is accepted and cast directly, so a number with no named TerminationType member
        /// is stored as that raw value.
        /// </summary>
        public void DM_SetTerminationType(int terminationType)
        {
            TerminationType = (Rt_SystemDesign.TerminationType)terminationType;
        }

        public TLibIdentifierKind DM_GetLibraryIdentifierKind()
        {
            return LibraryIdentifierKind;
        }

        public bool DM_GetIsManaged()
        {
            return IsManaged;
        }

        public string DM_GetDesignItemId()
        {
            return DesignItemId;
        }

        public string DM_GetSourceLibraryName()
        {
            return SourceLibraryName;
        }

        public string DM_GetDatabaseTableName()
        {
            return DatabaseTableName;
        }

        public string DM_GetVaultGUID()
        {
            return VaultGUID;
        }

        public string DM_GetItemGUID()
        {
            return ItemGUID;
        }

        public string DM_GetMatchingIdSd()
        {
            return MatchedIdSystemDesign;
        }

        public string DM_GetMatchingIdHar()
        {
            return MatchedIdHarness;
        }

        public string DM_GetDisplayName()
        {
            return DisplayName;
        }

        public void DM_SetDisplayName(string argDisplayName)
        {
            DisplayName = argDisplayName;
        }

        public string DM_GetEntryDesignator()
        {
            return EntryDesignator;
        }

        #endregion

        /// <summary>
        /// The base class reads the designator from here, and DM_PhysicalDesignator also routes
        /// through it, so both report EntryDesignator.
        /// </summary>
        protected override string GetDesignator()
        {
            return EntryDesignator;
        }

        public int DM_GetMappedEntryId()
        {
            return MappedEntryId;
        }

        /// <summary>
        /// Passing -1 puts the entry back in the unmapped state described on MappedEntryId.
        /// </summary>
        public void DM_SetMappedEntryId(int mappedEntryId)
        {
            MappedEntryId = mappedEntryId;
        }

        public string DM_PhysicalDesignator()
        {
            return GetDesignator();
        }

        public string DM_Comment()
        {
            return Comment;
        }

        /// <summary>
        /// Falls back to DesignItemId when RevisionId is null or empty; for example RevisionId ""
        /// with DesignItemId "X-1" returns "X-1".
        /// </summary>
        public string DM_RevisionId()
        {
            return string.IsNullOrEmpty(RevisionId) ? DesignItemId : RevisionId;
        }

        /// <summary>
        /// Every termination type other than Terminal counts as a component.
        /// </summary>
        public bool DM_IsComponent()
        {
            return TerminationType != Rt_SystemDesign.TerminationType.Terminal;
        }
    }
}
