/*
 * Keeps the list of directive parameter ids that a differential pair class observes in step with
 * the shared constraints data. Add and remove check the local list first, then register the class
 * (and its member pairs, if the class is newly added), and then ask the editor. The callback runs
 * and the local list changes only when the editor succeeds.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public class ConstraintDifferentialPairClassAdapter : ConstraintDifferentialPairClassBaseAdapter, ISchConstraintDirectiveObserver
{
    private readonly List<string> observedDirectiveParamsUniqueIds;

    public IReadOnlyList<string> ObservedDirectiveParamsUniqueIds => observedDirectiveParamsUniqueIds;

    public ConstraintDifferentialPairClassAdapter(
        Guid objectId,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange,
        string differentialPairClassName,
        bool isPredefined,
        IEnumerable<string> observedDirectiveParamsUniqueIds)
        : base(
            objectId,
            ownerDocumentAdapter,
            constraintsDataEditor,
            registerConstraintsDataChange,
            differentialPairClassName,
            isPredefined)
    {
        // This is a copy owned by the adapter; the input order is kept, and so are any duplicates
        // in it.
        this.observedDirectiveParamsUniqueIds = [..observedDirectiveParamsUniqueIds];
    }

    public string GetDirectiveParamUniqueId(int index)
    {
        return observedDirectiveParamsUniqueIds[index];
    }
    public int GetDirectiveParamsUniqueIdsCount()
    {
        return observedDirectiveParamsUniqueIds.Count;
    }

    public void AddDirectiveParamUniqueId(string directiveUniqueId)
    {
        // A repeated id returns at once, with no registration and no editor call.
        if (observedDirectiveParamsUniqueIds.Contains(directiveUniqueId))
        {
            return;
        }

        // The class must be in the shared data before the editor attaches the id under ObjectId.
        RegisterObjectInConstraintsData();

        if (ConstraintsDataEditor.AddObservedDirectiveUniqueId(ObjectId, directiveUniqueId))
        {
            RegisterConstraintsDataChange();
            observedDirectiveParamsUniqueIds.Add(directiveUniqueId);
        }
    }

    public void RemoveDirectiveParamUniqueId(string directiveUniqueId)
    {
        if (!observedDirectiveParamsUniqueIds.Contains(directiveUniqueId))
        {
            return;
        }

        RegisterObjectInConstraintsData();

        if (ConstraintsDataEditor.RemoveObservedDirectiveUniqueId(ObjectId, directiveUniqueId))
        {
            RegisterConstraintsDataChange();
            // Only the first matching entry is removed.
            observedDirectiveParamsUniqueIds.Remove(directiveUniqueId);
        }
    }
}
