using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.System;

/// <summary>
/// A software component of a system design's functional block: its reference designator and type
/// (name), and the software model implementing it.
/// </summary>
public class SystemSoftwareComponentAdapter : BaseAdapter, ISystemSoftwareComponent, IDMObject
{
    public string Designator { get; }
    public string Type { get; }
    public string ImplementationId { get; }
    public string ImplementationName { get; }

    private readonly IDocument ownerDocument;

    public SystemSoftwareComponentAdapter(Layer3Id id, string designator, string type, string implementationId, string implementationName, IDocument ownerDocument)
        : base(id)
    {
        Designator = designator ?? string.Empty;
        Type = type ?? string.Empty;
        ImplementationId = implementationId ?? string.Empty;
        ImplementationName = implementationName ?? string.Empty;
        this.ownerDocument = ownerDocument;
    }

    /// <summary>
    /// Set on the placeholder component that the model builder makes for a model with none.
    /// </summary>
    public bool IsInferred { get; set; }

    public override bool DM_IsInferredObject() => IsInferred;

    internal override IDMObjectType ObjectType() => IDMObjectType.eSystemSoftwareComponent;

    public override string DM_LongDescriptorString() => $"Software Component {Designator}";

    public override IDocument DM_OwnerDocument() => ownerDocument;

    public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdSystemSoftwareComponent;

    #region ISystemSoftwareComponent
    public string DM_Designator() => Designator;
    public string DM_Type() => Type;
    public string DM_ImplementationId() => ImplementationId;
    public string DM_ImplementationName() => ImplementationName;
    #endregion
}
