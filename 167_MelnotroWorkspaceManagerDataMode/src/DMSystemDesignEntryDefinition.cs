/*
 * Carries an entry definition of a harness: display name, id, harness names, termination and entry
 * types as plain integers, and matching ids for both sides. It supplies its own adapter and
 * factory method, and uses the harness names as its short descriptor.
 */
using EDP.DM;
using RT_System;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class DMSystemDesignEntryDefinition : DMSystemDesignObject
{
    public string DisplayName { get; set; }
    public int SdId { get; set; }
    public string HarnessNames { get; set; }
    public int TerminationType { get; set; }
    public int EntryType { get; set; }
    public string MatchingIdHar { get; set; }
    public string MatchingIdSd { get; set; }

    public DMSystemDesignEntryDefinition(Connective aDocument) : base(aDocument)
    {
        ObjectKind = TWorkspaceObjectId.eIdSDEntryDefinition;
    }

    protected override WS_Interfaces.IAdapter DoCreateAdapter()
    {
        return new SystemDesignEntryDefinitionAdapter(this);
    }

    /// <summary>
    /// Returns null when HarnessNames was never set.
    /// </summary>
    public override string GetState_ShortDescriptorString()
    {
        return HarnessNames;
    }

    protected override DMSystemDesignObject CreateInstance(Connective aOwnerDocument)
    {
        return new DMSystemDesignEntryDefinition(aOwnerDocument);
    }
}
