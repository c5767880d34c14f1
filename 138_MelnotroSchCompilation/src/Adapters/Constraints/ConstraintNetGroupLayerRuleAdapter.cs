/*
 * Holds one net group layer rule as the four values given to its constructor and returns each of
 * them unchanged. It has no setters, so the rule can't be edited through this type.
 */
using System;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public class ConstraintNetGroupLayerRuleAdapter : ISchNetGroupLayerRule
{
    /// <summary>
    /// layerType and layerId are stored as given, with no range check.
    /// </summary>
    private readonly uint layerType;
    private readonly uint layerId;
    private readonly string toScope;
    private readonly string attributeString;
    private readonly DocumentFlattenedAdapter ownerDocumentAdapter;
    private readonly IConstraintsDataEditor constraintsDataEditor;
    private readonly Action registerConstraintsDataChange;

    /// <summary>
    /// ConstraintNetGroupAdapter.AddLayerRule builds this object right after passing the same four
    /// values to the editor.
    /// </summary>
    public ConstraintNetGroupLayerRuleAdapter(uint layerType, uint layerId, string toScope, string attributeString, DocumentFlattenedAdapter ownerDocumentAdapter, IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange)
    {
        this.layerType = layerType;
        this.layerId = layerId;
        this.toScope = toScope;
        this.attributeString = attributeString;
        this.ownerDocumentAdapter = ownerDocumentAdapter;
        this.constraintsDataEditor = constraintsDataEditor;
        this.registerConstraintsDataChange = registerConstraintsDataChange;
    }

    public uint GetLayerType()
    {
        return layerType;
    }

    public uint GetLayerId()
    {
        return layerId;
    }

    public string GetToScope()
    {
        return toScope;
    }

    public string GetAttributeString()
    {
        return attributeString;
    }
}
