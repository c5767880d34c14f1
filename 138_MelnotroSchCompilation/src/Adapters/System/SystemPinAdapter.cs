using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.System;

/// <summary>
/// A pin of a system design's hardware component: its designator, name, value and function (the
/// functions a schematic pin has selected, joined with ';'), and its owner's reference designator
/// and name.
/// </summary>
public class SystemPinAdapter : BaseAdapter, ISystemPin, IDMObject
{
    public string Designator { get; }
    public string Name { get; }
    public string Value { get; }
    public string Function { get; }
    public string OwnerRefDesignator { get; }
    public string OwnerName { get; }

    public SystemPinAdapter(Layer3Id id, string designator, string name, string value, string function, string ownerRefDesignator, string ownerName)
        : base(id)
    {
        Designator = designator ?? string.Empty;
        Name = name ?? string.Empty;
        Value = value ?? string.Empty;
        Function = function ?? string.Empty;
        OwnerRefDesignator = ownerRefDesignator ?? string.Empty;
        OwnerName = ownerName ?? string.Empty;
    }

    /// <summary>
    /// A pin as comparisons match it (by designator and owner), with a fresh id and no value or
    /// function.
    /// </summary>
    public SystemPinAdapter(string designator, string name, string ownerRefDesignator, string ownerName)
        : this(Layer3Id.Create(), designator, name, string.Empty, string.Empty, ownerRefDesignator, ownerName)
    {
    }

    internal override IDMObjectType ObjectType() => IDMObjectType.eSystemPin;

    public override string DM_LongDescriptorString() => $"Pin {OwnerRefDesignator}-{Designator}";

    public override IDocument DM_OwnerDocument() => null;

    public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdSystemPin;

    #region ISystemPin
    public string DM_Designator() => Designator;
    public string DM_Name() => Name;
    public string DM_Value() => Value;
    public string DM_Function() => Function;
    #endregion
}
