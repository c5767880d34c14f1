using RT_Library;
using RT_SystemDesign.ECO;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    class SystemDesignComponentDefinition : DMObject
    {
        public IDM_SystemDesignComponentDefinition ComponentDefinitionIntf { get; }
        public ILinkObject LinkObjectIntf { get; }
        private bool isFromHarnessWiring;

        public SystemDesignComponentDefinition(IDM_SystemDesignComponentDefinition dmComponent) : base(dmComponent)
        {
            ComponentDefinitionIntf = dmComponent;
            LinkObjectIntf = dmComponent as ILinkObject;
            // The owner document kind decides whether UniqueId uses the harness matching id or the
            // system design one.
            isFromHarnessWiring = dmComponent.DM_OwnerDocument().DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram;
        }

        /// <summary>
        /// The Unique Id of this component entry, from either the harness or the SystemDesign.
        /// </summary>
        public string UniqueId => isFromHarnessWiring ? HarnessMatchingId : SystemDesignMatchingId;

        /// <summary>
        /// The value of the Designator field in this component entry. Renaming that field will result in an EC.
        /// </summary>
        public string EntryDesignator => ComponentDefinitionIntf.DM_GetEntryDesignator();

        /// <summary>
        /// The display name that will be shown on the System Design windows. Note that this field is composite.
        /// </summary>
        public string DisplayName
        {
            // Falls back to the entry designator when no display name is set.
            get => ComponentDefinitionIntf.DM_GetDisplayName() ?? EntryDesignator;
            set => ComponentDefinitionIntf.DM_SetDisplayName(value);
        }

        /// <summary>
        /// Entry Definition Id for the System Design component.
        /// In the harness, this will always be <c>InvalidEntryDefId</c>, and this field will be ignored during comparison.
        /// </summary>
        public int MappedEntryId
        {
            get => ComponentDefinitionIntf.DM_GetMappedEntryId();
            set => ComponentDefinitionIntf.DM_SetMappedEntryId(value);
        }

        /// <summary>
        /// The harnesses to which this component should belong.
        /// This field will be overwritten by SystemDesign. In the schematic, this field will be ignored during comparison.
        /// </summary>
        public string HarnessNames { set => ComponentDefinitionIntf.DM_SetHarnessNames(value); }

        /// <summary>
        /// Without a link object the comment is empty, the revision id falls back to the design
        /// item id, and IsComponent is false.
        /// </summary>
        public string Comment => LinkObjectIntf?.DM_Comment() ?? string.Empty;

        /// <summary>
        /// The fallback DesignItemId is never null, so RevisionId is null only when the link object
        /// itself returns null.
        /// </summary>
        public string RevisionId => LinkObjectIntf?.DM_RevisionId() ?? DesignItemId;
        public bool IsComponent => LinkObjectIntf?.DM_IsComponent() ?? false;

        /// <summary>
        /// The unique identifier of the EntryDefinition belonging to the same EntryGroup as this component entry.
        /// In the harness, this will always be <c>InvalidEntryDefId</c> and this field will be ignored during comparison.
        /// </summary>
        public int EntryDefinitionId => ComponentDefinitionIntf.DM_GetEntryDefinitionId();

        public Rt_SystemDesign.TerminationType TerminationType
        {
            // The value is cast between the integer stored by the interface and the enum, in both
            // directions.
            get => (Rt_SystemDesign.TerminationType)ComponentDefinitionIntf.DM_GetTerminationType();
            set => ComponentDefinitionIntf.DM_SetTerminationType((int)value);
        }
        public TLibIdentifierKind LibraryIdentifierKind => ComponentDefinitionIntf.DM_GetLibraryIdentifierKind();
        public bool IsManaged => ComponentDefinitionIntf.DM_GetIsManaged();
        /// <summary>
        /// Null strings from the interface are turned into empty strings so comparisons see the
        /// same result for null and empty.
        /// </summary>
        public string DesignItemId => ComponentDefinitionIntf.DM_GetDesignItemId() ?? string.Empty;
        public string SourceLibraryName => ComponentDefinitionIntf.DM_GetSourceLibraryName() ?? string.Empty;
        public string DatabaseTableName => ComponentDefinitionIntf.DM_GetDatabaseTableName() ?? string.Empty;
        public string VaultGUID => ComponentDefinitionIntf.DM_GetVaultGUID() ?? string.Empty;
        public string ItemGUID => ComponentDefinitionIntf.DM_GetItemGUID() ?? string.Empty;
        /// <summary>
        /// The Unique Id of this component entry in a harness.
        /// </summary>
        public string HarnessMatchingId => ComponentDefinitionIntf.DM_GetMatchingIdHar() ?? string.Empty;

        /// <summary>
        /// The Unique Id of this component entry in SystemDesign.
        /// </summary>
        public string SystemDesignMatchingId => ComponentDefinitionIntf.DM_GetMatchingIdSd() ?? string.Empty;
    }

}
