/*
 * Represents a schematic note as a text frame built from its text, its reference items and its
 * owner document. It differs from the base only in the kinds it reports, and all three kind
 * methods agree on the note kind.
 */
using System.Collections.Generic;
using Rt_Schematic;
using RT_Workspace;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Adapters;
/// <summary>
/// Logical model for the Note object.
/// </summary>
public class NoteAdapter : TextFrameAdapter, INote
{

    /// <inheritdoc />
    public NoteAdapter(Layer3Id id, string text, IReadOnlyList<ITextReferenceItem> textReferenceItems,
        DocumentAdapter ownerDocument)
        : base(id, text, textReferenceItems, ownerDocument)
    {

    }

    /// <inheritdoc />
    internal override IDMObjectType ObjectType()
    {
        return IDMObjectType.eNote;
    }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdNote;
    }

    public override TObjectId GetObjectId()
    {
        return TObjectId.eNote;
    }
}
