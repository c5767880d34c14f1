/*
 * Wraps an IDM_SystemDesignEntryDefinition and reads every value live from it on each access, with
 * nothing cached. The setters write straight back to the interface, so a later get returns
 * whatever the interface now holds.
 */
using RT_SystemDesign.ECO;

namespace Melnotro.WorkspaceManager.Comparators
{
    class SystemDesignEntryDefinition : DMObject
    {
        public IDM_SystemDesignEntryDefinition EntryDefinitionIntf { get; }
        public SystemDesignEntryDefinition(IDM_SystemDesignEntryDefinition dmEntry) : base(dmEntry)
        {
            EntryDefinitionIntf = dmEntry;
        }

        public int Id => EntryDefinitionIntf.DM_GetSdId();
        /// <summary>
        /// Returns the entry's short descriptor string as the interface gives it.
        /// </summary>
        public string HarnessNames => EntryDefinitionIntf.DM_ShortDescriptorString();
        public string Designator => EntryDefinitionIntf.DM_GetDesignator();

        public Rt_SystemDesign.TerminationType TerminationType
        {
            get => (Rt_SystemDesign.TerminationType)EntryDefinitionIntf.DM_GetTerminationType();
            set => EntryDefinitionIntf.DM_SetTerminationType((int)value);
        }

        public int EntryType => EntryDefinitionIntf.DM_GetEntryType();

        /// <summary>
        /// A negative termination type counts as none. For example, a stored value of -1 gives
        /// false, while 0 or more gives true.
        /// </summary>
        public bool HasTerminationType => (int)TerminationType >= 0;

        public string HarnessMatchingId
        {
            // A null from the interface reads as an empty string.
            get => EntryDefinitionIntf.DM_GetMatchingIdHar() ?? string.Empty;
            set => EntryDefinitionIntf.DM_SetMatchingIdHar(value);
        }

        public string DisplayName
        {
            get => EntryDefinitionIntf.DM_GetDisplayName() ?? string.Empty;
            set => EntryDefinitionIntf.DM_SetDisplayName(value);
        }

        public string SystemDesignMatchingId => EntryDefinitionIntf.DM_GetMatchingIdSd() ?? string.Empty;
    }
}
