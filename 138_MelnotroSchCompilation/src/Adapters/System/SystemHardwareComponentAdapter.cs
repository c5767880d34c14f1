/*
 * Holds a hardware component's identity, part data, implementing component, owner document and
 * pins, all fixed at construction. It answers the data model's ISystemHardwareComponent queries
 * from these values.
 */
using System.Collections.Generic;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.System;

/// <summary>
/// A hardware component of a system design: its reference designator, manufacturer part number
/// (name), device model, the schematic component implementing it (if any) and its pins.
/// </summary>
public class SystemHardwareComponentAdapter : BaseAdapter, ISystemHardwareComponent, IDMObject
{
    public string Designator { get; }
    public string ManufacturerPartNumber { get; }
    public string DeviceModelId { get; }

    private readonly IComponent implementingComponent;
    private readonly IDocument ownerDocument;
    private readonly List<SystemPinAdapter> pinsAdapters;

    public IReadOnlyList<SystemPinAdapter> PinsAdapters => pinsAdapters;

    public SystemHardwareComponentAdapter(Layer3Id id, string designator, string manufacturerPartNumber, string deviceModelId,
        IComponent implementingComponent, IDocument ownerDocument, IEnumerable<SystemPinAdapter> pinsAdapters)
        : base(id)
    {
        // Null strings become empty, so the DM_ accessors never return null for these three.
        Designator = designator ?? string.Empty;
        ManufacturerPartNumber = manufacturerPartNumber ?? string.Empty;
        DeviceModelId = deviceModelId ?? string.Empty;
        this.implementingComponent = implementingComponent;
        this.ownerDocument = ownerDocument;
        // The pins are copied into a list owned here, so later changes to the passed sequence
        // leave the count and indexes unchanged; a null sequence throws.
        this.pinsAdapters = new List<SystemPinAdapter>(pinsAdapters);
    }

    internal override IDMObjectType ObjectType() => IDMObjectType.eSystemHardwareComponent;

    /// <summary>
    /// Example: designator "U1" gives "Hardware Component U1".
    /// </summary>
    public override string DM_LongDescriptorString() => $"Hardware Component {Designator}";

    public override IDocument DM_OwnerDocument() => ownerDocument;

    public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdSystemHardwareComponent;

    #region ISystemHardwareComponent
    public string DM_Designator() => Designator;
    public string DM_ManufacturerPartNumber() => ManufacturerPartNumber;
    public string DM_DeviceModelId() => DeviceModelId;
    /// <summary>
    /// Returns whatever was passed to the constructor, null included.
    /// </summary>
    public IComponent DM_ImplementingComponent() => implementingComponent;
    public int DM_PinCount() => pinsAdapters.Count;
    /// <summary>
    /// Indexes run from 0 to DM_PinCount() - 1; any other index throws ArgumentOutOfRangeException
    /// from the list.
    /// </summary>
    public ISystemPin DM_Pin(int argIndex) => pinsAdapters[argIndex];
    #endregion
}
