/*
 * Shared base for the from and to sides of a clearances matrix. It holds the scope's id, its
 * optional constraint object, and the editor, document and change callback that subclasses use for
 * writes. A null constraint object stands for the whole-matrix scope, for which GetName returns
 * "All" and GetItemType returns 0.
 */
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;
using System;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public abstract class ConstraintClearancesMatrixScopeAdapter : ISchConstraintClearancesMatrixScope
{
    public Guid ObjectId { get; }

    public ConstraintObjectAdapter? ConstraintObjectAdapter { get; }
    protected DocumentFlattenedAdapter OwnerDocumentAdapter { get; }
    protected IConstraintsDataEditor ConstraintsDataEditor { get; }
    /// <summary>
    /// Callback that subclasses invoke after each editor change that succeeds.
    /// </summary>
    protected Action RegisterConstraintsDataChange { get; }

    protected ConstraintClearancesMatrixScopeAdapter(
        Guid objectId,
        ConstraintObjectAdapter? constraintObjectAdapter,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange)
    {
        ObjectId = objectId;
        ConstraintObjectAdapter = constraintObjectAdapter;
        OwnerDocumentAdapter = ownerDocumentAdapter;
        ConstraintsDataEditor = constraintsDataEditor;
        RegisterConstraintsDataChange = registerConstraintsDataChange;
    }

    public ISchConstraintObject? GetConstraintObject()
    {
        return ConstraintObjectAdapter;
    }

    public string GetName()
    {
        return ConstraintObjectAdapter?.GetName() ?? "All";
    }

    public uint GetItemType()
    {
        return ConstraintObjectAdapter?.GetMatrixItemType() ?? 0;
    }
}
