/*
 * One from-scope row of the same-net clearances matrix, holding its to-scope adapters. The factory
 * collects same-net to-scope adapters from the core from-scope and wraps them with the row's id
 * and constraint object. AddClearancesMatrixToScope creates a to-scope in the data through the
 * editor and wraps the result in a new to-scope adapter. That adapter has a default constraint, no
 * sub-constraints and a link back to this row.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public class ConstraintSameNetClearancesMatrixFromScopeAdapter : ConstraintClearancesMatrixFromScopeAdapter
{
    public ConstraintSameNetClearancesMatrixFromScopeAdapter(
        Guid objectId,
        ConstraintObjectAdapter constraintObjectAdapter,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange,
        List<ConstraintClearancesMatrixToScopeAdapter> toScopeAdapters)
        : base(
            objectId,
            constraintObjectAdapter,
            ownerDocumentAdapter,
            constraintsDataEditor,
            registerConstraintsDataChange,
            toScopeAdapters)
    {
    }
    
    /// <summary>
    /// The from-scope keeps the core object's id, so the adapter and the data refer to the same
    /// row.
    /// </summary>
    public static ConstraintSameNetClearancesMatrixFromScopeAdapter CreateWithCollectingSubAdapters(
        IConstraintClearancesMatrixFromScope fromScope,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange,
        ConstraintObjectAdapter constraintObjectAdapter,
        IReadOnlyDictionary<Guid, ConstraintObjectAdapter> constraintObjectAdaptersMap)
    {
        var toScopeAdapters = Collectors.ConstraintSameNetClearancesMatrixToScopeAdaptersCollector.Collect(
            fromScope.ConstraintClearancesMatrixToScopes,
            ownerDocumentAdapter,
            constraintsDataEditor,
            registerConstraintsDataChange,
            constraintObjectAdaptersMap);
        return new ConstraintSameNetClearancesMatrixFromScopeAdapter(
            fromScope.ObjectId,
            constraintObjectAdapter,
            ownerDocumentAdapter,
            constraintsDataEditor,
            registerConstraintsDataChange,
            toScopeAdapters);
    }
    
    public override ISchConstraintClearancesMatrixToScope? AddClearancesMatrixToScope(
        ISchConstraintObject? constraintObject)
    {
        // A null object, or an object that is not a ConstraintObjectAdapter, is passed to the
        // editor as Guid.Empty and is not registered.
        var constraintObjectId = Guid.Empty;
        var constraintObjectAdapter = constraintObject as ConstraintObjectAdapter;
        if (constraintObjectAdapter is not null)
        {
            // The target object is put into the constraints data before the editor adds a to-scope
            // that refers to it.
            constraintObjectAdapter.RegisterObjectInConstraintsData();
            constraintObjectId = constraintObjectAdapter.ObjectId;
        }

        var constraintScope = ConstraintsDataEditor.AddConstraintClearancesMatrixToScope(
            ObjectId,
            constraintObjectId,
            sameNet: true);
        // A null result from the editor means nothing was added. In that case no change is
        // registered and the method returns null.
        if (constraintScope is not null)
        {
            RegisterConstraintsDataChange();
        
            var toScopeObjectId = constraintScope.ObjectId;
        
            // The to-scope's default constraint gets its own adapter, keyed to the new to-scope's
            // id.
            var constraintClearancesMatrixConstraintAdapter =
                ConstraintClearancesMatrixConstraintAdapter.FromConstraint(
                    constraintScope.DefaultConstraintClearancesMatrixConstraint,
                    toScopeObjectId,
                    OwnerDocumentAdapter,
                    ConstraintsDataEditor);

            // A newly added to-scope starts with no sub-constraints.
            var subConstraintClearancesMatrixConstraintAdapters =
                new List<ConstraintClearancesMatrixConstraintAdapter>();

            // OwnerFromScopeAdapter links the new to-scope back to this row.
            var toScopeAdapter = new ConstraintSameNetClearancesMatrixToScopeAdapter(
                toScopeObjectId,
                constraintObjectAdapter,
                OwnerDocumentAdapter,
                ConstraintsDataEditor,
                RegisterConstraintsDataChange,
                Guid.Empty,
                constraintClearancesMatrixConstraintAdapter,
                subConstraintClearancesMatrixConstraintAdapters)
            {
                OwnerFromScopeAdapter = this
            };
            // The adapter is passed to AddToAdapter before being returned, so the row holds it
            // from this point on.
            AddToAdapter(toScopeAdapter);
            
            return toScopeAdapter;
        }
    
        return null;
    }
}
