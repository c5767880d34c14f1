/*
 * Adapts a constraint set of type ClearancesMatrixSet and exposes its base constraint list as
 * clearances-matrix constraints. AddOrUpdateClearanceConstraint looks up an existing adapter by
 * unique id. If all incoming values match, it only marks that adapter as kept and returns null.
 * Otherwise the editor performs the write: an existing adapter is refreshed in place, and a new
 * one is appended to the base list and returned.
 */
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public class ConstraintClearancesMatrixSetAdapter : ConstraintSetAdapter, ISchConstraintClearancesMatrixSet
{
    public ConstraintClearancesMatrixSetAdapter(Guid objectId, DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange, string constraintSetName,
        string originBoardId)
        : base(objectId, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange,
            constraintSetName, TConstraintSetType.ClearancesMatrixSet, originBoardId)
    {
    }

    /// <summary>
    /// Registers the set with the editor using this adapter's id and its current name.
    /// </summary>
    public override void RegisterObjectInConstraintsData()
    {
        ConstraintsDataEditor.AddConstraintClearancesMatrixSetIfDoesNotExist(ObjectId, GetName());
    }

    public int GetConstraintClearancesMatrixConstraintCount()
    {
        return GetConstraintCount();
    }

    public ISchConstraintClearancesMatrixConstraint? GetConstraintClearancesMatrixConstraint(int index)
    {
        // Returns null when the constraint at that index is not a clearances-matrix constraint.
        return GetConstraint(index) as ISchConstraintClearancesMatrixConstraint;
    }

    public ISchConstraintClearancesMatrixConstraint? AddOrUpdateClearanceConstraint(
        string uniqueId, int kind, string name, string description, string scope1, string scope2, string comment,
        string attributes, string overrideClearancePairs, int layerType, uint layerId)
    {
        // Splits on '|'; for example, "A|B" gives ["A","B"], and an empty string gives a single
        // empty entry.
        var attributesList = attributes.Split('|').ToList();
        // An id that is not a valid Guid is replaced by a new one, so that input is always treated
        // as a new constraint.
        if (!Guid.TryParse(uniqueId, out Guid constraintId))
        {
            constraintId = Guid.NewGuid();
        }

        // Linear search of the base list; the result is null if the id is missing or the adapter
        // is of another type.
        var constraintAdapter = ConstraintAdapters.FirstOrDefault(item => item.GetObjectId() == constraintId) as ConstraintClearancesMatrixConstraintAdapter;
        // When nothing changed, the adapter is kept and null is returned, the same result as a
        // failed write.
        if (constraintAdapter != null && constraintAdapter.Equals(constraintId, kind, name,
                description, scope1, scope2, comment, attributesList, overrideClearancePairs, layerType, layerId))
        {
            constraintAdapter.ShouldBeRemoved = false;
            return null;
        }

        return AddOrUpdateConstraint(constraintId, constraintAdapter, kind, name,
            description, scope1, scope2, comment, attributesList, layerType, layerId);
    }

    /// <summary>
    /// Only a newly created adapter is returned. An update to an existing adapter, or a failed
    /// editor call, returns null.
    /// </summary>
    private ISchConstraintClearancesMatrixConstraint? AddOrUpdateConstraint(Guid constraintId,
        ConstraintClearancesMatrixConstraintAdapter? constraintAdapter, int kind, string name, string description,
        string scope1, string scope2, string comment, IReadOnlyList<string> attributesList, int layerType, uint layerId)
    {
        var newConstraint = ConstraintsDataEditor.AddOrUpdateConstraintClearancesMatrixSetConstraint(ObjectId, constraintId, kind, name,
            description, scope1, scope2, comment, attributesList, layerType, layerId);
        if (newConstraint != null)
        {
            RegisterConstraintsDataChange();
            if (constraintAdapter != null)
            {
                constraintAdapter.ShouldBeRemoved = false;
                constraintAdapter.CopyFromConstraint(newConstraint);
            }
            else
            {
                // The set's own id becomes the new adapter's owner id.
                constraintAdapter = ConstraintClearancesMatrixConstraintAdapter.FromConstraint(newConstraint,
                    ObjectId, OwnerDocumentAdapter, ConstraintsDataEditor);
                AddConstraint(constraintAdapter);
                return constraintAdapter;
            }
        }

        return null;
    }
}
