/*
 * Same-net variant of the clearances matrix adapter. Every editor call it makes passes sameNet:
 * true. It is built through CreateWithCollectingSubAdapters, which collects same-net from-scope
 * adapters from the core matrix's from-scopes. The overrides supply the base class with same-net
 * from-scope adapters and a same-net clearances matrix adapter. They also make the base class
 * convert each to-scope's constraints together with its default constraint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public class ConstraintSameNetClearancesMatrixAdapter :
    ConstraintClearancesMatrixAdapter
{
    /// <summary>
    /// The base expects the general from-scope type, so the list is upcast into a new list.
    /// </summary>
    private ConstraintSameNetClearancesMatrixAdapter(
        List<ConstraintSameNetClearancesMatrixFromScopeAdapter> fromScopeAdapters,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange)
        : base(
            fromScopeAdapters.Cast<ConstraintClearancesMatrixFromScopeAdapter>().ToList(),
            ownerDocumentAdapter,
            constraintsDataEditor,
            registerConstraintsDataChange)
    {
    }
    
    /// <summary>
    /// The collector resolves each from-scope against constraintObjectAdaptersMap before the matrix
    /// adapter is built around the results.
    /// </summary>
    public static ConstraintClearancesMatrixAdapter CreateWithCollectingSubAdapters(
        IConstraintClearancesMatrix constraintClearancesMatrix,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange,
        IReadOnlyDictionary<Guid, ConstraintObjectAdapter> constraintObjectAdaptersMap)
    {
        return new ConstraintSameNetClearancesMatrixAdapter(
            Collectors.ConstraintSameNetClearancesMatrixFromScopeAdaptersCollector.Collect(
                constraintClearancesMatrix.ConstraintClearancesMatrixFromScopes,
                ownerDocumentAdapter,
                constraintsDataEditor,
                registerConstraintsDataChange,
                constraintObjectAdaptersMap),
            ownerDocumentAdapter,
            constraintsDataEditor,
            registerConstraintsDataChange);
    }

    protected override IConstraintClearancesMatrixFromScope AddConstraintClearancesMatrixFromScope(
        Guid constraintObjectAdapterId)
    {
        // sameNet: true sends the new from-scope to the same-net matrix in the data.
        return ConstraintsDataEditor.AddConstraintClearancesMatrixFromScope(constraintObjectAdapterId, sameNet: true);
    }

    protected override bool RemoveConstraintClearancesMatrixFromScope(Guid constraintObjectAdapterId)
    {
        return ConstraintsDataEditor.RemoveConstraintClearancesMatrixFromScope(constraintObjectAdapterId, sameNet: true);
    }

    protected override ConstraintClearancesMatrixFromScopeAdapter CreateFromScopeAdapter(
        Guid fromScopeObjectId,
        ConstraintObjectAdapter constraintObjectAdapter,
        List<ConstraintClearancesMatrixToScopeAdapter> toScopeAdapters)
    {
        return new ConstraintSameNetClearancesMatrixFromScopeAdapter(
            fromScopeObjectId,
            constraintObjectAdapter,
            OwnerDocumentAdapter,
            ConstraintsDataEditor,
            RegisterConstraintsDataChange,
            toScopeAdapters);
    }

    protected override ClearancesMatrixAdapter CreateClearancesMatrixAdapter(
        IReadOnlyList<ClearancesMatrixScopeAdapter> scopeAdapters,
        IReadOnlyList<ClearancesMatrixRuleAdapter> ruleAdapters)
    {
        // Each call creates a new Layer3Id and marks the result as same-net clearances.
        return new ClearancesMatrixAdapter(
            Layer3Id.Create(),
            OwnerDocumentAdapter,
            scopeAdapters,
            ruleAdapters,
            sameNetClearances: true);
    }

    protected override IEnumerable<ConstraintClearancesMatrixConstraintAdapter> GetConvertibleConstraintAdaptersFrom(
        ConstraintClearancesMatrixToScopeAdapter toScopeAdapter)
    {
        // The default constraint is included alongside the explicit ones, so it is converted as
        // well.
        return toScopeAdapter.GetConstraintAdaptersWithDefault();
    }

    protected override bool ShouldBeAllScopeInUdmContext(ConstraintClearancesMatrixScopeAdapter constraintScopeAdapter)
    {
        // Only a scope on a predefined net class qualifies. Any other object type, or a net class
        // that is not predefined, gives false.
        return constraintScopeAdapter.ConstraintObjectAdapter is ConstraintNetClassAdapter constraintNetClassAdapter
            && constraintNetClassAdapter.IsPredefined();
    }
}
