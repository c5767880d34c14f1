/*
 * Models a differential pair class: a named group of differential pair adapters, possibly
 * predefined, held in the base class's ConstraintObjectAdapters collection. The overrides plug
 * pair-specific editor calls into the base class, which decides when to call them, and the type
 * check accepts only pair adapters. Registration adds the class together with a lazily read list
 * of its pair ids and, when the class was newly added, registers each member pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public abstract class ConstraintDifferentialPairClassBaseAdapter : ConstraintClassAdapter, ISchConstraintDifferentialPairClass
{
    protected ConstraintDifferentialPairClassBaseAdapter(
        Guid objectId,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange,
        string differentialPairClassName,
        bool isPredefined)
        : base(objectId, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange, differentialPairClassName, isPredefined)
    {
    }

    public override string GetScopeExpression()
    {
        return AdaptersUtils.RuleScopesNamesUtils.ForDifferentialPairClass(GetName());
    }

    public override uint GetMatrixItemType()
    {
        return 4;
    }

    public override void RegisterObjectInConstraintsData()
    {
        if (ConstraintsDataEditor.AddConstraintDifferentialPairClassIIfDoesNotExist(
            ObjectId,
            GetName(),
            GetConstraintDifferentialPairsIds))
        {
            // Runs only when the editor reports that the class was added, so members of a class
            // that was already stored are not registered again here.
            ConstraintObjectAdapters.ForEach(constraintNetAdapter => constraintNetAdapter.RegisterObjectInConstraintsData());
        }
    }

    /// <summary>
    /// Changes only the local collection; the shared data is not touched here.
    /// </summary>
    public void AddConstraintDifferentialPair(ConstraintDifferentialPairBaseAdapter constraintDifferentialPairAdapter)
    {
        ConstraintObjectAdapters.Add(constraintDifferentialPairAdapter);
    }

    public void RemoveConstraintDifferentialPair(ConstraintDifferentialPairBaseAdapter constraintDifferentialPairAdapter)
    {
        ConstraintObjectAdapters.Remove(constraintDifferentialPairAdapter);
    }

    protected override bool IsAdapterOfCorrectType(ISchConstraintObject constraintObject, out ConstraintObjectAdapter constraintObjectAdapter)
    {
        if (constraintObject is ConstraintDifferentialPairBaseAdapter constraintDifferentialPairAdapter)
        {
            constraintObjectAdapter = constraintDifferentialPairAdapter;
            return true;
        }

        // The out value is null whenever the result is false.
        constraintObjectAdapter = null;
        return false;
    }

    protected override bool TryAddObjectToConstraintClass(Guid constraintObjectId)
    {
        return ConstraintsDataEditor.AddDifferentialPairToDifferentialPairClass(ObjectId, constraintObjectId);
    }

    protected override bool TryRemoveObjectFromConstraintClass(Guid constraintObjectId)
    {
        return ConstraintsDataEditor.RemoveDifferentialPairFromDifferentialPairClass(ObjectId, constraintObjectId);
    }

    /// <summary>
    /// Deferred LINQ: the ids are read from the collection when the result is enumerated, not when
    /// this method is called, and entries that are not pairs are skipped.
    /// </summary>
    private IEnumerable<Guid> GetConstraintDifferentialPairsIds()
    {
        return ConstraintObjectAdapters
            .Where(constraintObjectAdapter => constraintObjectAdapter is ConstraintDifferentialPairBaseAdapter)
            .Select(constraintObjectAdapter => constraintObjectAdapter.ObjectId);
    }
}
