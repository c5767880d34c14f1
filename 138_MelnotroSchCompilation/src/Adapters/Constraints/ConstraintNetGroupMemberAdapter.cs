/*
 * Wraps one net group member for the constraints manager and reports its id. The constructor keeps
 * the owner document adapter, the constraints data editor and the change callback, but only the id
 * is read here.
 */
using System;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public class ConstraintNetGroupMemberAdapter : RT_SchConstraintsManager.ISchNetGroupMember
{
    public ConstraintNetGroupMemberAdapter(
        string objectId,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange)
    {
        this.objectId = objectId;
        this.ownerDocumentAdapter = ownerDocumentAdapter;
        this.constraintsDataEditor = constraintsDataEditor;
        this.registerConstraintsDataChange = registerConstraintsDataChange;
    }

    public string GetUniqueId()
    {
        // The id is already a string, so ToString hands back the same text that was passed to the
        // constructor.
        return objectId.ToString();
    }

    private readonly string objectId;
    private readonly DocumentFlattenedAdapter ownerDocumentAdapter;
    private readonly IConstraintsDataEditor constraintsDataEditor;
    private readonly Action registerConstraintsDataChange;
}
