/*
 * Represents the "from" side of a clearances matrix and owns the to-scope adapters paired with it.
 * CreateWithCollectingSubAdapters builds the children through the collector first. The constructor
 * then points each child's OwnerFromScopeAdapter back here, and the to-scopes need that link for
 * every editor call they make. Adding and removing a to-scope goes to the constraints data editor
 * first. The local list and RegisterConstraintsDataChange are touched only when the editor reports
 * success, so the adapter tree follows the data.
 */
using Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public class ConstraintClearancesMatrixFromScopeAdapter : ConstraintClearancesMatrixScopeAdapter, ISchConstraintClearancesMatrixFromScope
{
    /// <summary>
    /// The list given to the constructor is kept by reference, not copied, so later changes through
    /// this adapter also show in the caller's list.
    /// </summary>
    private readonly List<ConstraintClearancesMatrixToScopeAdapter> _toScopeAdapters;

    public IReadOnlyList<ConstraintClearancesMatrixToScopeAdapter> ToScopeAdapters => _toScopeAdapters;

    public ConstraintClearancesMatrixFromScopeAdapter(
        Guid objectId,
        ConstraintObjectAdapter? constraintObjectAdapter,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange,
        List<ConstraintClearancesMatrixToScopeAdapter> toScopeAdapters)
        : base(objectId, constraintObjectAdapter, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange)
    {
        _toScopeAdapters = toScopeAdapters;
        // Back-links every child so that its editor calls can pass this from-scope's ObjectId.
        _toScopeAdapters.ForEach(toScopeAdapter => toScopeAdapter.OwnerFromScopeAdapter = this);
    }

    public static ConstraintClearancesMatrixFromScopeAdapter CreateWithCollectingSubAdapters(
        IConstraintClearancesMatrixFromScope fromScope,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange,
        ConstraintObjectAdapter? constraintObjectAdapter,
        IReadOnlyDictionary<Guid, ConstraintObjectAdapter> constraintObjectAdaptersMap)
    {
        var toScopeAdapters = ConstraintClearancesMatrixToScopeAdaptersCollector.Collect(fromScope.ConstraintClearancesMatrixToScopes, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange, constraintObjectAdaptersMap);
        return new ConstraintClearancesMatrixFromScopeAdapter(fromScope.ObjectId, constraintObjectAdapter, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange, toScopeAdapters);
    }

    public int GetClearancesMatrixToScopeCount()
    {
        return _toScopeAdapters.Count;
    }

    public ISchConstraintClearancesMatrixToScope GetClearancesMatrixToScope(int index)
    {
        return _toScopeAdapters[index];
    }

    /// <summary>
    /// A ConstraintObjectAdapter is registered in the constraints data before its id is used. A
    /// null object, or an object of another type, maps to Guid.Empty and gives a to-scope without a
    /// constraint object, which the base names "All".
    /// </summary>
    public virtual ISchConstraintClearancesMatrixToScope? AddClearancesMatrixToScope(ISchConstraintObject? constraintObject)
    {
        Guid constraintObjectId;
        var constraintObjectAdapter = constraintObject as ConstraintObjectAdapter;
        if (constraintObjectAdapter != null)
        {
            constraintObjectAdapter.RegisterObjectInConstraintsData();
            constraintObjectId = constraintObjectAdapter.ObjectId;
        }
        else
        {
            constraintObjectId = Guid.Empty;
        }

        // A null result from the editor means nothing was added, so the method returns null and
        // neither registers a change nor touches the list.
        IConstraintClearancesMatrixToScope? toScope = ConstraintsDataEditor.AddConstraintClearancesMatrixToScope(ObjectId, constraintObjectId, false);
        if (toScope == null)
        {
            return null;
        }

        RegisterConstraintsDataChange();
        var toScopeObjectId = toScope.ObjectId;
        var defaultConstraintAdapter = ConstraintClearancesMatrixConstraintAdapter.FromConstraint(toScope.DefaultConstraintClearancesMatrixConstraint, toScopeObjectId, OwnerDocumentAdapter, ConstraintsDataEditor);
        var constraintAdapters = new List<ConstraintClearancesMatrixConstraintAdapter>();
        // The new to-scope starts with no constraint set (Guid.Empty) and an empty constraint
        // list. Its default constraint wraps the one the editor created.
        var result = new ConstraintClearancesMatrixToScopeAdapter(toScopeObjectId, constraintObjectAdapter, OwnerDocumentAdapter, ConstraintsDataEditor, RegisterConstraintsDataChange, Guid.Empty, defaultConstraintAdapter, constraintAdapters) { OwnerFromScopeAdapter = this };
        _toScopeAdapters.Add(result);
        return result;
    }

    /// <summary>
    /// Only adapters of the concrete to-scope type are accepted; any other implementation returns
    /// false without calling the editor.
    /// </summary>
    public bool RemoveClearancesMatrixToScope(ISchConstraintClearancesMatrixToScope toScope)
    {
        if (toScope is ConstraintClearancesMatrixToScopeAdapter toScopeAdapter)
        {
            if (ConstraintsDataEditor.RemoveConstraintClearancesMatrixToScope(ObjectId, toScopeAdapter.ObjectId, false))
            {
                RegisterConstraintsDataChange();
                _toScopeAdapters.Remove(toScopeAdapter);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Appends to the local list only. It makes no editor call, registers no change and sets no
    /// back-link, so the caller must handle those.
    /// </summary>
    protected void AddToAdapter(ConstraintClearancesMatrixToScopeAdapter toScopeAdapter)
    {
        _toScopeAdapters.Add(toScopeAdapter);
    }
}
