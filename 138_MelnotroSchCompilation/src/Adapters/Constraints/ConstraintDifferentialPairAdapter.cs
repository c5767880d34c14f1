/*
 * Keeps the list of directive parameter ids that a differential pair observes in step with the
 * shared constraints data. Each add or remove first checks the local list, then makes sure the
 * pair is in the shared data, and then asks the editor to make the change. The local list changes,
 * and the change callback runs, only when the editor reports success, so the two sides move
 * together.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public class ConstraintDifferentialPairAdapter : ConstraintDifferentialPairBaseAdapter, ISchConstraintDirectiveObserver
{
    private readonly List<string> observedDirectiveParamsUniqueIds;

    public IReadOnlyList<string> ObservedDirectiveParamsUniqueIds => observedDirectiveParamsUniqueIds;

    public ConstraintDifferentialPairAdapter(
        Guid objectId,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange,
        string name,
        ConstraintNetAdapter positiveConstraintNetAdapter,
        ConstraintNetAdapter negativeConstraintNetAdapter,
        IEnumerable<string> observedDirectiveParamsUniqueIds)
        : base(
            objectId,
            ownerDocumentAdapter,
            constraintsDataEditor,
            registerConstraintsDataChange,
            name,
            positiveConstraintNetAdapter,
            negativeConstraintNetAdapter)
    {
        // The spread builds a new list owned by the adapter, so later changes to the caller's
        // sequence don't show here; a null sequence throws.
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
        if (observedDirectiveParamsUniqueIds.Contains(directiveUniqueId))
        {
            return;
        }

        // Registering first puts the pair into the shared data, along with its nets if the pair is
        // new, before the editor is asked to attach the id under ObjectId.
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
            // Remove drops only the first match. The Contains check keeps ids added through this
            // class unique, but the constructor copies its input as given, duplicates included.
            observedDirectiveParamsUniqueIds.Remove(directiveUniqueId);
        }
    }
}
