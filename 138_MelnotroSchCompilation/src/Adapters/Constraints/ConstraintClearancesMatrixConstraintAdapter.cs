/*
 * Wraps one clearances-matrix constraint from the constraints data so it can be read through
 * ISchConstraintClearancesMatrixConstraint and turned into a ClearancesMatrixRuleAdapter. The
 * shared constraint fields go to the ConstraintAdapter base, while this class keeps the layer
 * type, layer id and override clearance pairs. Callers other than subclasses create instances
 * through FromConstraint. The owning to-scope adapter then sets OwnerToScopeAdapter, and
 * ToClearancesMatrixRuleAdapter reads it to supply both scopes of the rule. The wide Equals
 * overload lets callers detect an unchanged constraint and skip the editor write.
 */
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.SignalCreator.Model;
using RT_PCB;
using RT_SchConstraintsManager;
using System;
using System.Collections.Generic;

#nullable enable
namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public class ConstraintClearancesMatrixConstraintAdapter : ConstraintAdapter, ISchConstraintClearancesMatrixConstraint, ISchConstraint
{
    /// <summary>
    /// Readonly, so these three keep the values passed to the constructor for the lifetime of the
    /// adapter.
    /// </summary>
    private readonly int _layerType;
    private readonly uint _layerId;
    private readonly string _overrideClearancePairs;

    /// <summary>
    /// Set by the owning ConstraintClearancesMatrixToScopeAdapter in its constructor or when it
    /// adds the constraint. While null, ToClearancesMatrixRuleAdapter passes null for both scopes.
    /// </summary>
    public ConstraintClearancesMatrixToScopeAdapter? OwnerToScopeAdapter { get; set; }

    protected ConstraintClearancesMatrixConstraintAdapter(
        Guid objectId,
        Guid ownerObjectId,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        int kind,
        string name,
        string description,
        string scope1Expression,
        string scope2Expression,
        string comment,
        List<string> attributes,
        string overrideClearancePairs, int layerType, uint layerId)
        : base(objectId, ownerObjectId, ownerDocumentAdapter, constraintsDataEditor, kind, name, description, scope1Expression, scope2Expression, comment, attributes)
    {
        _layerType = layerType;
        _layerId = layerId;
        _overrideClearancePairs = overrideClearancePairs;
    }

    public static ConstraintClearancesMatrixConstraintAdapter FromConstraint(IConstraintClearancesMatrixConstraint constraint, Guid ownerObjectId, DocumentFlattenedAdapter ownerDocumentAdapter, IConstraintsDataEditor constraintsDataEditor)
    {
        // Copies each field of the source constraint. ownerObjectId is the id of the containing
        // to-scope or set, not the constraint's own id.
        return new ConstraintClearancesMatrixConstraintAdapter(
            constraint.ObjectId,
            ownerObjectId,
            ownerDocumentAdapter,
            constraintsDataEditor,
            constraint.Kind,
            constraint.Name,
            constraint.Description,
            constraint.Scope1Expression,
            constraint.Scope2Expression,
            constraint.Comment,
            constraint.Attributes,
            constraint.OverrideClearancePairs,
            constraint.LayerType,
            constraint.LayerId);
    }

    /// <summary>
    /// Each call builds a new rule with a fresh Layer3Id. The int kind is cast through byte, so
    /// only its low 8 bits reach TRuleKind; for example, 257 becomes 1. The first scope is the
    /// owner to-scope's from-scope and the second is the to-scope itself, each mapped through
    /// scopeAdaptersProvider.
    /// </summary>
    public ClearancesMatrixRuleAdapter ToClearancesMatrixRuleAdapter(Func<ConstraintClearancesMatrixScopeAdapter, ClearancesMatrixScopeAdapter> scopeAdaptersProvider)
    {
        return new ClearancesMatrixRuleAdapter(
            Layer3Id.Create(),
            (TRuleKind)(byte) GetKind(),
            GetScope1Expression(),
            GetScope2Expression(),
            GetAttributesString(),
            GetDescription(),
            GetName(),
            GetComment(),
            GetUniqueId(),
            GetOwnerDocumentAdapter(),
            OwnerToScopeAdapter != null ? scopeAdaptersProvider(OwnerToScopeAdapter.OwnerFromScopeAdapter) : null,
            OwnerToScopeAdapter != null ? scopeAdaptersProvider(OwnerToScopeAdapter) : null,
            _layerType,
            _layerId,
            _overrideClearancePairs);
    }

    public int GetLayerType()
    {
        return _layerType;
    }

    public uint GetLayerId()
    {
        return _layerId;
    }

    public string GetOverrideClearancePairs()
    {
        return _overrideClearancePairs;
    }

    /// <summary>
    /// Delegates the shared fields to the base overload, then compares the three matrix-specific
    /// values. The static string.Equals is ordinal and treats two nulls as equal.
    /// </summary>
    public bool Equals(
        Guid objectIdForComp,
        int kindForComp,
        string nameForComp,
        string descriptionForComp,
        string scope1ExpressionForComp,
        string scope2ExpressionForComp,
        string commentForComp,
        List<string> attributesForComp,
        string overrideClearancePairsForComp, int layerTypeForComp, uint layerIdForComp)
    {
        return Equals(objectIdForComp, kindForComp, nameForComp, descriptionForComp, scope1ExpressionForComp, scope2ExpressionForComp, commentForComp, attributesForComp)
               && _layerType == layerTypeForComp && _layerId == layerIdForComp && string.Equals(_overrideClearancePairs, overrideClearancePairsForComp);
    }
}
