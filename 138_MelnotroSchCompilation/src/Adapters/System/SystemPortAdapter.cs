/*
 * Wraps a named port of a system design for the data model; the name is fixed at construction, and
 * a null name is stored as empty.
 */
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.System;

/// <summary>
/// A port of a system design's functional block, by name.
/// </summary>
public class SystemPortAdapter : BaseAdapter, ISystemPort, IDMObject
{
    public string Name { get; }

    public SystemPortAdapter(Layer3Id id, string name) : base(id)
    {
        Name = name ?? string.Empty;
    }

    internal override IDMObjectType ObjectType() => IDMObjectType.eSystemPort;

    public override string DM_LongDescriptorString() => $"Port {Name}";

    /// <summary>
    /// Always null: a port here reports no owner document.
    /// </summary>
    public override IDocument DM_OwnerDocument() => null;

    public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdSystemPort;

    public string DM_Name() => Name;
}
