/*
 * Wraps a same-net clearances-matrix "to" scope so that edits made through it are written to the
 * constraints data editor and mirrored in local constraint adapters. A static factory builds the
 * scope adapter along with adapters for its default constraint and each of its other constraints,
 * all keyed by the scope's object id. The add-or-update and remove overrides call the editor
 * first, passing true for the same-net flag. Only after the editor reports success do they invoke
 * the change callback and adjust the local adapters.
 */
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;

#nullable enable

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public class ConstraintSameNetClearancesMatrixToScopeAdapter : ConstraintClearancesMatrixToScopeAdapter
{
    public ConstraintSameNetClearancesMatrixToScopeAdapter(Guid objectId, ConstraintObjectAdapter constraintObjectAdapter, DocumentFlattenedAdapter ownerDocumentAdapter, IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange, Guid constraintSetId, ConstraintClearancesMatrixConstraintAdapter defaultConstraintAdapter, List<ConstraintClearancesMatrixConstraintAdapter> constraintAdapters) : base(objectId, constraintObjectAdapter, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange, constraintSetId, defaultConstraintAdapter, constraintAdapters)
    {
    }

    public static ConstraintSameNetClearancesMatrixToScopeAdapter CreateWithCollectingSubAdapters(
        IConstraintClearancesMatrixToScope toScope,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange,
        ConstraintObjectAdapter constraintObjectAdapter)
    {
        // Every sub-adapter is tied to this id, which also becomes the new scope adapter's own
        // object id.
        var toScopeId = toScope.ObjectId;
        var defaultConstraintAdapter = ConstraintClearancesMatrixConstraintAdapter.FromConstraint(
            toScope.DefaultConstraintClearancesMatrixConstraint, toScopeId, ownerDocumentAdapter, constraintsDataEditor);
        // ToList builds the adapters once, so the constructor receives a fixed list instead of a
        // query that would run again.
        var constraintAdapters = toScope.ConstraintClearancesMatrixConstraints.Select(constraintAdapter =>
            ConstraintClearancesMatrixConstraintAdapter.FromConstraint(constraintAdapter, toScopeId, ownerDocumentAdapter, constraintsDataEditor))
            .ToList();

        return new ConstraintSameNetClearancesMatrixToScopeAdapter(toScopeId, constraintObjectAdapter,
            ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange, toScope.ConstraintSetId, defaultConstraintAdapter, constraintAdapters);
    }
    
    /// <summary>
    /// Returns a value only when a new adapter had to be created; updating an existing adapter and
    /// an editor failure both return null.
    /// </summary>
    protected override ISchConstraintClearancesMatrixConstraint? AddOrUpdateConstraint(Guid constraintId, ConstraintClearancesMatrixConstraintAdapter? constraintAdapter, int kind, string name, string description, string scope1,
        string scope2, string comment, IReadOnlyList<string> attributesList, string overrideClearancePairs, int layerType, uint layerId)
    {
        var rule = ConstraintsDataEditor.AddOrUpdateConstraintClearancesMatrixConstraint(OwnerFromScopeAdapter.ObjectId, ObjectId,
            constraintId, kind, name, description, scope1, scope2, comment, attributesList, overrideClearancePairs, layerType, layerId, sameNet: true);

        // A null rule means the editor stored nothing, so no change is registered and the local
        // adapters stay untouched.
        if (rule == null) return null;
        
        RegisterConstraintsDataChange();

        if (constraintAdapter != null)
        {
            // Clearing the flag keeps an adapter that was marked for removal once its constraint
            // has been written again.
            constraintAdapter.ShouldBeRemoved = false;
            constraintAdapter.CopyFromConstraint(rule);
        }
        else
        {
            constraintAdapter = ConstraintClearancesMatrixConstraintAdapter.FromConstraint(
                rule, ObjectId, OwnerDocumentAdapter, ConstraintsDataEditor);
            // The owner is set before AddConstraintAdapter, so the adapter already points back to
            // this scope when it joins the collection.
            constraintAdapter.OwnerToScopeAdapter = this;
            AddConstraintAdapter(constraintAdapter);
            return constraintAdapter;
        }

        return null;
    }
    
    /// <summary>
    /// Works like AddOrUpdateConstraint but uses the editor's default-constraint call, with the
    /// same rules for what it returns.
    /// </summary>
    protected override ISchConstraintClearancesMatrixConstraint? AddOrUpdateDefaultConstraint(Guid constraintId, ConstraintClearancesMatrixConstraintAdapter? constraintAdapter, int kind, string name, string description, string scope1,
        string scope2, string comment, IReadOnlyList<string> attributesList, string overrideClearancePairs, int layerType, uint layerId)
    {
        var rule = ConstraintsDataEditor.AddOrUpdateDefaultConstraintClearancesMatrixConstraint(OwnerFromScopeAdapter.ObjectId, ObjectId,
            constraintId, kind, name, description, scope1, scope2, comment, attributesList, overrideClearancePairs, layerType, layerId, sameNet: true);

        if (rule == null) return null;
        
        RegisterConstraintsDataChange();

        if (constraintAdapter != null)
        {
            constraintAdapter.ShouldBeRemoved = false;
            constraintAdapter.CopyFromConstraint(rule);
        }
        else
        {
            constraintAdapter = ConstraintClearancesMatrixConstraintAdapter.FromConstraint(
                rule, ObjectId, OwnerDocumentAdapter, ConstraintsDataEditor);
            constraintAdapter.OwnerToScopeAdapter = this;
            AddConstraintAdapter(constraintAdapter);
            return constraintAdapter;
        }

        return null;
    }
    
    public override bool RemoveConstraint(ISchConstraintClearancesMatrixConstraint constraint)
    {
        // Constraints that are not this adapter type are rejected without calling the editor.
        if (constraint is not ConstraintClearancesMatrixConstraintAdapter constraintAdapter)
            return false;

        // The local adapter is removed only after the editor removal succeeds, so a failed editor
        // call leaves both sides unchanged and returns false.
        if (ConstraintsDataEditor.RemoveConstraintClearancesMatrixConstraint(
            OwnerFromScopeAdapter.ObjectId, ObjectId, constraintAdapter.GetObjectId(), true))
        {
            RegisterConstraintsDataChange();
            return RemoveConstraintAdapter(constraintAdapter);
        }
        return false;
    }
}
