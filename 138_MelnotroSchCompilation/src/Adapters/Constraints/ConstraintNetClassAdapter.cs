/*
 * A net class that observes directive parameter ids and keeps nets pointing back at the classes
 * that hold them. The two synchronize overrides are base-class hooks: after a net adapter joins or
 * leaves this class, this class is added to or removed from that net's own class list, so a net
 * can list its classes without a search. The directive id methods check the local list, register
 * the class, and change the local list only when the editor succeeds.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public class ConstraintNetClassAdapter : ConstraintNetClassBaseAdapter, ISchConstraintDirectiveObserver
{
    private readonly List<string> observedDirectiveParamsUniqueIds;

    public IReadOnlyList<string> ObservedDirectiveParamsUniqueIds => observedDirectiveParamsUniqueIds;

    public ConstraintNetClassAdapter(
        Guid objectId,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange,
        string netClassName,
        TConstraintDomain domain,
        bool isPredefined,
        IEnumerable<string> observedDirectiveParamsUniqueIds)
        : base(
            objectId,
            ownerDocumentAdapter,
            constraintsDataEditor,
            registerConstraintsDataChange,
            netClassName,
            domain,
            isPredefined)
    {
        this.observedDirectiveParamsUniqueIds = [..observedDirectiveParamsUniqueIds];
    }

    protected override void SynchronizeContainedObjectAfterAdd(ConstraintObjectAdapter constraintObject)
    {
        // Objects that are not net adapters are ignored here.
        if (constraintObject is ConstraintNetAdapter containedNetAdapter)
        {
            containedNetAdapter.AddConstraintNetClass(this);
        }
    }

    protected override void SynchronizeContainedObjectAfterRemove(ConstraintObjectAdapter constraintObject)
    {
        if (constraintObject is ConstraintNetAdapter containedNetAdapter)
        {
            containedNetAdapter.RemoveConstraintNetClass(this);
        }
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
        // A repeated id leaves everything as it is.
        if (observedDirectiveParamsUniqueIds.Contains(directiveUniqueId))
        {
            return;
        }

        // Registration adds the class, and its nets if the class is newly added, before the editor
        // is asked to attach the id under ObjectId.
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
            // Drops only the first equal id; the Contains check in Add keeps ids added here
            // unique.
            observedDirectiveParamsUniqueIds.Remove(directiveUniqueId);
        }
    }
}
