/*
 * Turns every constraint set in the constraints data into an adapter, choosing the adapter type by
 * the set's runtime type. Clearance matrix sets become ConstraintClearancesMatrixSetAdapter
 * instances and all other sets become ConstraintSetAdapter instances, with each set's constraints
 * added to its adapter in order. Unlike the sibling object collectors, this one neither emits rule
 * adapters nor registers anything in an object map.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;

public class ConstraintSetAdaptersCollector : ConstraintObjectAdaptersCollector
{
    public ConstraintSetAdaptersCollector(DocumentFlattenedAdapter docFlattenedAdapter, IConstraintsData constraintsData,
        Action registerConstraintsDataChange) : base(docFlattenedAdapter, constraintsData, registerConstraintsDataChange)
    {
    }

    public List<ConstraintSetAdapter> Collect(IConstraintsDataEditor constraintsDataEditor)
    {
        var constraintSetAdapters = new List<ConstraintSetAdapter>();
        foreach (var constraintSet in ConstraintsData.ConstraintSets)
        {
            if (constraintSet is IConstraintClearancesMatrixSet constraintMatrixSet)
            {
                var constraintMatrixAdapter = new ConstraintClearancesMatrixSetAdapter(constraintMatrixSet.ObjectId, 
                    DocFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange, constraintMatrixSet.Name, constraintMatrixSet.OriginBoardId);
                foreach (var constraint in constraintSet.Constraints)
                {
                    // Constraints in a matrix set that are not
                    // IConstraintClearancesMatrixConstraint are skipped. The matrix constraint
                    // adapters are built with the editor but without the change callback.
                    if (constraint is IConstraintClearancesMatrixConstraint constraintClearancesMatrixConstraint)
                    {
                        var constraintAdapter = ConstraintClearancesMatrixConstraintAdapter.FromConstraint(constraintClearancesMatrixConstraint, 
                            constraintClearancesMatrixConstraint.ObjectId, DocFlattenedAdapter, constraintsDataEditor);
                        constraintMatrixAdapter.AddConstraint(constraintAdapter);   
                    }
                }
                constraintSetAdapters.Add(constraintMatrixAdapter);
            }
            else
            {
                // Ordinary sets also keep their ConstraintSetType, and each of their constraints
                // becomes a ConstraintAdapter owned by the set adapter.
                var constraintSetAdapter = new ConstraintSetAdapter(constraintSet.ObjectId, DocFlattenedAdapter, 
                    constraintsDataEditor, RegisterConstraintsDataChange, constraintSet.Name, constraintSet.ConstraintSetType, constraintSet.OriginBoardId);
                foreach (var constraint in constraintSet.Constraints)
                {
                    var constraintAdapter = ConstraintAdapter.FromConstraint(constraint, constraintSetAdapter);
                    constraintSetAdapter.AddConstraint(constraintAdapter);
                }
                constraintSetAdapters.Add(constraintSetAdapter);
            }
        }
        return constraintSetAdapters;
    }
}
