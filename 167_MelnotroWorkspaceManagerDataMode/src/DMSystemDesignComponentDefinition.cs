/*
 * Holds the data of one library-backed component definition in a system design: display and
 * harness names, the identifiers that link it to an entry definition and to its source library or
 * vault item, matching ids for both sides, and a mapped entry id. The constructor tags the object
 * with the SD component definition kind. The type supplies its own adapter and short descriptor.
 * Through CreateInstance, Replicate on the base class produces an instance of this type and then
 * runs Assign on it.
 */
using EDP.DM;
using RT_Library;
using RT_System;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class DMSystemDesignComponentDefinition : DMSystemDesignObject
{
    public string DisplayName { get; set; }
    public int SdId { get; set; }
    public string HarnessNames { get; set; }
    public int EntryDefinitionId { get; set; }
    public string EntryDesignator { get; set; }
    public int TerminationType { get; set; }
    public TLibIdentifierKind LibraryIdentifierKind { get; set; }
    public bool IsManaged { get; set; }
    public string DesignItemId { get; set; }
    public string SourceLibraryName { get; set; }
    public string DatabaseTableName { get; set; }
    public string VaultGUID { get; set; }
    public string ItemGUID { get; set; }
    public string Comment { get; set; }
    public string RevisionId { get; set; }
    public bool IsComponent { get; set; }
    public string MatchingIdHar { get; set; }
    public string MatchingIdSd { get; set; }
    /// <summary>
    /// Starts at -1 and keeps that value until a caller assigns a mapped entry.
    /// </summary>
    public int MappedEntryId { get; set; } = -1;

    public DMSystemDesignComponentDefinition(Connective aDocument) : base(aDocument)
    {
        ObjectKind = TWorkspaceObjectId.eIdSDComponentDefinition;
    }

    protected override WS_Interfaces.IAdapter DoCreateAdapter()
    {
        return new SystemDesignComponentDefinitionAdapter(this);
    }

    /// <summary>
    /// The harness names string is the short descriptor, so the result is null if that property was
    /// never set.
    /// </summary>
    public override string GetState_ShortDescriptorString()
    {
        return HarnessNames;
    }

    protected override DMSystemDesignObject CreateInstance(Connective aOwnerDocument)
    {
        return new DMSystemDesignComponentDefinition(aOwnerDocument);
    }
}
